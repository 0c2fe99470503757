using System;
using System.Security.Cryptography;
using System.Text;

namespace LuaFramework
{
    public class Util
    {
        /// <summary>
        /// Writable data folder of the program (its own folder), ending with '/'.
        /// </summary>
        public static string DataPath
        {
            get
            {
                return AppContext.BaseDirectory.Replace('\\', '/');
            }
        }

        /// <summary>
        /// Lower-case hex MD5 of the string's UTF-8 bytes.
        /// </summary>
        public static string md5(string source)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(source == null ? string.Empty : source));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }
    }
}
