/*
 * Helpers that build hash-based record keys and that write and read page indexes kept as
 * "page/total" strings.
 */
using ElvaTo.Models.Configuration.Entities;
using System.Linq;

namespace ElvaTo.Util
{
    public static class DebugHelper
    {
        public static bool IsDebugEnabled => true;


        /// <summary>
        /// 获取基本的记录SN
        /// </summary>
        /// <param name="source"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetUniqueKey(string source = "", int length = 32)
        {
            string returnString = string.Empty;
            // With no source, the key is built from the configured company value and the current
            // time to the second, so calls within the same second give the same key.
            if (string.IsNullOrEmpty(source))
            {
                SettingRoot con = (SettingRoot)SettingHelper.setting;
                source = $"{con.Systemd.CompanyEnglish.Values}|{Datetime.Format(Pattern.Normal)}";
            }
            var sourcebuffer = System.Text.Encoding.UTF8.GetBytes(source);

            var sha1Builder = System.Security.Cryptography.SHA1.Create();

            var hex = sha1Builder.ComputeHash(sourcebuffer);
            // SHA-1 yields 20 bytes, and the first length/2 are written as lowercase hex. The
            // default 32 gives 16 bytes and 32 characters, an odd length rounds down, and a length
            // above 40 makes BitConverter throw.
            returnString = System.BitConverter.ToString(hex, 0, length / 2).Replace("-", "").ToLower();
            return returnString;
        }

        /// <summary>
        /// 获取当前组序号
        /// </summary>
        /// <param name="page"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public static string GetIndex(int page,int total)
        {
            return $"{page}/{total}";
        }

        public static string GetPageNumeber(string Index)
        {
           // Without a slash the whole string is returned.
           return Index.Split('/').FirstOrDefault();
        }

        public static string GetTotalNumber(string index)
        {            
            return index.Split('/').LastOrDefault();
        }

        public static bool GetIsLastPage(string index)
        {
            var tempArr = index.Split('/');
            // Compares the text of both parts, so "3/3" is the last page but "03/3" is not. An
            // index without a slash throws IndexOutOfRangeException.
            return tempArr[0] == tempArr[1];
        }
    }
}
