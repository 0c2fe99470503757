/*
 * Builds and reads the message with id 909, which carries msgid, an http_auth block and a UInt64
 * roleid. Each Data construction fetches auth from NetworkManager, keyed by the message id.
 * Marshal writes msgid, auth and roleid in that order, and Unmarshal reads them back in the same
 * order, filling the existing auth object. The IProtocol members route incoming bytes through a
 * shared stream into a new Data and pass it to subscribed listeners.
 */
using System;
using LuaFramework;
using UnityEngine;

namespace msg_class {
    /*
    消息类名:zhandui_chgleader_c2s
    */
    public class zhandui_chgleader_c2s : IProtocol {
        public static readonly UInt16 MSGID = 909;
        #region IProtocol
        public static UInt16 GetMsgId(){ return MSGID;}
        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// The same delegate added twice is invoked twice; RemoveReciveListener takes out one
        /// occurrence.
        /// </summary>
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
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+" msgname:zhandui_chgleader_c2s "+ "no handle ");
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
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            data.Unmarshal(ummarshalOct);
            return data;
        }

        #endregion
        public class Data:IMarshal{
            public UInt16 msgid ;//消息id
            public http_auth auth ;//验证
            public UInt64 roleid ;//新队长roleid


            public Data(){
                msgid =909;
                // auth is looked up by msgid on every construction, so msgid must be set first,
                // and Data can only be built where NetworkManager.Instance() is callable.
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                roleid = 0 ;//新队长roleid
            }

            public Data(UInt64 roleid){
                this.msgid =909;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                this.roleid = roleid;
            }

            public OctetsStream Marshal(OctetsStream os){
            	os.Marshal(msgid);
            	// auth sits between msgid and roleid; moving it changes the layout that Unmarshal
            	// expects.
            	os.Marshal(auth);
            	os.Marshal(roleid);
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
            	// Reads into the auth instance set by the constructor rather than replacing it, so
            	// auth must be non-null here.
            	auth.Unmarshal(os);
            	roleid = os.Unmarshal_ulong();
                return os;
            }

            public override string ToString(){
                System.Text.StringBuilder builder= new System.Text.StringBuilder();
                builder.Append("(");
                builder.Append(this.msgid).Append(",");
                builder.Append(this.auth).Append(",");
                builder.Append(this.roleid).Append(",");
                builder.Append(")");
                return builder.ToString();
            }
        }//end of Data
    }//end of zhandui_chgleader_c2s
}//namespace msg_class
