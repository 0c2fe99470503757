/*
 * Encodes and decodes the message with id 936, whose payload is msgid, a UInt32 ranknum and a
 * UInt16-counted list of zhdui_hfrist_rank entries. Unmarshal reads into a new Data through a
 * stream kept per protocol instance, building one zhdui_hfrist_rank per counted entry. Process
 * passes the result to subscribed delegates. Marshal and ToBytes write the same layout.
 */
using System;
using System.Collections.Generic;
using LuaFramework;
using UnityEngine;

namespace msg_class {
    /*
    消息类名:zhandui_hfirst_rank_s2c
    */
    public class zhandui_hfirst_rank_s2c : IProtocol {
        public static readonly UInt16 MSGID = 936;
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
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+" msgname:zhandui_hfirst_rank_s2c "+ "no handle ");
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
            // The returned Data owns its list; only the stream is reused.
            return data;
        }

        #endregion
        public class Data:IMarshal{
            public UInt16 msgid ;//消息id
            /// <summary>
            /// ranknum is sent separately from the list count, and nothing here ties it to
            /// ranks.Count; ranknum 100 can arrive alongside 10 entries.
            /// </summary>
            public UInt32 ranknum ;//排行人数
            public List<zhdui_hfrist_rank> ranks ;//排行表信息


            public Data(){
                msgid =936;
                ranknum = 0;
                ranks = new List<zhdui_hfrist_rank>();
            }

            /// <summary>
            /// The list is stored by reference and must be non-null before Marshal.
            /// </summary>
            public Data(UInt32 ranknum, List<zhdui_hfrist_rank> ranks){
                this.msgid =936;
                this.ranknum = ranknum;
                this.ranks = ranks;
            }

            public OctetsStream Marshal(OctetsStream os){
            	os.Marshal(msgid);
            	os.Marshal(ranknum);
            	// The list count is UInt16 while ranknum is UInt32, so at most 65535 entries can
            	// be written even if ranknum is larger.
            	os.Marshal((UInt16)ranks.Count);
            	foreach(zhdui_hfrist_rank _elem in ranks){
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
            	// ranknum is read as UInt32 before the list size, matching the write order.
            	ranknum = os.Unmarshal_uint();
            	{
            	    // A size of 3 runs the loop three times, creating and filling a new
            	    // zhdui_hfrist_rank on each pass before adding it.
            	    UInt16 ranks_size = os.Unmarshal_ushort();
            	    for(;ranks_size>0;--ranks_size){
            	        zhdui_hfrist_rank _elem = new zhdui_hfrist_rank();
            	        _elem.Unmarshal(os);
            	        ranks.Add(_elem);
            	    }
            	}
                return os;
            }

            public override string ToString(){
                System.Text.StringBuilder builder= new System.Text.StringBuilder();
                builder.Append("(");
                builder.Append(this.msgid).Append(",");
                // ranknum 5 with two entries gives (936,5,[r1,r2,]), where r1 and r2 are each
                // entry's ToString.
                builder.Append(this.ranknum).Append(",");
                builder.Append("[");
                {
                    System.Text.StringBuilder ranks_s= new System.Text.StringBuilder();
                    foreach(zhdui_hfrist_rank _elem in ranks){
                        ranks_s.Append(_elem).Append(",");
                    }
                    builder.Append(ranks_s);
                }
                builder.Append("]");
                builder.Append(")");
                return builder.ToString();
            }
        }//end of Data
    }//end of zhandui_hfirst_rank_s2c
}//namespace msg_class
