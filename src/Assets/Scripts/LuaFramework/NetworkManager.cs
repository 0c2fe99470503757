using System;
using msg_class;

namespace LuaFramework
{
    public class NetworkManager
    {
        private static NetworkManager m_instance;

        // the logged-in role and the auth key that http requests are signed with
        private ulong m_roleID = 0;
        private string m_authKey = string.Empty;

        public static NetworkManager Instance()
        {
            if (m_instance == null)
            {
                m_instance = new NetworkManager();
            }
            return m_instance;
        }

        /// <summary>
        /// The auth that a request sent by http carries: the role, the message id and
        /// md5(role id + auth key + message id), which the server computes again to check it.
        /// </summary>
        public http_auth GetHttpAuth(int msgid)
        {
            uint httpid = (uint)msgid;
            return new http_auth(m_roleID, Util.md5(m_roleID.ToString() + m_authKey + httpid), httpid);
        }
    }
}
