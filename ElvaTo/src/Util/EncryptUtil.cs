/*
 * Produces hexadecimal digests: MD5 of a string or a file, and SHA-1 of a string or a byte array.
 * Each method hashes its input in one call, then writes every byte as two hex digits.
 */
using Serilog;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ElvaTo.Util
{
    public static class EncryptUtil
    {

        public static string Md5(string str)
        {
            string pwd = "";
            // Encoding.Unicode is UTF-16 little-endian, so the digest differs from an MD5 of the
            // UTF-8 bytes of the same text. The result is 32 lowercase hex characters.
            MD5 md5 = MD5.Create();//实例化一个md5对像
                                   // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] s = md5.ComputeHash(Encoding.Unicode.GetBytes(str));
            for (int i = 0; i < s.Length; i++)
            {
                // 将得到的字符串使用十六进制类型格式。格式后的字符是小写的字母，如果使用大写（X）则格式后的字符是大写字符 
                pwd = pwd + s[i].ToString("x2");

            }
            return pwd;
        }

        /// <summary>
        /// 获取文件MD5值
        /// </summary>
        /// <param name="fileFullpath"></param>
        /// <returns></returns>
        public static string GetFileMD5(string fileFullpath)
        {
            MD5 md5 = MD5.Create();
            // The file is hashed as a stream rather than loaded whole, and closed after hashing.
            FileStream fs = File.OpenRead(fileFullpath);

            byte[] bytems = md5.ComputeHash(fs);

            StringBuilder result = new StringBuilder(bytems.Length * 2);

            foreach (byte item in bytems)
            {
                result.AppendFormat("{0:x2}", item);
            }

            fs.Close();
            fs.Dispose();

            return result.ToString();
        }

        /// <summary>  
        /// SHA1 算法  
        /// </summary>
        /// <param name="str">原始内容</param>
        /// <returns>The sha1.</returns>
        public static string Sha128(string str, bool upperCase = false)
        {
            // The string form hashes the UTF-8 bytes of str.
            return Sha128(Encoding.UTF8.GetBytes(str), upperCase);
        }

        /// <summary>  
        /// SHA1 算法  
        /// </summary>
        /// <param name="bytes">原始内容</param>
        /// <returns>The sha1.</returns>
        public static string Sha128(byte[] bytes, bool upperCase)
        {

            try
            {

                //首先初始化一个SHA1CryptoServiceProvider类型的对象new SHA1CryptoServiceProvider(),  
                //然后调用ComputeHash（）方法，返回byte类型的数组  
                SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
                // This is one implementation of the abstract class SHA1.  
                byte[] result = sha.ComputeHash(bytes);
                sha.Clear();
                //将返回的hash[]数组转换成字符串的形式，以便存储到数据中用于验证  
                //可以将一个byte类型的数转换成16进制的字符串  
                string temp = "";
                string retVal = "";
                for (int i = 0; i < result.Count(); i++)
                {
                    // Each byte is split into a high and a low nibble. A nibble above 9 maps to a
                    // capital letter from 65 ('A'), otherwise to a digit from 48 ('0'). For 175,
                    // 175/16 is 10, giving 'A', and 175%16 is 15, giving 'F', so the byte becomes
                    // "AF".
                    long intTemp = result[i] / 16;
                    if (intTemp > 9)
                    {
                        retVal = (char)(intTemp - 10 + 65) + "";
                    }
                    else
                    {
                        retVal = (char)(intTemp + 48) + "";
                    }
                    //转换该数的余数，这里由于每一位都是小于16的，所以是一位的16进制数了  
                    intTemp = result[i] % 16;
                    if (intTemp > 9)
                    {
                        retVal += (char)(intTemp - 10 + 65) + "";
                    }
                    else
                    {
                        retVal += (char)(intTemp + 48) + "";
                    }
                    temp += retVal;
                }
                // SHA-1 gives 20 bytes, so 40 characters, lowercased unless upperCase is true.
                return upperCase ? temp : temp.ToLower();
            }
            catch (Exception ex)
            {
                // A failure is logged and the method returns null instead of throwing.
                Log.Error(ex, ex.Message);
            }

            return null;
        }
    }
}
