/*
 * Defines message 110, a server-to-client chat broadcast. Its Data holds a channel type, chatid,
 * num and a length-prefixed list of kv items. Unmarshal(byte[]) builds a fresh Data and fills it
 * from the bytes. Process passes the result to the registered callbacks, or logs an error when
 * there are none. Marshal(object) encodes a Data into a new byte array. The list is written as a
 * ushort count followed by each item, and is read back by looping that many times.
 */
using msg_class;
namespace msg_class {
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

#region Comment
/// <summary>
/// 聊天，广播聊天消息
/// </summary>
#endregion
public class broadcast_chat_s2c : IProtocol {
    public static readonly ushort MSGID = 110;

    private OctetsStream ummarshalOct = new OctetsStream();

    public broadcast_chat_s2c() {
    }

    private event ProtocolDelegate onReciveEvent;

    public class Data : IMarshal {
          public ushort msgid;
        /// <summary>
        /// 聊天频道
        /// </summary>
        public int type;          
        /// <summary>
        /// 获取的聊天配置json文件里对应内容索引，由服务器提供！！
        /// </summary>
        public ushort chatid;          
        /// <summary>
        /// num is carried separately from the datas list. Marshal writes datas.Count, not num, as
        /// the list's length.
        /// </summary>
        public ushort num;          
        /// <summary>
        /// msg_chat.chat_text.content
        /// </summary>
        public List<kv> datas;          

        private OctetsStream _os_ = new OctetsStream();

        /// <summary>
        /// 默认构造.
        /// </summary>
        public Data() {
            msgid = 110;
            type = 0;
            chatid = 0;
            num = 0;
            // The default constructor starts with an empty list. Unmarshal appends to whatever the
            // list already holds rather than replacing it.
            datas = new List<kv>();
        }

        /// <summary>
        /// 初始化构造.
        /// </summary>
        public Data(int type, ushort chatid, ushort num, List<kv> datas) {
            // This constructor stores the caller's list reference as given. Marshal reads
            // datas.Count, so it must not be null.
            msgid = 110;
            this.type = type;
            this.chatid = chatid;
            this.num = num;
            this.datas = datas;
        }

        /// <summary>
        /// 编码 s2c_broadcast_chat.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Marshal(OctetsStream os) {
            os.Marshal(msgid);
            os.Marshal(type);
            os.Marshal(chatid);
            os.Marshal(num);
            //编码 datas,size:List<kv>
	{
		// The count is written as a ushort prefix, so it can express 0 to 65535 items. Each kv is
		// then passed to os.Marshal in list order.
		os.Marshal((ushort)datas.Count);
		foreach (kv item in datas) {
			os.Marshal(item);
		}
	}
            return os;
        }

        /// <summary>
        /// 解码 s2c_broadcast_chat.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            type = os.Unmarshal_int();
            chatid = os.Unmarshal_ushort();
            num = os.Unmarshal_ushort();
            //解码 datas
	{
		// Example: a prefix of 2 runs the loop twice and decodes two kv objects, while a prefix of
		// 0 leaves datas as it was.
		int _sz_ = os.Unmarshal_ushort();
		for (; _sz_ > 0; --_sz_) {
                    msg_class.kv item = new msg_class.kv();
			item.Unmarshal(os);
			datas.Add(item);
		}
	}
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
            sb.Append(this.type).Append(',');
            sb.Append(this.chatid).Append(',');
            sb.Append(this.num).Append(',');
            //打印 datas
            sb.Append('[');
	// For type 1, chatid 3, num 2 and two items this prints "(110,1,3,2,[x,y,],)", where x and y
	// are the items' own ToString output.
	foreach (msg_class.kv item in this.datas){
		sb.Append(item).Append(',');
	}
	sb.Append(']');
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
	//客户端发送聊天，服务端回复,通知群组成员
    public void Process(object data) {
        if (this.onReciveEvent != null) {
            this.onReciveEvent(data);
        } else {
			Debug.LogError("!!!!!!!! error: s2c  msgname:broadcast_chat_s2c no handle ");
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
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        data.Unmarshal(this.ummarshalOct);
        return data;
    }
}
}
