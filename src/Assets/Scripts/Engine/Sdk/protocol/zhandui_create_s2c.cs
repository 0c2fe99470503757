/*
 * Encodes and decodes the message with id 892, which carries zhanduiid, name, icon, notice and six
 * UInt16 counters. Unmarshal copies the bytes into a stream kept per protocol instance and reads
 * all eleven fields, in declaration order, into a new Data. Process hands that Data to the
 * subscribed delegates, or logs an error if there are none. Marshal and Data.ToBytes write the
 * same eleven fields in the same order, so they and Unmarshal define one layout that must change
 * together.
 */
using System;
using LuaFramework;
using UnityEngine;

namespace msg_class {
    /*
    消息类名:zhandui_create_s2c
    */
    public class zhandui_create_s2c : IProtocol {
        /// <summary>
        /// Both Data constructors repeat 892 as msgid; keep them equal to this value.
        /// </summary>
        public static readonly UInt16 MSGID = 892;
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
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+" msgname:zhandui_create_s2c "+ "no handle ");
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
            public UInt64 zhanduiid ;//战队id
            public string name ;//新队名
            public UInt16 icon ;//新队旗帜id
            public string notice ;//新队公告
            public UInt16 level ;//等级
            public UInt16 curnum ;//当前人数
            public UInt16 maxnum ;//可容纳人数
            public UInt16 score ;//战队积分
            public UInt16 rankno ;//战队名次
            public UInt16 fansnum ;//战队粉丝数


            /// <summary>
            /// Unmarshal(byte[]) creates Data through this constructor and then fills it, so every
            /// field here is only a starting value.
            /// </summary>
            public Data(){
                msgid =892;
                zhanduiid = 0 ;//战队id
                name = string.Empty;
                icon = 0;
                notice = string.Empty;
                level = 0;
                curnum = 0;
                maxnum = 0;
                score = 0;
                rankno = 0;
                fansnum = 0;
            }

            /// <summary>
            /// Parameters follow the payload order after msgid, so argument positions match
            /// Marshal.
            /// </summary>
            public Data(UInt64 zhanduiid, string name, UInt16 icon, string notice, UInt16 level, UInt16 curnum, UInt16 maxnum, UInt16 score, UInt16 rankno, UInt16 fansnum){
                this.msgid =892;
                this.zhanduiid = zhanduiid;
                this.name = name;
                this.icon = icon;
                this.notice = notice;
                this.level = level;
                this.curnum = curnum;
                this.maxnum = maxnum;
                this.score = score;
                this.rankno = rankno;
                this.fansnum = fansnum;
            }

            public OctetsStream Marshal(OctetsStream os){
            	os.Marshal(msgid);
            	// zhanduiid is the only UInt64 field and is read with Unmarshal_ulong; every other
            	// number in this payload is UInt16.
            	os.Marshal(zhanduiid);
            	os.Marshal(name);
            	os.Marshal(icon);
            	// The two strings are separated by icon, so reads must take name, icon and notice
            	// in exactly this sequence.
            	os.Marshal(notice);
            	// The six counters follow notice in a fixed order. Because they share a type,
            	// swapping two of them on one side would decode values that look valid but are
            	// wrong.
            	os.Marshal(level);
            	os.Marshal(curnum);
            	os.Marshal(maxnum);
            	os.Marshal(score);
            	os.Marshal(rankno);
            	os.Marshal(fansnum);
                return os;
            }

            /// <summary>
            /// This stream belongs to the Data instance and is reset before each ToBytes.
            /// </summary>
            private OctetsStream _os_=new OctetsStream();
            public byte[] ToBytes(){
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }

            public OctetsStream Unmarshal(OctetsStream os){
            	// Each read depends on the position left by the previous one, so a wrong width at
            	// any field shifts every later field.
            	msgid = os.Unmarshal_ushort();
            	zhanduiid = os.Unmarshal_ulong();
            	name = os.Unmarshal_string();
            	icon = os.Unmarshal_ushort();
            	notice = os.Unmarshal_string();
            	level = os.Unmarshal_ushort();
            	curnum = os.Unmarshal_ushort();
            	maxnum = os.Unmarshal_ushort();
            	score = os.Unmarshal_ushort();
            	rankno = os.Unmarshal_ushort();
            	fansnum = os.Unmarshal_ushort();
                return os;
            }

            public override string ToString(){
                System.Text.StringBuilder builder= new System.Text.StringBuilder();
                builder.Append("(");
                // For zhanduiid 7, name X, icon 2, notice Y and level through fansnum set to 1 to
                // 6, the text is (892,7,X,2,Y,1,2,3,4,5,6,).
                builder.Append(this.msgid).Append(",");
                builder.Append(this.zhanduiid).Append(",");
                builder.Append(this.name).Append(",");
                builder.Append(this.icon).Append(",");
                builder.Append(this.notice).Append(",");
                builder.Append(this.level).Append(",");
                builder.Append(this.curnum).Append(",");
                builder.Append(this.maxnum).Append(",");
                builder.Append(this.score).Append(",");
                builder.Append(this.rankno).Append(",");
                builder.Append(this.fansnum).Append(",");
                builder.Append(")");
                return builder.ToString();
            }
        }//end of Data
    }//end of zhandui_create_s2c
}//namespace msg_class
