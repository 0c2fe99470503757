/*
 * Defines the messages and records of a binary client–server protocol, each able to write itself
 * into an OctetsStream and read itself back. Each IProtocol class pairs a fixed message id with a
 * nested Data record and has three jobs: Marshal turns a caller-built Data into bytes, Unmarshal
 * loads incoming bytes into a stream it reuses and decodes them into a fresh Data, and Process
 * hands that Data to whatever listeners are registered. Every Data writes its msgid first and then
 * its fields in declaration order, and reads them back in the same order. Data types that carry an
 * http_auth block fetch it from the NetworkManager singleton in their constructors. The classes
 * with no msgid are plain records that any message can embed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;

namespace msg_class
{
	/// <summary>
	/// Request message with id 823, next to sevenland_resign_s2c's 824; its payload is the auth
	/// block plus one reward id.
	/// </summary>
	public class sevenland_resign_c2s : IProtocol
	{
		/// <summary>
		/// One decode stream per protocol instance, reused by every Unmarshal call; each call
		/// replaces its contents before reading, so one decode leaves nothing behind for the next.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();
		/// <summary>
		/// Multicast delegate: each listener added through AddReciveListener is invoked in turn by
		/// Process, and adding the same delegate twice makes it run twice until it is removed as
		/// often.
		/// </summary>
		private event ProtocolDelegate onReciveEvent;
		/// <summary>
		/// Must equal the literal assigned to msgid in both Data constructors below; changing one
		/// without the other makes the id sent on the wire differ from the id this class reports.
		/// </summary>
		public static readonly ushort MSGID = 823;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		/// <summary>
		/// Dispatches an already decoded object to the listeners; with none registered the object
		/// is dropped and only an error is logged through Unity's Debug.LogError.
		/// </summary>
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"sevenland_resign_c2s"+" no handle ");
			}
		}
		/// <summary>
		/// The argument must be this class's own nested Data; any other type fails the cast with an
		/// InvalidCastException before anything is written.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		/// <summary>
		/// Builds a Data with the default constructor first, so the auth object it gets from
		/// NetworkManager exists and is then filled in place by Data.Unmarshal; the msgid set by
		/// the constructor is overwritten by the one read from the stream.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			/// <summary>
			/// Sent right after msgid; Unmarshal fills this existing instance instead of assigning
			/// a new one, so it must be set before decoding.
			/// </summary>
			public http_auth auth;
			public short rewardid; //领取退保返还奖励id

			private OctetsStream _os_ = new OctetsStream();
			/// <summary>
			/// Calls into the NetworkManager singleton even when the object is only built to be
			/// decoded into, so decoding also depends on that manager being reachable.
			/// </summary>
			public Data() 
			{
				msgid = 823;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				rewardid = 0;
			}
			
			public Data(short rewardid)
			{
				msgid = 823;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.rewardid = rewardid;
			}
			
			/// <summary>
			/// Writes msgid, auth, rewardid in that order; Unmarshal reads the same order, and the
			/// two must change together or every later field is read from the wrong place.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(rewardid);
				return os;
			}
			/// <summary>
			/// Reads strictly in the order Marshal writes; if auth is null here the call to its
			/// Unmarshal throws before rewardid is read.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				auth.Unmarshal(os);				
				rewardid = os.Unmarshal_short();				
				return os;
			}
			/// <summary>
			/// The buffer belongs to this object and is reused, so it is cleared and re-initialised
			/// before each write; two objects never share it, but two threads calling ToBytes on
			/// one object would.
			/// </summary>
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
			/// <summary>
			/// Every value is followed by a comma inside parentheses; for example msgid 823 with
			/// rewardid 5 gives "(823," then auth's text, then ",5,)".
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(auth).Append(",");
				_sb_.Append(rewardid).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
	/// <summary>
	/// Message with id 824 carrying a reward id, a result code and an unsigned amount; it has no
	/// auth block, unlike the request with id 823.
	/// </summary>
	public class sevenland_resign_s2c : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		public static readonly ushort MSGID = 824;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"sevenland_resign_s2c"+" no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		/// <summary>
		/// All four fields start at zero in the default constructor, so an object that was never
		/// decoded reports result 0 and an amount of 0.
		/// </summary>
		public class Data : IMarshal
		{
			public ushort msgid;
			public short rewardid; //领取退保返还奖励id
			public short result; //1成功领取 其他失败
			public uint resigned_money; //返还奖励的钻石数

			private OctetsStream _os_ = new OctetsStream();
			public Data() 
			{
				msgid = 824;
				rewardid = 0;
				result = 0;
				resigned_money = 0;
			}
			
			public Data(short rewardid, short result, uint resigned_money)
			{
				msgid = 824;
				this.rewardid = rewardid;
				this.result = result;
				this.resigned_money = resigned_money;
			}
			
			/// <summary>
			/// Wire order is msgid, rewardid, result, resigned_money; for example new Data(5, 1,
			/// 300) is written as 824, 5, 1, 300 in that order.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(rewardid);
				os.Marshal(result);
				os.Marshal(resigned_money);
				return os;
			}
			/// <summary>
			/// Each read uses the same type the matching Marshal overload wrote (ushort, short,
			/// short, uint); reading a field with another width would shift every field after it.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				rewardid = os.Unmarshal_short();				
				result = os.Unmarshal_short();				
				resigned_money = os.Unmarshal_uint();				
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
			/// For example rewardid 5, result 1 and resigned_money 300 give "(824,5,1,300,)".
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(rewardid).Append(",");
				_sb_.Append(result).Append(",");
				_sb_.Append(resigned_money).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
	/// <summary>
	/// Record with no msgid, meant to be embedded in other messages; it writes only rewardid then
	/// state, both as short.
	/// </summary>
	public class sevenland_reward : IMarshal
	{		
		public short rewardid;
		public short state;

		private OctetsStream _os_ = new OctetsStream();
		public sevenland_reward()			
		{
			rewardid = 0;
			state = 0;
		}
		
		public sevenland_reward(short rewardid, short state)
		{
			this.rewardid = rewardid;
			this.state = state;
		}
		
		/// <summary>
		/// Writes rewardid before state, and Unmarshal below reads them in that order too.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(rewardid);
			os.Marshal(state);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			rewardid =	 os.Unmarshal_short();	
			state =	 os.Unmarshal_short();	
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
		/// For example new sevenland_reward(3, 1) prints "(3,1,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(rewardid).Append(",");
			_sb_.Append(state).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
	/// <summary>
	/// Request message with id 821, next to sevenland_reward_s2c's 822; same layout as the 823
	/// request: msgid, auth, rewardid.
	/// </summary>
	public class sevenland_reward_c2s : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		public static readonly ushort MSGID = 821;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"sevenland_reward_c2s"+" no handle ");
			}
		}
		/// <summary>
		/// Encodes into a new stream on each call, so, unlike Unmarshal, it reuses no state on this
		/// instance.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		/// <summary>
		/// Constructing this Data, even inside Unmarshal, fetches auth for msgid 821 from
		/// NetworkManager.
		/// </summary>
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public short rewardid; //请求领取的7日领取id

			private OctetsStream _os_ = new OctetsStream();
			public Data() 
			{
				msgid = 821;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				rewardid = 0;
			}
			
			public Data(short rewardid)
			{
				msgid = 821;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.rewardid = rewardid;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(rewardid);
				return os;
			}
			/// <summary>
			/// auth is decoded into the object fetched by the constructor; only msgid and rewardid
			/// are assigned new values here.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				auth.Unmarshal(os);				
				rewardid = os.Unmarshal_short();				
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
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(auth).Append(",");
				_sb_.Append(rewardid).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
	/// <summary>
	/// Message with id 822 that echoes a reward id with a state code and carries no auth block.
	/// </summary>
	public class sevenland_reward_s2c : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		public static readonly ushort MSGID = 822;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"sevenland_reward_s2c"+" no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public short rewardid; //请求领取的7日领取id
			public short state; //领取状态 0成功领取

			private OctetsStream _os_ = new OctetsStream();
			public Data() 
			{
				msgid = 822;
				rewardid = 0;
				state = 0;
			}
			
			public Data(short rewardid, short state)
			{
				msgid = 822;
				this.rewardid = rewardid;
				this.state = state;
			}
			
			/// <summary>
			/// Layout is msgid, rewardid, state; for example new Data(2, 0) is written as 822, 2,
			/// 0.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(rewardid);
				os.Marshal(state);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				rewardid = os.Unmarshal_short();				
				state = os.Unmarshal_short();				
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
			/// For example rewardid 2 with state 0 prints "(822,2,0,)".
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(rewardid).Append(",");
				_sb_.Append(state).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
	/// <summary>
	/// Request message with id 670 whose payload is only the auth block, with no parameterised
	/// constructor since there is nothing else to set.
	/// </summary>
	public class share_web_c2s : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		public static readonly ushort MSGID = 670;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"share_web_c2s"+" no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;

			private OctetsStream _os_ = new OctetsStream();
			public Data() 
			{
				msgid = 670;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			}
			
			/// <summary>
			/// Writes just msgid and auth, so the content is decided entirely by the auth object
			/// from NetworkManager.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				auth.Unmarshal(os);				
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
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(auth).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
	/// <summary>
	/// Request message with id 672; same shape as the 670 request, only msgid and auth.
	/// </summary>
	public class share_web_ok_c2s : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		public static readonly ushort MSGID = 672;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"share_web_ok_c2s"+" no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;

			private OctetsStream _os_ = new OctetsStream();
			public Data() 
			{
				msgid = 672;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				return os;
			}
			/// <summary>
			/// msgid from the stream replaces 672; nothing checks that the value read matches
			/// MSGID.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				auth.Unmarshal(os);				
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
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(auth).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
	/// <summary>
	/// Message with id 673 carrying a variable-length list of itemdata.
	/// </summary>
	public class share_web_ok_s2c : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		public static readonly ushort MSGID = 673;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"share_web_ok_s2c"+" no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public List<itemdata> items;

			private OctetsStream _os_ = new OctetsStream();
			/// <summary>
			/// Starts with an empty list because Unmarshal appends to it; decoding into a list that
			/// already holds entries would keep the old ones ahead of the new ones.
			/// </summary>
			public Data() 
			{
				msgid = 673;
				items=new List<itemdata>();
			}
			
			/// <summary>
			/// Stores the caller's list by reference, so changes the caller makes to it later are
			/// visible to Marshal and ToString.
			/// </summary>
			public Data(List<itemdata> items)
			{
				msgid = 673;
				this.items=items;
			}
			
			/// <summary>
			/// Writes the element count as a ushort and then each element; the list must hold at
			/// most 65535 items for the written count to match the items that follow.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((ushort)items.Count);
				foreach (itemdata _v_ in items)
					_v_.Marshal(os);
				return os;
			}
			/// <summary>
			/// The count is read as a ushort into an int and counted down to zero, so a count of 0
			/// adds nothing and a count of 3 reads three itemdata records in order.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				for (int _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_)
				{
					itemdata _v_ = new itemdata();
					_v_.Unmarshal(os);
					items.Add(_v_);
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
			/// <summary>
			/// Items sit in square brackets, each followed by a comma; two items print as
			/// "(673,[a,b,])", where a and b are the items' own text.
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append("[");
				foreach (itemdata _v_ in items)
					_sb_.Append(_v_).Append(",");
				_sb_.Append("]");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
	/// <summary>
	/// Message with id 671 carrying one string; the string's encoding is left to OctetsStream's
	/// Marshal and Unmarshal_string.
	/// </summary>
	public class share_web_s2c : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		public static readonly ushort MSGID = 671;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"share_web_s2c"+" no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public string url;

			private OctetsStream _os_ = new OctetsStream();
			public Data() 
			{
				msgid = 671;
				url = string.Empty;
			}
			
			public Data(string url)
			{
				msgid = 671;
				this.url = url;
			}
			
			/// <summary>
			/// Layout is msgid then url; Unmarshal reads the same two in that order.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(url);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				url = os.Unmarshal_string();				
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
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(url).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
	/// <summary>
	/// Record with no msgid made of five numbers written in declaration order; moneynum is a
	/// ushort, so it holds 0 to 65535, while itemid and itemnum are uints.
	/// </summary>
	public class shopitems : IMarshal
	{		
		public ushort shopid;
		public uint itemid;
		public uint itemnum;
		public ushort moneytype;
		public ushort moneynum;

		private OctetsStream _os_ = new OctetsStream();
		public shopitems()			
		{
			shopid = 0;
			itemid = 0;
			itemnum = 0;
			moneytype = 0;
			moneynum = 0;
		}
		
		public shopitems(ushort shopid, uint itemid, uint itemnum, ushort moneytype, ushort moneynum)
		{
			this.shopid = shopid;
			this.itemid = itemid;
			this.itemnum = itemnum;
			this.moneytype = moneytype;
			this.moneynum = moneynum;
		}
		
		/// <summary>
		/// The types alternate ushort, uint, uint, ushort, ushort, and Unmarshal must use the
		/// matching reader for each or later fields shift.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(shopid);
			os.Marshal(itemid);
			os.Marshal(itemnum);
			os.Marshal(moneytype);
			os.Marshal(moneynum);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			shopid =	 os.Unmarshal_ushort();	
			itemid =	 os.Unmarshal_uint();	
			itemnum =	 os.Unmarshal_uint();	
			moneytype =	 os.Unmarshal_ushort();	
			moneynum =	 os.Unmarshal_ushort();	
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
		/// For example new shopitems(1, 1001, 2, 3, 50) prints "(1,1001,2,3,50,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(shopid).Append(",");
			_sb_.Append(itemid).Append(",");
			_sb_.Append(itemnum).Append(",");
			_sb_.Append(moneytype).Append(",");
			_sb_.Append(moneynum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
	/// <summary>
	/// Record with no msgid pairing one id with a list of pos values, encoded as the id, then a
	/// ushort count, then each pos.
	/// </summary>
	public class skill_ball : IMarshal
	{		
		public ushort ballid; //被锁定的对象id
		public List<pos> targetballpos;

		private OctetsStream _os_ = new OctetsStream();
		public skill_ball()			
		{
			ballid = 0;
			targetballpos=new List<pos>();
		}
		
		/// <summary>
		/// Keeps the caller's list reference instead of copying it.
		/// </summary>
		public skill_ball(ushort ballid, List<pos> targetballpos)
		{
			this.ballid = ballid;
			this.targetballpos=targetballpos;
		}
		
		/// <summary>
		/// The count is cast to ushort, so at most 65535 positions can be described by it.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(ballid);
			os.Marshal((ushort)targetballpos.Count);
			foreach (pos _v_ in targetballpos)
				_v_.Marshal(os);
			return os;
		}
		/// <summary>
		/// Appends decoded positions to targetballpos; the default constructor's empty list is what
		/// keeps a fresh decode free of earlier entries.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			ballid =	 os.Unmarshal_ushort();	
			for (int _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_)
			{
				pos _v_ = new pos();
				_v_.Unmarshal(os);
				targetballpos.Add(_v_);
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
		/// <summary>
		/// For example ballid 4 with two positions prints "(4,[p1,p2,])", each position in its own
		/// text form.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(ballid).Append(",");
			_sb_.Append("[");
			foreach (pos _v_ in targetballpos)
				_sb_.Append(_v_).Append(",");
			_sb_.Append("]");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
	/// <summary>
	/// Message with id 2347 sending one ushort; unlike the other c2s classes here its Data carries
	/// no auth block and needs no NetworkManager call to construct.
	/// </summary>
	public class skill_main_ball_c2s : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		public static readonly ushort MSGID = 2347;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"skill_main_ball_c2s"+" no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public ushort mainball; //被锁定的对象id

			private OctetsStream _os_ = new OctetsStream();
			public Data() 
			{
				msgid = 2347;
				mainball = 0;
			}
			
			public Data(ushort mainball)
			{
				msgid = 2347;
				this.mainball = mainball;
			}
			
			/// <summary>
			/// Layout is msgid then mainball; for example new Data(7) is written as 2347, 7.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(mainball);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				mainball = os.Unmarshal_ushort();				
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
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(mainball).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
	/// <summary>
	/// Message with id 2348 that adds a ulong playerid ahead of the same mainball value the 2347
	/// message carries.
	/// </summary>
	public class skill_main_ball_s2c : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		public static readonly ushort MSGID = 2348;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"skill_main_ball_s2c"+" no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public ulong playerid; //用玩家id识别
			public ushort mainball; //被锁定的对象id

			private OctetsStream _os_ = new OctetsStream();
			public Data() 
			{
				msgid = 2348;
				playerid = 0;
				mainball = 0;
			}
			
			public Data(ulong playerid, ushort mainball)
			{
				msgid = 2348;
				this.playerid = playerid;
				this.mainball = mainball;
			}
			
			/// <summary>
			/// Order is msgid, playerid, mainball; putting mainball before playerid in only one of
			/// Marshal and Unmarshal would misread both.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(playerid);
				os.Marshal(mainball);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				playerid = os.Unmarshal_ulong();				
				mainball = os.Unmarshal_ushort();				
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
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				// For example playerid 10001 with mainball 7 prints "(2348,10001,7,)".
				_sb_.Append(msgid).Append(",");
				_sb_.Append(playerid).Append(",");
				_sb_.Append(mainball).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
	/// <summary>
	/// Message with id 2345 that carries a player id, a skill id and a target id, with no auth
	/// block.
	/// </summary>
	public class skill_sing_c2s : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		public static readonly ushort MSGID = 2345;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c "+" msgname:"+"skill_sing_c2s"+" no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data rd = (Data)data;
			rd.Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data rd = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			rd.Unmarshal(ummarshalOct);
			return rd;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public ulong playerid; //自已的玩家ID
			public ushort skillid; //技能id
			public ushort skillball;//被锁定对象的ID

			private OctetsStream _os_ = new OctetsStream();
			public Data() 
			{
				msgid = 2345;
				playerid = 0;
				skillid = 0;
				skillball = 0;
			}
			
			public Data(ulong playerid, ushort skillid, ushort skillball)
			{
				msgid = 2345;
				this.playerid = playerid;
				this.skillid = skillid;
				this.skillball = skillball;
			}
			
			/// <summary>
			/// Writes msgid, playerid, skillid, skillball; for example new Data(10001, 3, 7) is
			/// written as 2345, 10001, 3, 7.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(playerid);
				os.Marshal(skillid);
				os.Marshal(skillball);
				return os;
			}
			/// <summary>
			/// Reads the same four values in the same order; msgid comes from the stream rather
			/// than from the 2345 the constructor set.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();				
				playerid = os.Unmarshal_ulong();				
				skillid = os.Unmarshal_ushort();				
				skillball = os.Unmarshal_ushort();				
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
			/// For example playerid 10001, skillid 3 and skillball 7 print "(2345,10001,3,7,)".
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(playerid).Append(",");
				_sb_.Append(skillid).Append(",");
				_sb_.Append(skillball).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}
		}
	}
}
