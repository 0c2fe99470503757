/*
 * Decodes message 786, which carries a role id and a list of pictstate entries. The list travels
 * as a ushort count followed by each entry, and Unmarshal rebuilds it by reading that count and
 * then one pictstate per step. Received bytes go through a stream the protocol keeps and reuses.
 * Process hands the decoded Data to subscribed handlers, or logs an error when there are none.
 */
using UnityEngine;
using System.Collections.Generic;

namespace msg_class
{
	/*
		查看指定角色截图返回 M->C
	*/
	public class view_picture_s2c:IProtocol 
	{
		public view_picture_s2c()
		{
		}


		public static readonly ushort MSGID = 786;
		
		OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		
		public void AddReciveListener(ProtocolDelegate p)
		{
			this.onReciveEvent += p;
		}
		
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			this.onReciveEvent -= p;
		}
		
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				this.onReciveEvent(data);
			}
			else
				Debug.LogError(
					string.Format("!!!!!!!! error: s2c  msgname:{0} no handle ","view_picture_s2c"));					
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}		
		
		public object Unmarshal(byte[] stream)
		{	 
			Data data = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
		
		public class Data : IMarshal
		{		
			public ushort msgid;
			public ulong viewroleid;
			public List<pictstate> picts;
			
			public Data()
			{
				msgid = 786;
				viewroleid = 0;
				picts = new List<pictstate>();
			}
			
			public Data(ulong viewroleid, List<pictstate> picts)
			{
				msgid = 786;
				this.viewroleid = viewroleid;
				this.picts = picts;
			}

			OctetsStream _os_ = new OctetsStream();
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (viewroleid);
				{
					// The count prefix is a ushort, so the wire format has room for at most 65535
					// entries.
					os.Marshal((ushort)picts.Count);
					foreach(pictstate _v0_ in picts)
					{
						os.Marshal(_v0_);
					}	
				}
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				viewroleid = os.Unmarshal_ulong();
				// Entries are appended to picts, which the parameterless constructor leaves empty.
				// A count of 0 skips the loop and leaves the list empty; a count of 3 reads three
				// entries.
				for (int i = os.Unmarshal_ushort();i>0;i--)
				{
					pictstate _v0_;
					_v0_ = new pictstate();
					_v0_.Unmarshal(os);
					picts.Add(_v0_);
				}
				return os;
			}

			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
		
			public override string ToString()
			{
				var ret = new System.Text.StringBuilder();
				ret.Append('(');
				ret.Append(msgid).Append(',');
				ret.Append(viewroleid).Append(',');
				{ ret.Append('[');  foreach(var _v_ in picts) { ret.Append(_v_).Append(','); } ret.Append(']'); }
				ret.Append(')');
				return ret.ToString();
			}			
		}		
	}	
}
