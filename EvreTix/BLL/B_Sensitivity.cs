/*
 * Masks sensitive words in text using the word list in ZL_Sensitivity, which is queried again on
 * every call.
 */
using System.Data;
using EvreTix.DAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 敏感词 ZL_Sensitivity: 文中每个词换成同样长的 *
    /// </summary>
    public class B_Sensitivity
    {
        public string ProcessSen(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // Words are replaced in row order, so a later word is matched against text already
            // masked by earlier ones. Matching is ordinal and case-sensitive.
            foreach (DataRow dr in SqlHelper.Query("select Keyname from ZL_Sensitivity").Rows)
            {
                string word = dr["Keyname"].ToString();
                if (word != "")
                {
                    text = text.Replace(word, new string('*', word.Length));
                }
            }
            return text;
        }
    }
}
