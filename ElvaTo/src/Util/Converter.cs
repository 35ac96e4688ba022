/*
 * Static helpers, mostly extension methods, that turn enums into their names and integer values,
 * step through an enum's members, parse an object into a requested type by reflection, and move
 * bytes between base64 text, files, streams and bitmaps. The enum helpers work from the runtime
 * type of the value passed in, so any one member lists the whole enum. The file helpers create or
 * overwrite the named file. BytesToStream returns an open stream that its caller must dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ElvaTo.Util
{
    public static class Converter
    {
        /// <summary>
        /// 将枚举转为基础整型
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static int EnumToInt(this Enum e)
        {
            // The unboxing cast works only when the enum's underlying type is int; an enum based
            // on long or byte throws InvalidCastException here and in EnumToIntList.
            return (int)(object)e;
        }

        /// <summary>
        /// 枚举转字符串整型
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static string EnumToIntString(this Enum e)
        {
            return ((int)(object)e).ToString();
        }

        /// <summary>
        /// 获取字符串数组
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static string[] EnumToStringArray(this Enum e)
        {
            return EnumToStringList(e).ToArray();
        }

        /// <summary>
        /// 获取整型数组
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static int[] EnumToIntArray(this Enum e)
        {
            return EnumToIntList(e).ToArray();
        }

        /// <summary>
        /// 获取字符串数组
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static string[] EnumToIntStringArray(this Enum e)
        {
            return EnumToIntList(e).ConvertAll(x => x.ToString()).ToArray();
        }

        /// <summary>
        /// 获取整型列表
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static List<int> EnumToIntList(this Enum e)
        {
            var temp = new List<int>();
            // Lists every value of the enum that e belongs to, not only e itself, in the order
            // Enum.GetValues returns them.
            var values = Enum.GetValues(e.GetType());
            foreach (var item in values)
            {
                temp.Add((int)item);
            }
            return temp;
        }

        /// <summary>
        /// 获取字符串列表
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static List<string> EnumToStringList(this Enum e)
        {
            List<string> returnValue = new List<string>();
            Enum.GetNames(e.GetType()).ToList().ForEach(x => returnValue.Add(x));
            return returnValue;
        }

        /// <summary>
        /// 获取字符串数组
        /// </summary>
        /// <param name="_t"></param>
        /// <returns></returns>
        public static string[] EnumToStringArray(this Type _t)
        {
            return EnumToStringList(_t).ToArray();
        }

        /// <summary>
        /// 获取字符串列表
        /// </summary>
        /// <param name="_t"></param>
        /// <returns></returns>
        public static List<string> EnumToStringList(this Type _t)
        {
            List<string> returnValue = new List<string>();
            // Enum.GetNames throws ArgumentException when _t is not an enum type.
            Enum.GetNames(_t).ToList().ForEach(x => returnValue.Add(x));
            return returnValue;
        }

        /// <summary>
        /// 下一个
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static object Next(this Enum e)
        {
            // Works by name position and wraps around. For an enum {A, B, C}, C is at index 2;
            // adding one gives 3, which is not below 3, so A is returned.
            List<string> typeNames = EnumToStringList(e);
            // A value with no single defined name, such as an undefined number, is not found.
            // IndexOf then gives -1, and the step lands on the first member.
            var currIndex = typeNames.IndexOf(e.ToString());
            currIndex = currIndex + 1;
            if (!(currIndex < typeNames.Count))
                currIndex = 0;
            return Enum.Parse(e.GetType(), typeNames[currIndex]);
        }

      
        /// <summary>
        /// 判断数组是否包含
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="arr"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static bool InArray<T>(this T[] arr, T val)
        {
            // A null or empty array counts as not containing the value instead of throwing.
            if (arr == null || arr.Length == 0)
                return false;
            return arr.Contains(val);
        }

        /// <summary>
        /// 首字母转大写
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string UpperCaseFirst(this string str)
        {
            // Only the ASCII letters a to z are raised. "abc" becomes "Abc", while a string that
            // starts with a digit or a non-ASCII letter comes back unchanged.
            if (!string.IsNullOrEmpty(str) && "abcdefghijklmnopqrstuvwxyz".Contains(str[0]))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(str[0].ToString().ToUpper());
                sb.Append(str.Substring(1));
                str = sb.ToString();
            }
            return str;
        }

        /// <summary>
        /// object转任意
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="valueType"></param>
        /// <returns></returns>
        public static T GetValue<T>(this object obj, Definitions.ValueTypes valueType)
        {
            // The branch is chosen by comparing type names with the name of valueType. A T that is
            // neither an enum nor string and whose name matches, such as Int32 with a member named
            // Int32, is parsed through its static Parse(string), so obj must be a string at
            // runtime.
            if (!typeof(T).IsEnum && !typeof(T).Name.Equals("String") && typeof(T).Name.Equals(valueType.ToString()))
            {
                //基础类型都有Parse方法
                var method = typeof(T).GetMethod("Parse", new Type[] { typeof(string) });
                if (method != null)
                {
                    object[] parameters = new object[] { obj };
                    var ret = (T)method.Invoke(null, parameters);
                    return ret;
                }
            }
            else if (typeof(T).BaseType.Name.Equals(valueType.ToString()))
            {
                //枚举
                var method = typeof(T).BaseType.GetMethod("Parse", new Type[] { typeof(Type), typeof(string) });
                if (method != null)
                {
                    // An enum T has System.Enum as its base type, so a valueType named Enum
                    // selects Enum.Parse(Type, string) with typeof(T) and obj.
                    object[] parameters = new object[] { typeof(T), obj };
                    var ret = (T)method.Invoke(null, parameters);
                    return ret;
                }
            }
            else
            {
                //string
                var method = typeof(T).BaseType.GetMethod("ToString");
                if (method != null)
                {
                    object[] parameters =new object[0];
                    // Every other combination lands here and calls the base type's ToString on
                    // obj. For T string that base is Object, so the result is obj's own string
                    // form, cast to T.
                    var ret = (T)method.Invoke(obj, parameters);
                    return ret;
                }
            }
            // Reached only when the chosen type has no matching method.
            return default(T);
        }


        /// <summary>
        /// Byte数组写入文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="dataBytes">字节数组</param>
        /// <returns></returns>
        public static Stream BytesToStream(string fileName,byte[] dataBytes)
        {
            // Null input gives null without creating a file; otherwise an existing file of that
            // name is overwritten.
            if (dataBytes == null)
            {
                return null;
            }
            using (FileStream _FileStream = new FileStream(fileName, FileMode.Create))
            {
                _FileStream.Write(dataBytes, 0, dataBytes.Length);
            }
            // The write stream is closed first so the file can be opened again for reading; the
            // returned stream stays open for the caller.
            return new FileStream(fileName, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// Needs a seekable stream, because Length and Seek are used, and leaves its position at
        /// the start afterwards. The target file is created or overwritten.
        /// </summary>
        public static void StreamToFile(Stream stream,string fileName)
        {
            // Reads the whole stream from its start; Read may return fewer bytes than asked.
            byte[] bytes = new byte[stream.Length];
            stream.Seek(0, SeekOrigin.Begin);
            int read = 0, n;
            while (read < bytes.Length && (n = stream.Read(bytes, read, bytes.Length - read)) > 0)
            {
                read += n;
            }

            // 设置当前流的位置为流的开始
            stream.Seek(0, SeekOrigin.Begin);

            FileStream fs = new FileStream(fileName, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(bytes);
            bw.Close();
            fs.Close();
        }

        /// <summary>  
        /// Base64转Byte数组
        /// </summary>
        /// <param name="base64Img">base64字符串</param>  
        /// <returns></returns>  
        public static byte[] Base64ToBytes(string base64Img)
        {
            if (!string.IsNullOrEmpty(base64Img))
            {
                // Throws FormatException when the text is not valid base64; null or empty text
                // gives null.
                byte[] bytes = Convert.FromBase64String(base64Img);
                return bytes;
            }
            return null;
        }

        /// <summary>  
        /// Base64字符串转Bitmap
        /// </summary>
        /// <param name="base64">base64字符串</param>  
        /// <returns></returns>  
        public static Bitmap Base64ToImage(string base64)
        {
            if (!string.IsNullOrEmpty(base64))
            {
                byte[] bytes = Base64ToBytes(base64);//将base64字符串转byte[]
                if (bytes == null) return null;
                //创建一个MemoryStream，初始化的时候直接把byte[]放进去
                MemoryStream ms = new MemoryStream();
                ms.Write(bytes, 0, bytes.Length);
                // 设置当前流的位置为流的开始
                ms.Seek(0, SeekOrigin.Begin);
                //创建Image对象
                Bitmap bmp = new Bitmap(ms);
                // The memory stream is not disposed, because a Bitmap built from a stream needs
                // that stream for the whole life of the bitmap.
                return bmp;
            }
            else
                return null;
        }
    }
}
