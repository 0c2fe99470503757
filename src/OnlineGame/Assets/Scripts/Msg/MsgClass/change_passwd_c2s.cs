/*
 * Defines message 230, a client-to-server request with oldpasswd and newpasswd strings. Each Data
 * constructor sets msgid and then fetches an http_auth for it from
 * NetworkManager.Instance().GetHttpAuth. Marshal writes msgid, auth, oldpasswd and newpasswd in
 * that order, and Marshal(object) returns the result as bytes. Unmarshal(byte[]), Process and the
 * listener methods follow the same pattern as the other message classes here.
 */
using msg_class;
namespace msg_class {
using System;
using System.Text;
using UnityEngine;

#region Comment
/// <summary>
/// 修改账户密码，需要处于登录状态
/// </summary>
#endregion
public class change_passwd_c2s : IProtocol {
    /// <summary>
    /// Both Data constructors hard-code 230.
    /// </summary>
    public static readonly ushort MSGID = 230;

    private OctetsStream ummarshalOct = new OctetsStream();

    public change_passwd_c2s() {
    }

    private event ProtocolDelegate onReciveEvent;

    public class Data : IMarshal {
          public ushort msgid;
        public http_auth auth;
        public string oldpasswd;          
        public string newpasswd;          

        private OctetsStream _os_ = new OctetsStream();

        /// <summary>
        /// 默认构造.
        /// </summary>
        public Data() {
            msgid = 230;
            // Runs after msgid is set because msgid is its argument. The passwords default to
            // empty strings.
            auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
            oldpasswd = string.Empty;
            newpasswd = string.Empty;
        }

        /// <summary>
        /// 初始化构造.
        /// </summary>
        public Data(string oldpasswd, string newpasswd) {
            msgid = 230;
            auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
            // The old and new passwords share a type, so swapping the arguments compiles and sends
            // them reversed.
            this.oldpasswd = oldpasswd;
            this.newpasswd = newpasswd;
        }

        /// <summary>
        /// 编码 c2s_change_passwd.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Marshal(OctetsStream os) {
            os.Marshal(msgid);
            //编码 auth,type:http_auth
	{
		os.Marshal(auth);
	}
            // Both strings follow auth, and Unmarshal reads oldpasswd before newpasswd to match
            // this order.
            os.Marshal(oldpasswd);
            os.Marshal(newpasswd);
            return os;
        }

        /// <summary>
        /// 解码 c2s_change_passwd.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            //解码 auth
	{
		// Decodes into the auth object built by the constructor, not a new one.
		auth.Unmarshal(os);
	}
            oldpasswd = os.Unmarshal_string();
            newpasswd = os.Unmarshal_string();
            return os;
        }

        /// <summary>
        /// byte[] 形式编码.
        /// </summary>
        /// <returns>内容的byte[].</returns>
        public byte[] ToBytes() {
            this._os_.Clear();
            this._os_.Init();
            this.Marshal(this._os_);
            return this._os_.GetBytes();
        }

        /// <summary>
        /// 调试内容.
        /// </summary>
        /// <returns>内容字符串.</returns>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append('(');
            sb.Append(this.msgid).Append(',');
            // auth is rendered by its own ToString, between msgid and the two password strings.
            sb.Append(this.auth).Append(',');
            sb.Append(this.oldpasswd).Append(',');
            sb.Append(this.newpasswd).Append(',');
            sb.Append(')');
            return sb.ToString();
        }
    }


    public static ushort GetMsgId() {
        return MSGID;
    }

	//增加接收处理回调
    public void AddReciveListener(ProtocolDelegate p) {
		this.onReciveEvent += p;
	}

	//移除接收处理回调
    public void RemoveReciveListener(ProtocolDelegate p) {
		this.onReciveEvent -= p;
	}

	//接收到服务器下发的消息
	//修改密码	
    public void Process(object data) {
        if (this.onReciveEvent != null) {
            this.onReciveEvent(data);
        } else {
			Debug.LogError("!!!!!!!! error: s2c  msgname:change_passwd_c2s no handle ");
        }
    }

    //编码，然后才能发送，这里应该只需要创建一次
	//改成固定一种编码方式了
    public byte[] Marshal(object data) {
        // A fresh stream is allocated per send, and a non-Data argument throws
        // InvalidCastException.
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }

    // 解码
    public object Unmarshal(byte[] stream) {
        // Constructing this Data calls GetHttpAuth too, before any bytes are read.
        Data data = new Data();
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        data.Unmarshal(this.ummarshalOct);
        return data;
    }
}
}
