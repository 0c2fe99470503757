/*
 * Defines message 233, a server-to-client message of four ushort values named origrade, crugrade,
 * oritstar and curstar that follow msgid on the wire. Unmarshal(byte[]) decodes them into a new
 * Data using the reused ummarshalOct stream. Process forwards that object to registered callbacks,
 * or logs an error when none exist. Marshal(object) encodes a Data into a new byte array. Every
 * field is a ushort, so each holds 0 to 65535.
 */
namespace msg_class {
using System;
using System.Text;
using UnityEngine;

#region Comment
/// <summary>
/// 	 玩家等级和星星变化
/// </summary>
#endregion
public class change_grade_s2c : IProtocol {
    /// <summary>
    /// Both Data constructors repeat this as the literal 233.
    /// </summary>
    public static readonly ushort MSGID = 233;

    private OctetsStream ummarshalOct = new OctetsStream();

    public change_grade_s2c() {
    }

    private event ProtocolDelegate onReciveEvent;

    public class Data : IMarshal {
          public ushort msgid;
        public ushort origrade;          
        /// <summary>
        /// 进阶等级
        /// </summary>
        public ushort crugrade;          
        public ushort oritstar;          
        /// <summary>
        /// 当前星星
        /// </summary>
        public ushort curstar;          

        private OctetsStream _os_ = new OctetsStream();

        /// <summary>
        /// 默认构造.
        /// </summary>
        public Data() {
            msgid = 233;
            origrade = 0;
            crugrade = 0;
            oritstar = 0;
            curstar = 0;
        }

        /// <summary>
        /// 初始化构造.
        /// </summary>
        public Data(ushort origrade, ushort crugrade, ushort oritstar, ushort curstar) {
            // The arguments are stored in declaration order. All four are ushort, so the compiler
            // cannot catch callers that pass origrade, crugrade, oritstar and curstar in the wrong
            // positions.
            msgid = 233;
            this.origrade = origrade;
            this.crugrade = crugrade;
            this.oritstar = oritstar;
            this.curstar = curstar;
        }

        /// <summary>
        /// 编码 s2c_change_grade.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Marshal(OctetsStream os) {
            // Five ushorts are written in a fixed order, and Unmarshal makes five Unmarshal_ushort
            // calls in the same sequence. Swapping two lines on one side swaps the values with no
            // error.
            os.Marshal(msgid);
            os.Marshal(origrade);
            os.Marshal(crugrade);
            os.Marshal(oritstar);
            os.Marshal(curstar);
            return os;
        }

        /// <summary>
        /// 解码 s2c_change_grade.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            origrade = os.Unmarshal_ushort();
            crugrade = os.Unmarshal_ushort();
            oritstar = os.Unmarshal_ushort();
            curstar = os.Unmarshal_ushort();
            return os;
        }

        /// <summary>
        /// byte[] 形式编码.
        /// </summary>
        /// <returns>内容的byte[].</returns>
        public byte[] ToBytes() {
            // Clear and Init run on the per-instance _os_ before encoding, so repeated calls reuse
            // one stream.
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
            // Example: origrade 3, crugrade 4, oritstar 1 and curstar 2 print "(233,3,4,1,2,)".
            sb.Append(this.msgid).Append(',');
            sb.Append(this.origrade).Append(',');
            sb.Append(this.crugrade).Append(',');
            sb.Append(this.oritstar).Append(',');
            sb.Append(this.curstar).Append(',');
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
        // Without any listener, the decoded data is logged as unhandled and discarded.
        if (this.onReciveEvent != null) {
            this.onReciveEvent(data);
        } else {
			Debug.LogError("!!!!!!!! error: s2c  msgname:change_grade_s2c no handle ");
        }
    }

    //编码，然后才能发送，这里应该只需要创建一次
	//改成固定一种编码方式了
    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }

    // 解码
    public object Unmarshal(byte[] stream) {
        Data data = new Data();
        // Replace loads the bytes and Init runs before the five fields are read. A new Data is
        // returned on each call.
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        data.Unmarshal(this.ummarshalOct);
        return data;
    }
}
}
