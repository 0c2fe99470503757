/*
 * Decodes message 566, a reply that carries a role id, four lists (attrs, gamedatas, results,
 * gradescore) and three trailing counters. Each list is written as a ushort count followed by its
 * entries, and Unmarshal reads the lists back in the same order. Reordering a block in one method
 * without the other shifts every later field. Process hands the decoded Data to subscribed
 * handlers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace msg_class
{
	/*
		查看指定角色信息返回 M->C
	*/
	public class view_role_s2c:IProtocol 
	{
		public view_role_s2c()
		{
		}


		public static readonly ushort MSGID = 566;
		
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
					string.Format("!!!!!!!! error: s2c  msgname:{0} no handle ","view_role_s2c"));					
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
			public ulong roleid;
			public List<kv> attrs;
			public List<gamedata> gamedatas;
			public List<gameresult> results;
			/// <summary>
			/// In type positions, such as the foreach variable and new gradescore(), this name
			/// resolves to the element type; elsewhere it means this list field.
			/// </summary>
			public List<gradescore> gradescore;
			public ushort attention_state;
			public uint attentionnum;
			public uint fansnum;
			
			public Data()
			{
				msgid = 566;
				roleid = 0;
				attrs = new List<kv>();
				gamedatas = new List<gamedata>();
				results = new List<gameresult>();
				gradescore = new List<gradescore>();
				attention_state = 0;
				attentionnum = 0;
				fansnum = 0;
			}
			
			/// <summary>
			/// The lists are stored by reference, not copied, so later changes the caller makes
			/// show up in what Marshal writes.
			/// </summary>
			public Data(ulong roleid, List<kv> attrs, List<gamedata> gamedatas, List<gameresult> results, List<gradescore> gradescore, ushort attention_state, uint attentionnum, uint fansnum)
			{
				msgid = 566;
				this.roleid = roleid;
				this.attrs = attrs;
				this.gamedatas = gamedatas;
				this.results = results;
				this.gradescore = gradescore;
				this.attention_state = attention_state;
				this.attentionnum = attentionnum;
				this.fansnum = fansnum;
			}

			OctetsStream _os_ = new OctetsStream();
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (roleid);
				{
					// Each count prefix is a ushort, allowing at most 65535 entries per list on
					// the wire.
					os.Marshal((ushort)attrs.Count);
					foreach(kv _v0_ in attrs)
					{
						os.Marshal(_v0_);
					}	
				}
				{
					os.Marshal((ushort)gamedatas.Count);
					foreach(gamedata _v0_ in gamedatas)
					{
						os.Marshal(_v0_);
					}	
				}
				{
					os.Marshal((ushort)results.Count);
					foreach(gameresult _v0_ in results)
					{
						os.Marshal(_v0_);
					}	
				}
				{
					os.Marshal((ushort)gradescore.Count);
					foreach(gradescore _v0_ in gradescore)
					{
						os.Marshal(_v0_);
					}	
				}
				os.Marshal (attention_state);
				os.Marshal (attentionnum);
				os.Marshal (fansnum);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				roleid = os.Unmarshal_ulong();
				// Each loop reads its own count and then that many entries, appending to lists the
				// parameterless constructor made empty; a count of 0 reads nothing for that list.
				for (int i = os.Unmarshal_ushort();i>0;i--)
				{
					kv _v0_;
					_v0_ = new kv();
					_v0_.Unmarshal(os);
					attrs.Add(_v0_);
				}
				for (int i = os.Unmarshal_ushort();i>0;i--)
				{
					gamedata _v0_;
					_v0_ = new gamedata();
					_v0_.Unmarshal(os);
					gamedatas.Add(_v0_);
				}
				for (int i = os.Unmarshal_ushort();i>0;i--)
				{
					gameresult _v0_;
					_v0_ = new gameresult();
					_v0_.Unmarshal(os);
					results.Add(_v0_);
				}
				for (int i = os.Unmarshal_ushort();i>0;i--)
				{
					gradescore _v0_;
					_v0_ = new gradescore();
					_v0_.Unmarshal(os);
					gradescore.Add(_v0_);
				}
				// These three values come after all four lists, so they are read only once every
				// list entry has been consumed.
				attention_state = os.Unmarshal_ushort();
				attentionnum = os.Unmarshal_uint();
				fansnum = os.Unmarshal_uint();
				return os;
			}

			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
		
			/// <summary>
			/// Lists print in brackets with no comma after them, so role 7 with empty lists and
			/// zero counters gives "(566,7,[][][][]0,0,0,)".
			/// </summary>
			public override string ToString()
			{
				var ret = new System.Text.StringBuilder();
				ret.Append('(');
				ret.Append(msgid).Append(',');
				ret.Append(roleid).Append(',');
				{ ret.Append('[');  foreach(var _v_ in attrs) { ret.Append(_v_).Append(','); } ret.Append(']'); }
				{ ret.Append('[');  foreach(var _v_ in gamedatas) { ret.Append(_v_).Append(','); } ret.Append(']'); }
				{ ret.Append('[');  foreach(var _v_ in results) { ret.Append(_v_).Append(','); } ret.Append(']'); }
				{ ret.Append('[');  foreach(var _v_ in gradescore) { ret.Append(_v_).Append(','); } ret.Append(']'); }
				ret.Append(attention_state).Append(',');
				ret.Append(attentionnum).Append(',');
				ret.Append(fansnum).Append(',');
				ret.Append(')');
				return ret.ToString();
			}			
		}		
	}	
}
