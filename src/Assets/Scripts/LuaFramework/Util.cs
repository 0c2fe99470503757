using System;
using System.Security.Cryptography;
using System.Text;

namespace LuaFramework
{
    public class Util
    {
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
