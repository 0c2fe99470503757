using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace LuaFramework
{
    public class Util
    {
        /// <summary>
        /// 更新服务器: qqkp.txt (版本配置, 其中 login 为登录地址) 与 files.txt (资源清单) 所在
        /// </summary>
        public static string WebUrl = "file://" + Path.GetFullPath("data/web").Replace('\\', '/') + "/";

        /// <summary>
        /// 可写的数据目录 (解压与下载的资源放在这里), 以 '/' 结尾
        /// </summary>
        public static string DataPath
        {
            get
            {
                return Application.persistentDataPath + "/";
            }
        }

        /// <summary>
        /// 安装包自带的资源目录, 以 '/' 结尾
        /// </summary>
        public static string AppContentPath()
        {
            return Application.streamingAssetsPath + "/";
        }

        /// <summary>
        /// 以 WWW 读取数据目录里资源的地址前缀
        /// </summary>
        public static string GetRelativePath()
        {
            return "file://" + DataPath;
        }

        /// <summary>
        /// Lower-case hex MD5 of the string's UTF-8 bytes.
        /// </summary>
        public static string md5(string source)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(source == null ? string.Empty : source));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        /// <summary>
        /// Lower-case hex MD5 of the file's bytes.
        /// </summary>
        public static string md5file(string file)
        {
            return Convert.ToHexString(MD5.HashData(File.ReadAllBytes(file))).ToLowerInvariant();
        }
    }
}
