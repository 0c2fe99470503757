/*
 * Encodes and decodes the message with id 898, whose payload is a UInt16 msgid followed by the
 * notice string. Incoming bytes are read through a stream kept per protocol instance into a fresh
 * Data. Process passes that Data to every subscribed delegate, logging an error when there is
 * none. Marshal(object) and Data.ToBytes produce the same field order from a Data.
 */
using System;
using LuaFramework;
using UnityEngine;

namespace msg_class {
    /*
    消息类名:zhandui_chgnotice_s2c
    */
    public class zhandui_chgnotice_s2c : IProtocol {
        /// <summary>
        /// The id 898 is also written by both Data constructors and is the first field in the
        /// payload.
        /// </summary>
        public static readonly UInt16 MSGID = 898;
        #region IProtocol
        public static UInt16 GetMsgId(){ return MSGID;}
        private event ProtocolDelegate onReciveEvent;
        public void AddReciveListener(ProtocolDelegate p){
            onReciveEvent += p;
        }
        public void RemoveReciveListener(ProtocolDelegate p){
            onReciveEvent -= p;
        }
        public void Process(object data){
            if(onReciveEvent !=null){
                onReciveEvent(data);
            }else{
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+" msgname:zhandui_chgnotice_s2c "+ "no handle ");
            }
        }
        public byte[] Marshal(object data){
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
        OctetsStream ummarshalOct=new OctetsStream();
        public object Unmarshal(byte[] stream){
            Data data =new Data();
            // Replace and Init must both run before Data.Unmarshal, because the same stream served
            // the previous call.
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            data.Unmarshal(ummarshalOct);
            return data;
        }

        #endregion
        public class Data:IMarshal{
            public UInt16 msgid ;//消息id
            public string notice ;//新队公告


            public Data(){
                msgid =898;
                notice = string.Empty;
            }

            public Data(string notice){
                this.msgid =898;
                this.notice = notice;
            }

            public OctetsStream Marshal(OctetsStream os){
            	os.Marshal(msgid);
            	os.Marshal(notice);
                return os;
            }

            private OctetsStream _os_=new OctetsStream();
            public byte[] ToBytes(){
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }

            public OctetsStream Unmarshal(OctetsStream os){
            	msgid = os.Unmarshal_ushort();
            	// The string is read right after msgid, matching the order in Marshal, and nothing
            	// follows it in the payload.
            	notice = os.Unmarshal_string();
                return os;
            }

            public override string ToString(){
                System.Text.StringBuilder builder= new System.Text.StringBuilder();
                builder.Append("(");
                builder.Append(this.msgid).Append(",");
                // For notice "hello" the text is "(898,hello,)".
                builder.Append(this.notice).Append(",");
                builder.Append(")");
                return builder.ToString();
            }
        }//end of Data
    }//end of zhandui_chgnotice_s2c
}//namespace msg_class
