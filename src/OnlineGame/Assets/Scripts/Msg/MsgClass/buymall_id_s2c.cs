/*
 * Defines message 592, a server-to-client message carrying mallid and errornum as ints after
 * msgid. Unmarshal(byte[]) reads them into a new Data through the reused ummarshalOct stream.
 * Process passes that object to every registered callback, or logs an error if there are none.
 * Marshal(object) and ToBytes encode the same three fields in the same order.
 */
namespace msg_class {
using System;
using System.Text;
using UnityEngine;

#region Comment
/// <summary>
/// 商城，服务器推送
/// </summary>
#endregion
public class buymall_id_s2c : IProtocol {
    /// <summary>
    /// The Data constructors write 592 directly, so this value and those literals must agree.
    /// </summary>
    public static readonly ushort MSGID = 592;

    /// <summary>
    /// All Unmarshal(byte[]) calls on this instance share this stream. Replace swaps in the new
    /// bytes and Init runs before decoding.
    /// </summary>
    private OctetsStream ummarshalOct = new OctetsStream();

    public buymall_id_s2c() {
    }

    private event ProtocolDelegate onReciveEvent;

    public class Data : IMarshal {
          public ushort msgid;
        /// <summary>
        /// 道具id
        /// </summary>
        public int mallid;          
        /// <summary>
        /// 错误码
        /// </summary>
        public int errornum;          

        private OctetsStream _os_ = new OctetsStream();

        /// <summary>
        /// 默认构造.
        /// </summary>
        public Data() {
            msgid = 592;
            mallid = 0;
            // Both ints default to zero, and Unmarshal overwrites all three fields.
            errornum = 0;
        }

        /// <summary>
        /// 初始化构造.
        /// </summary>
        public Data(int mallid, int errornum) {
            msgid = 592;
            this.mallid = mallid;
            this.errornum = errornum;
        }

        /// <summary>
        /// 编码 s2c_buymall_id.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Marshal(OctetsStream os) {
            // The order is msgid, mallid, errornum. Unmarshal mirrors it with one ushort read and
            // two int reads.
            os.Marshal(msgid);
            os.Marshal(mallid);
            os.Marshal(errornum);
            return os;
        }

        /// <summary>
        /// 解码 s2c_buymall_id.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            mallid = os.Unmarshal_int();
            errornum = os.Unmarshal_int();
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
            // Example: mallid 30 and errornum 0 print "(592,30,0,)".
            sb.Append(this.msgid).Append(',');
            sb.Append(this.mallid).Append(',');
            sb.Append(this.errornum).Append(',');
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
    public void Process(object data) {
        // Registered callbacks run in subscription order. With none registered, the message is
        // logged and dropped.
        if (this.onReciveEvent != null) {
            this.onReciveEvent(data);
        } else {
			Debug.LogError("!!!!!!!! error: s2c  msgname:buymall_id_s2c no handle ");
        }
    }

    //编码，然后才能发送，这里应该只需要创建一次
	//改成固定一种编码方式了
    public byte[] Marshal(object data) {
        // A new stream is allocated per call, and passing anything other than Data throws
        // InvalidCastException.
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }

    // 解码
    public object Unmarshal(byte[] stream) {
        Data data = new Data();
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        data.Unmarshal(this.ummarshalOct);
        return data;
    }
}
}
