/*
 * Encodes and decodes the message with id 2391, whose payload is msgid followed by a
 * UInt16-counted list of zhdui_score entries. Unmarshal builds a new Data from a stream kept per
 * protocol instance and reads each entry into a newly created zhdui_score. Process passes the
 * finished Data to subscribed delegates. Marshal writes the count and then each element through
 * the stream, which is the layout Unmarshal expects.
 */
using System;
using System.Collections.Generic;
using LuaFramework;
using UnityEngine;

namespace msg_class {
    /*
    消息类名:zhandui_gameover_s2c
    */
    public class zhandui_gameover_s2c : IProtocol {
        public static readonly UInt16 MSGID = 2391;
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
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+" msgname:zhandui_gameover_s2c "+ "no handle ");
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
            public List<zhdui_score> zhduiscores ;//战队排名积分


            public Data(){
                msgid =2391;
                // The list starts empty so Unmarshal can append into it.
                zhduiscores = new List<zhdui_score>();
            }

            /// <summary>
            /// The caller's list is kept by reference and must not be null, since Marshal reads its
            /// Count.
            /// </summary>
            public Data(List<zhdui_score> zhduiscores){
                this.msgid =2391;
                this.zhduiscores = zhduiscores;
            }

            public OctetsStream Marshal(OctetsStream os){
            	os.Marshal(msgid);
            	// The count is written as UInt16, so the list must stay at or below 65535 entries.
            	os.Marshal((UInt16)zhduiscores.Count);
            	foreach(zhdui_score _elem in zhduiscores){
            		os.Marshal(_elem);
            	}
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
            	{
            	    // The loop counts this size down to zero, so 0 reads nothing and n reads
            	    // exactly n elements.
            	    UInt16 zhduiscores_size = os.Unmarshal_ushort();
            	    for(;zhduiscores_size>0;--zhduiscores_size){
            	        // A new element per iteration keeps entries independent; reusing one
            	        // object would add the same reference repeatedly.
            	        zhdui_score _elem = new zhdui_score();
            	        _elem.Unmarshal(os);
            	        zhduiscores.Add(_elem);
            	    }
            	}
                return os;
            }

            public override string ToString(){
                System.Text.StringBuilder builder= new System.Text.StringBuilder();
                builder.Append("(");
                builder.Append(this.msgid).Append(",");
                builder.Append("[");
                {
                    // Elements are collected in a separate builder and appended whole, so two
                    // entries give [e1,e2,], using each zhdui_score's own ToString.
                    System.Text.StringBuilder zhduiscores_s= new System.Text.StringBuilder();
                    foreach(zhdui_score _elem in zhduiscores){
                        zhduiscores_s.Append(_elem).Append(",");
                    }
                    builder.Append(zhduiscores_s);
                }
                builder.Append("]");
                builder.Append(")");
                return builder.ToString();
            }
        }//end of Data
    }//end of zhandui_gameover_s2c
}//namespace msg_class
