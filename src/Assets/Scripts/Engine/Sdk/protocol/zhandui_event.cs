/*
 * Serialises one event as eventid, a UInt16 count of eventparams, each parameter string, then
 * eventtime as UInt32, and reads the same layout back. It has no msgid or listener of its own.
 */
using System;
using System.Collections.Generic;
using LuaFramework;
using UnityEngine;


namespace msg_class {

    public class zhandui_event: IMarshal{
        public UInt16 eventid ;
        public List<string> eventparams ;
        public UInt32 eventtime ;//时间戳


        public zhandui_event(){
            eventid = 0;
            eventparams = new List<string>();
            eventtime = 0;
        }

        /// <summary>
        /// The list is kept by reference, so later changes to it show up in Marshal.
        /// </summary>
        public zhandui_event(UInt16 eventid, List<string> eventparams, UInt32 eventtime){
            this.eventid = eventid;
            this.eventparams = eventparams;
            this.eventtime = eventtime;
        }

        public OctetsStream Marshal(OctetsStream os){
            os.Marshal(eventid);
            // The count is cast to UInt16, so eventparams must hold at most 65535 entries to be
            // written correctly.
            os.Marshal((UInt16)eventparams.Count);
            foreach(string data in eventparams){
                os.Marshal(data);
            }
            os.Marshal(eventtime);
            return os;
        }


        public OctetsStream Unmarshal(OctetsStream os){
            eventid = os.Unmarshal_ushort();
            UInt16 eventparamsSize = os.Unmarshal_ushort();
            // Entries are appended, so read into a fresh instance; a count of 0 reads no strings.
            for(;eventparamsSize>0;--eventparamsSize){
                string v;
                v= os.Unmarshal_string();
                eventparams.Add(v);
            }
            eventtime = os.Unmarshal_uint();
            return os;
        }

        private OctetsStream _os_=new OctetsStream();
        public byte[] ToBytes(){
            _os_.Clear();
            _os_.Init();
            Marshal(_os_);
            return _os_.GetBytes();
        }

        public override string ToString(){
            System.Text.StringBuilder builder= new System.Text.StringBuilder();
            builder.Append("(");
            // eventid 3, params a and b, and time 100 give (3,[a,b,]100,).
            builder.Append(eventid).Append(",");
            builder.Append("[");
            foreach(string data in eventparams){
                builder.Append(data).Append(",");
            }
            builder.Append("]");
            builder.Append(eventtime).Append(",");
            builder.Append(")");
            return builder.ToString();
        }


    }//end of zhandui_event
}
