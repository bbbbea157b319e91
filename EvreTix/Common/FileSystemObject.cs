/*
 * Creates a folder path, including any missing parent folders, only when it does not already
 * exist.
 */
using System.IO;
using System.Web;

namespace EvreTix.Common
{
    public static class FileSystemObject
    {
        public static void CreateFileFolder(string path, HttpContext context)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
