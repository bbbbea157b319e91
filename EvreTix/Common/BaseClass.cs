/*
 * HTML-encodes a string and turns null into an empty string.
 */
using System.Web;

namespace EvreTix.Common
{
    public static class BaseClass
    {
        public static string Htmlcode(string s)
        {
            return s == null ? "" : HttpUtility.HtmlEncode(s);
        }
    }
}
