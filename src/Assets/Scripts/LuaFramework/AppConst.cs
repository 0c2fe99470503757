namespace LuaFramework
{
    public class AppConst
    {
        /// <summary>
        /// 表格文件目录（相对工作目录）
        /// </summary>
        public static string PROTO_DATA_PATH = "data/";

        /// <summary>
        /// 是否先向服务器取版本配置（qqkp.txt）
        /// </summary>
        public static bool NeedServerConfig = true;

        /// <summary>
        /// 是否更新资源，由版本配置决定
        /// </summary>
        public static bool UpdateMode = false;

        /// <summary>
        /// 登录地址，由版本配置给出 (未取到时指向本机)
        /// </summary>
        public static string HttpUrl = "http://127.0.0.1:9080/";
    }
}
