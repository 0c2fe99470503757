/*
 * Defines message types for a binary network protocol: several plain records (protofriendly,
 * protolucklottery, pull_skinneed, qdata, rankgrade) and protocol classes that each pair a fixed
 * message ID with a nested Data record and a receive event. Every record writes its fields to an
 * OctetsStream in a fixed order and reads them back in that same order. Each list goes out as a
 * UInt16 count followed by its elements. A protocol class turns a Data into bytes through
 * Marshal(object), builds a new Data from bytes through Unmarshal(byte[]), and passes the decoded
 * object to Process, which calls the subscribed listeners or logs an error when there are none.
 * Each Data writes its msgid first, and its constructors set that field to the class's MSGID.
 */
using System;

namespace msg_class{
	/// <summary>
	/// Record of an int rewardid, a short friendlyvalue and a list of itemdata. On the wire the two
	/// scalars come first, then the list count, then each item.
	/// </summary>
	public class protofriendly : IMarshal {

		public int rewardid;
		public short friendlyvalue;
		public System.Collections.Generic.List<msg_class.itemdata> items;
		/// <summary>
		/// Scratch stream owned by this instance and reused by every ToBytes call. Each call clears
		/// and reinitialises it before writing, so bytes from an earlier call do not carry over.
		/// </summary>
		private OctetsStream _os_ = new OctetsStream();

		/// <summary>
		/// The default constructor gives an empty list, which Unmarshal relies on because it
		/// appends to the list instead of creating one.
		/// </summary>
		public protofriendly() {
			rewardid = 0;
			friendlyvalue = 0;
			items = new System.Collections.Generic.List<msg_class.itemdata>();
		}

		/// <summary>
		/// Stores the caller's list reference as is. If it is null, Marshal and ToString throw when
		/// they touch it, and Unmarshal throws as soon as it has an item to add.
		/// </summary>
		public protofriendly(
		    int rewardid, 
		    short friendlyvalue, 
		    System.Collections.Generic.List<msg_class.itemdata> items		)
		{
			this.rewardid = rewardid;
			this.friendlyvalue = friendlyvalue;
			this.items = items;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(rewardid);
			os.Marshal(friendlyvalue);
			// The count is cast to UInt16, so the list must hold at most 65535 items for the
			// prefix to match the items that follow. For example, three items give a prefix of 3
			// followed by three itemdata records.
			os.Marshal((UInt16)items.Count);
			foreach (msg_class.itemdata _v_ in items) {
				os.Marshal(_v_ );
			}
			return os;
		}

		/// <summary>
		/// Reads the fields in exactly the order Marshal wrote them. Items are appended, not
		/// replaced, so decoding into an object whose list already holds entries keeps the old
		/// entries in front of the new ones.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os) {
			this.rewardid = os.Unmarshal_int();
			this.friendlyvalue = os.Unmarshal_short();
			// The count prefix drives the loop: 0 reads no items, and 2 reads two itemdata records
			// in turn, each one consuming its own bytes from os.
			for (int _n_ = (int)(os.Unmarshal_ushort()); _n_ > 0; --_n_) {
				msg_class.itemdata  _v_ = new msg_class.itemdata();
				_v_.Unmarshal(os);
				items.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// Marshals into the reused scratch stream and returns its bytes. The order Clear, Init,
		/// Marshal, GetBytes keeps an earlier call's output out of the result.
		/// </summary>
		public byte[] ToBytes() {
			_os_.Clear();
			_os_.Init();
			Marshal( _os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// Builds debug text with a comma after each value. For example, rewardid 7, friendlyvalue
		/// 3 and two items give (7,3,[a,b,]), where a and b stand for each item's own ToString
		/// output.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(rewardid).Append(",");
			_sb_.Append(friendlyvalue).Append(",");
			_sb_.Append("[");
			foreach (msg_class.itemdata _v_ in items) {
				// Appending the empty string adds nothing, so each entry becomes the item's text
				// followed by a comma.
				_sb_.Append("").Append(_v_).Append(",");
			}
			_sb_.Append("]");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	} // end of class protofriendly
} // end of namespace msg_class
namespace msg_class{
	/// <summary>
	/// Follows the same pattern as protofriendly, with two ushort amounts ahead of the reward list:
	/// needlotteryitem, needgold, a UInt16 count, then each itemdata.
	/// </summary>
	public class protolucklottery : IMarshal {

		public ushort needlotteryitem;
		public ushort needgold;
		public System.Collections.Generic.List<msg_class.itemdata> rewarditems;
		private OctetsStream _os_ = new OctetsStream();

		public protolucklottery() {
			needlotteryitem = 0;
			needgold = 0;
			rewarditems = new System.Collections.Generic.List<msg_class.itemdata>();
		}

		/// <summary>
		/// Keeps the caller's list reference, so later changes to that list show up in what this
		/// object marshals.
		/// </summary>
		public protolucklottery(
		    ushort needlotteryitem, 
		    ushort needgold, 
		    System.Collections.Generic.List<msg_class.itemdata> rewarditems		)
		{
			this.needlotteryitem = needlotteryitem;
			this.needgold = needgold;
			this.rewarditems = rewarditems;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(needlotteryitem);
			os.Marshal(needgold);
			// Keeps rewarditems to 65535 entries or fewer, so the two-byte count matches the
			// number of records written after it.
			os.Marshal((UInt16)rewarditems.Count);
			foreach (msg_class.itemdata _v_ in rewarditems) {
				os.Marshal(_v_ );
			}
			return os;
		}

		/// <summary>
		/// Must mirror Marshal field for field. Swapping the two ushort reads would quietly
		/// exchange needlotteryitem and needgold, because both have the same type.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os) {
			this.needlotteryitem = os.Unmarshal_ushort();
			this.needgold = os.Unmarshal_ushort();
			// Appends one decoded itemdata per count. A count of 0 leaves rewarditems as it was.
			for (int _n_ = (int)(os.Unmarshal_ushort()); _n_ > 0; --_n_) {
				msg_class.itemdata  _v_ = new msg_class.itemdata();
				_v_.Unmarshal(os);
				rewarditems.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// Reuses the per-instance stream the same way the other records do. Each call starts from
		/// a cleared, reinitialised stream.
		/// </summary>
		public byte[] ToBytes() {
			_os_.Clear();
			_os_.Init();
			Marshal( _os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// For example, needlotteryitem 5, needgold 100 and one reward item give (5,100,[x,]),
		/// where x is that item's text.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(needlotteryitem).Append(",");
			_sb_.Append(needgold).Append(",");
			_sb_.Append("[");
			foreach (msg_class.itemdata _v_ in rewarditems) {
				_sb_.Append("").Append(_v_).Append(",");
			}
			_sb_.Append("]");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	} // end of class protolucklottery
} // end of namespace msg_class
namespace msg_class{
	/// <summary>
	/// Fixed-layout record with no list: two ushort IDs followed by two float coordinates, written
	/// and read in that order.
	/// </summary>
	public class pull_skinneed : IMarshal {

		public ushort selfballid;
		public ushort skinneedlingid;
		public float skinneedling_posx;
		public float skinneedling_posy;
		private OctetsStream _os_ = new OctetsStream();

		public pull_skinneed() {
			selfballid = 0;
			skinneedlingid = 0;
			skinneedling_posx = 0;
			skinneedling_posy = 0;
		}

		public pull_skinneed(
		    ushort selfballid, 
		    ushort skinneedlingid, 
		    float skinneedling_posx, 
		    float skinneedling_posy		)
		{
			this.selfballid = selfballid;
			this.skinneedlingid = skinneedlingid;
			this.skinneedling_posx = skinneedling_posx;
			this.skinneedling_posy = skinneedling_posy;
		}

		/// <summary>
		/// The write order here (selfballid, skinneedlingid, posx, posy) is the only thing telling
		/// the reader which value is which. Unmarshal must keep the same order.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(selfballid);
			os.Marshal(skinneedlingid);
			os.Marshal(skinneedling_posx);
			os.Marshal(skinneedling_posy);
			return os;
		}

		/// <summary>
		/// Overwrites all four fields, so decoding twice into the same object leaves nothing from
		/// the first decode, unlike the records that append to a list.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os) {
			this.selfballid = os.Unmarshal_ushort();
			this.skinneedlingid = os.Unmarshal_ushort();
			this.skinneedling_posx = os.Unmarshal_float();
			this.skinneedling_posy = os.Unmarshal_float();
			return os;
		}

		public byte[] ToBytes() {
			_os_.Clear();
			_os_.Init();
			Marshal( _os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// For example, IDs 1 and 2 at position 0.5, 1.5 give (1,2,0.5,1.5,). The float text
		/// follows the current culture's number format.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(selfballid).Append(",");
			_sb_.Append(skinneedlingid).Append(",");
			_sb_.Append(skinneedling_posx).Append(",");
			_sb_.Append(skinneedling_posy).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	} // end of class pull_skinneed
} // end of namespace msg_class
namespace msg_class{
	/// <summary>
	/// Quest record: an int questid, an sbyte state and a list of int parameters sent after a
	/// UInt16 count.
	/// </summary>
	public class qdata : IMarshal {

		public int questid;
		public sbyte state;
		public System.Collections.Generic.List<int> parms;
		private OctetsStream _os_ = new OctetsStream();

		public qdata() {
			questid = 0;
			state = 0;
			parms = new System.Collections.Generic.List<int>();
		}

		/// <summary>
		/// Stores the given parms list itself. A null list breaks Marshal at parms.Count.
		/// </summary>
		public qdata(
		    int questid, 
		    sbyte state, 
		    System.Collections.Generic.List<int> parms		)
		{
			this.questid = questid;
			this.state = state;
			this.parms = parms;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(questid);
			os.Marshal(state);
			// Sends at most 65535 parameters correctly, since the count is narrowed to UInt16
			// before being written.
			os.Marshal((UInt16)parms.Count);
			foreach (int _v_ in parms) {
				os.Marshal(_v_ );
			}
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os) {
			this.questid = os.Unmarshal_int();
			this.state = os.Unmarshal_sbyte();
			// Each parameter is one int read straight from the stream. new int() only sets _v_ to
			// 0 before the read replaces it.
			for (int _n_ = (int)(os.Unmarshal_ushort()); _n_ > 0; --_n_) {
				int  _v_ = new int();
				_v_ = os.Unmarshal_int();
				parms.Add(_v_);
			}
			return os;
		}

		public byte[] ToBytes() {
			_os_.Clear();
			_os_.Init();
			Marshal( _os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// For example, questid 10, state 1 and parameters 4 and 5 give (10,1,[4,5,]).
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(questid).Append(",");
			_sb_.Append(state).Append(",");
			_sb_.Append("[");
			foreach (int _v_ in parms) {
				_sb_.Append(_v_).Append(",");
			}
			_sb_.Append("]");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	} // end of class qdata
} // end of namespace msg_class
namespace msg_class {
	/// <summary>
	/// MessageBase : rank_eatnum_s2c
	///</summary>	
	public class rank_eatnum_s2c : IProtocol {
		
		///<summary>
		/// consturctor
		///</summary>
		public rank_eatnum_s2c () {}
		

		/// <summary>
		/// Message body: msgid, ranktype, ranknum, then a UInt16 count and that many eatnum rows.
		/// The order is the same for writing and reading.
		/// </summary>
		public class Data : IMarshal {

			///<summary>
			///constructor
			///it will initialize all member with default value
			///</summary>
			public Data () {
				// Each Data built here carries 564 as its msgid until Unmarshal replaces it with
				// whatever ID the stream holds.
				msgid = MSGID;
				ranktype = 0;
				ranknum = 0;
				rankdatas = new System.Collections.Generic.List<msg_class.eatnum>();
			}

			///<summary>
			///constructor
			///</summary>
			public Data (
				ushort ranktype, 
				uint ranknum, 
				System.Collections.Generic.List<msg_class.eatnum> rankdatas			) {
				// Sets msgid from MSGID here as well, so callers never supply the ID themselves.
				msgid = MSGID;
				this.ranktype = ranktype;
				this.ranknum = ranknum;
				this.rankdatas = rankdatas;
			}
			
			///<summary>
			///Marshal member to OctetsStream
			///</summary>
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(ranktype);
				os.Marshal(ranknum);
				// The row list must stay at 65535 entries or fewer to fit the UInt16 count that
				// precedes the rows.
				os.Marshal((UInt16)rankdatas.Count);
				foreach (msg_class.eatnum _v_ in rankdatas) {
					os.Marshal(_v_);
				}
				
				return os;
			}

			///<summary>
			///Unmarshal member from OctetsStream
			///</summary>
			public OctetsStream Unmarshal (OctetsStream os) {
				// The msgid is read back from the stream and stored without being compared to
				// MSGID, so whatever ID the bytes carry ends up in the field.
				this.msgid = os.Unmarshal_ushort();
				this.ranktype = os.Unmarshal_ushort();
				this.ranknum = os.Unmarshal_uint();
				// The loop counter is a UInt16 taken straight from the prefix. Counting down to 0
				// ends the loop, so a prefix of 0 reads no rows.
				for (UInt16 _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_) {
					msg_class.eatnum  _v_ = new msg_class.eatnum();
					_v_.Unmarshal(os);
					rankdatas.Add(_v_);
				}
				return os;
			}

			/// <summary>
			/// Scratch stream used only by ToBytes. The outer class's Unmarshal(byte[]) decodes
			/// through its own separate stream.
			/// </summary>
			private OctetsStream _os_ = new OctetsStream();

			public byte[] ToBytes() {
				_os_.Clear();
				_os_.Init();
				Marshal( _os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// For example, ranktype 1, ranknum 100 and two rows give (564,1,100,[r1,r2,]), where
			/// r1 and r2 are each row's text.
			/// </summary>
			public override string ToString() {
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(ranktype).Append(",");
				_sb_.Append(ranknum).Append(",");
				_sb_.Append("[");
				foreach (msg_class.eatnum _v_ in rankdatas) {
					_sb_.Append(_v_).Append(",");
				}
				_sb_.Append("]");
				_sb_.Append(")");
				return _sb_.ToString();
			}

			 ///<summary>
			 ///protocal message ID
			 ///</summary>
			 public ushort msgid;

			 ///<summary>
			 ///: 1 吃体积、2 变胖质量
			 ///</summary>
			 public ushort ranktype;

			 ///<summary>
			 ///: 排名总人数
			 ///</summary>
			 public uint ranknum;

			 ///<summary>
			 ///: 排名数据
			 ///</summary>
			 public System.Collections.Generic.List<msg_class.eatnum> rankdatas;

		};

		/// <summary>
		/// The ID that both Data constructors write into msgid and that GetMsgId returns without
		/// needing an instance.
		/// </summary>
		public static readonly ushort MSGID = 564;

		/// <summary>
		/// Stays null while no listener is subscribed, and becomes null again once every listener
		/// has been removed. Process checks for that case.
		/// </summary>
		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId () {
			return MSGID;
		}

		/// <summary>
		/// Standard multicast event: adding the same delegate twice makes Process call it twice.
		/// </summary>
		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}

		/// <summary>
		/// Each call removes one subscription of the delegate. Removing one that was never added
		/// changes nothing.
		/// </summary>
		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}

		/// <summary>
		/// Passes the decoded object, normally the Data returned by Unmarshal, to every listener.
		/// With no listeners the message is dropped and only an error is logged.
		/// </summary>
		public void Process (object data) {
			if ( onReciveEvent != null ) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+ " msgname:" + "rank_eatnum_s2c" + " no handle ");
			}
		}


		/// <summary>
		/// Creates a new OctetsStream for each call. data must be this class's Data: any other type
		/// fails the cast with InvalidCastException, and null passes the cast but throws at the
		/// Marshal call.
		/// </summary>
		public byte[] Marshal (object data) {
			OctetsStream os = new OctetsStream();
			Data _d_ = (Data)data;
			_d_.Marshal(os);
			return os.GetBytes();
		}


		/// <summary>
		/// Each call returns a new Data whose list starts empty, so rows never accumulate across
		/// messages. The reused ummarshalOct is given the bytes through Replace and then Init, in
		/// that order, before Data.Unmarshal reads from it.
		/// </summary>
		public object Unmarshal (byte[] stream) {
			Data _del_ = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			_del_.Unmarshal(ummarshalOct);
			return _del_;
		}
		/// <summary>
		/// One decoding stream per protocol instance, shared by every Unmarshal call made on that
		/// instance.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();
	}
} // end of namespace msg_class
namespace msg_class {
	/// <summary>
	/// MessageBase : rank_face_beautiful_s2c
	///</summary>	
	public class rank_face_beautiful_s2c : IProtocol {
		
		///<summary>
		/// consturctor
		///</summary>
		public rank_face_beautiful_s2c () {}
		

		/// <summary>
		/// Same body layout as the eat-count ranking, but each row is a face_beautiful record:
		/// msgid, ranktype, ranknum, UInt16 count, then the rows.
		/// </summary>
		public class Data : IMarshal {

			///<summary>
			///constructor
			///it will initialize all member with default value
			///</summary>
			public Data () {
				// Starts with msgid 567 and an empty row list, ready to be filled by Unmarshal.
				msgid = MSGID;
				ranktype = 0;
				ranknum = 0;
				rankdatas = new System.Collections.Generic.List<msg_class.face_beautiful>();
			}

			///<summary>
			///constructor
			///</summary>
			public Data (
				ushort ranktype, 
				uint ranknum, 
				System.Collections.Generic.List<msg_class.face_beautiful> rankdatas			) {
				msgid = MSGID;
				this.ranktype = ranktype;
				this.ranknum = ranknum;
				this.rankdatas = rankdatas;
			}
			
			///<summary>
			///Marshal member to OctetsStream
			///</summary>
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(ranktype);
				os.Marshal(ranknum);
				// The row count is written as UInt16, so only lists of up to 65535 rows keep the
				// prefix in step with the data.
				os.Marshal((UInt16)rankdatas.Count);
				foreach (msg_class.face_beautiful _v_ in rankdatas) {
					os.Marshal(_v_);
				}
				
				return os;
			}

			///<summary>
			///Unmarshal member from OctetsStream
			///</summary>
			public OctetsStream Unmarshal (OctetsStream os) {
				// Mirrors Marshal's order exactly. The type of each row is fixed by this class,
				// not by anything read from the stream.
				this.msgid = os.Unmarshal_ushort();
				this.ranktype = os.Unmarshal_ushort();
				this.ranknum = os.Unmarshal_uint();
				// Appends one face_beautiful per count, each decoding its own fields from os
				// before the next row starts.
				for (UInt16 _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_) {
					msg_class.face_beautiful  _v_ = new msg_class.face_beautiful();
					_v_.Unmarshal(os);
					rankdatas.Add(_v_);
				}
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();

			public byte[] ToBytes() {
				_os_.Clear();
				_os_.Init();
				Marshal( _os_);
				return _os_.GetBytes();
			}

			public override string ToString() {
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(ranktype).Append(",");
				_sb_.Append(ranknum).Append(",");
				_sb_.Append("[");
				foreach (msg_class.face_beautiful _v_ in rankdatas) {
					_sb_.Append(_v_).Append(",");
				}
				_sb_.Append("]");
				_sb_.Append(")");
				return _sb_.ToString();
			}

			 ///<summary>
			 ///protocal message ID
			 ///</summary>
			 public ushort msgid;

			 ///<summary>
			 ///: 6 人脸美丽度
			 ///</summary>
			 public ushort ranktype;

			 ///<summary>
			 ///: 排名总人数
			 ///</summary>
			 public uint ranknum;

			 ///<summary>
			 ///: 排名数据
			 ///</summary>
			 public System.Collections.Generic.List<msg_class.face_beautiful> rankdatas;

		};

		/// <summary>
		/// Returned by GetMsgId and written into every Data this class builds.
		/// </summary>
		public static readonly ushort MSGID = 567;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId () {
			return MSGID;
		}

		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}

		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}

		/// <summary>
		/// Hands decoded data to the listeners, or logs an error naming this message when none are
		/// attached.
		/// </summary>
		public void Process (object data) {
			if ( onReciveEvent != null ) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+ " msgname:" + "rank_face_beautiful_s2c" + " no handle ");
			}
		}


		/// <summary>
		/// Requires a Data of this nested class. The result is a new byte array built from a stream
		/// created just for this call.
		/// </summary>
		public byte[] Marshal (object data) {
			OctetsStream os = new OctetsStream();
			Data _d_ = (Data)data;
			_d_.Marshal(os);
			return os.GetBytes();
		}


		/// <summary>
		/// Builds a new Data and decodes into it from the reused stream after loading it with
		/// Replace and Init.
		/// </summary>
		public object Unmarshal (byte[] stream) {
			Data _del_ = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			_del_.Unmarshal(ummarshalOct);
			return _del_;
		}
		private OctetsStream ummarshalOct = new OctetsStream();
	}
} // end of namespace msg_class
namespace msg_class {
	/// <summary>
	/// MessageBase : rank_grade_s2c
	///</summary>	
	public class rank_grade_s2c : IProtocol {
		
		///<summary>
		/// consturctor
		///</summary>
		public rank_grade_s2c () {}
		

		/// <summary>
		/// Body for the grade ranking: msgid, ranktype, ranknum, then a UInt16 count of rankgrade
		/// rows and the rows themselves.
		/// </summary>
		public class Data : IMarshal {

			///<summary>
			///constructor
			///it will initialize all member with default value
			///</summary>
			public Data () {
				// Starts with msgid 562 and an empty list, so decoding appends rows to a clean
				// list.
				msgid = MSGID;
				ranktype = 0;
				ranknum = 0;
				rankdatas = new System.Collections.Generic.List<msg_class.rankgrade>();
			}

			///<summary>
			///constructor
			///</summary>
			public Data (
				ushort ranktype, 
				uint ranknum, 
				System.Collections.Generic.List<msg_class.rankgrade> rankdatas			) {
				msgid = MSGID;
				this.ranktype = ranktype;
				this.ranknum = ranknum;
				this.rankdatas = rankdatas;
			}
			
			///<summary>
			///Marshal member to OctetsStream
			///</summary>
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(ranktype);
				os.Marshal(ranknum);
				// Lists longer than 65535 rows do not fit the UInt16 prefix.
				os.Marshal((UInt16)rankdatas.Count);
				foreach (msg_class.rankgrade _v_ in rankdatas) {
					os.Marshal(_v_);
				}
				
				return os;
			}

			///<summary>
			///Unmarshal member from OctetsStream
			///</summary>
			public OctetsStream Unmarshal (OctetsStream os) {
				// Reads the fields back in Marshal's order. Each rankgrade row reads its own six
				// fields before the next row begins.
				this.msgid = os.Unmarshal_ushort();
				this.ranktype = os.Unmarshal_ushort();
				this.ranknum = os.Unmarshal_uint();
				for (UInt16 _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_) {
					msg_class.rankgrade  _v_ = new msg_class.rankgrade();
					_v_.Unmarshal(os);
					rankdatas.Add(_v_);
				}
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();

			public byte[] ToBytes() {
				_os_.Clear();
				_os_.Init();
				Marshal( _os_);
				return _os_.GetBytes();
			}

			public override string ToString() {
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(ranktype).Append(",");
				_sb_.Append(ranknum).Append(",");
				_sb_.Append("[");
				foreach (msg_class.rankgrade _v_ in rankdatas) {
					_sb_.Append(_v_).Append(",");
				}
				_sb_.Append("]");
				_sb_.Append(")");
				return _sb_.ToString();
			}

			 ///<summary>
			 ///protocal message ID
			 ///</summary>
			 public ushort msgid;

			 ///<summary>
			 ///: type 0 战力排名
			 ///</summary>
			 public ushort ranktype;

			 ///<summary>
			 ///: 排名总人数
			 ///</summary>
			 public uint ranknum;

			 ///<summary>
			 ///: 排名数据
			 ///</summary>
			 public System.Collections.Generic.List<msg_class.rankgrade> rankdatas;

		};

		/// <summary>
		/// Identifier written first in every marshalled body of this message.
		/// </summary>
		public static readonly ushort MSGID = 562;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId () {
			return MSGID;
		}

		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}

		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}

		/// <summary>
		/// Calls the listeners in subscription order. If there are none, it logs an error and does
		/// nothing else.
		/// </summary>
		public void Process (object data) {
			if ( onReciveEvent != null ) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+ " msgname:" + "rank_grade_s2c" + " no handle ");
			}
		}


		public byte[] Marshal (object data) {
			OctetsStream os = new OctetsStream();
			Data _d_ = (Data)data;
			_d_.Marshal(os);
			return os.GetBytes();
		}


		/// <summary>
		/// Returns a freshly built Data each call, so listeners can keep the object after later
		/// messages arrive.
		/// </summary>
		public object Unmarshal (byte[] stream) {
			Data _del_ = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			_del_.Unmarshal(ummarshalOct);
			return _del_;
		}
		private OctetsStream ummarshalOct = new OctetsStream();
	}
} // end of namespace msg_class
namespace msg_class{
	/// <summary>
	/// One ranking row: rankno, roleid, icon, rolename, grade and star, written in that order, with
	/// the name as a string between icon and grade.
	/// </summary>
	public class rankgrade : IMarshal {

		public ushort rankno;
		public ulong roleid;
		public ushort icon;
		public string rolename;
		public ushort grade;
		public ushort star;
		private OctetsStream _os_ = new OctetsStream();

		public rankgrade() {
			rankno = 0;
			roleid = 0;
			icon = 0;
			// Defaults the name to an empty string, so a new row marshals and prints without a
			// null.
			rolename = System.String.Empty;
			grade = 0;
			star = 0;
		}

		public rankgrade(
		    ushort rankno, 
		    ulong roleid, 
		    ushort icon, 
		    string rolename, 
		    ushort grade, 
		    ushort star		)
		{
			this.rankno = rankno;
			this.roleid = roleid;
			this.icon = icon;
			this.rolename = rolename;
			this.grade = grade;
			this.star = star;
		}

		/// <summary>
		/// The string field sits in the middle, so every field after it depends on the reader
		/// consuming the string completely first.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(rankno);
			os.Marshal(roleid);
			os.Marshal(icon);
			os.Marshal(rolename);
			os.Marshal(grade);
			os.Marshal(star);
			return os;
		}

		/// <summary>
		/// Overwrites all six fields in Marshal's order. Reading grade before rolename would
		/// misread the rest of the row.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os) {
			this.rankno = os.Unmarshal_ushort();
			this.roleid = os.Unmarshal_ulong();
			this.icon = os.Unmarshal_ushort();
			this.rolename = os.Unmarshal_string();
			this.grade = os.Unmarshal_ushort();
			this.star = os.Unmarshal_ushort();
			return os;
		}

		public byte[] ToBytes() {
			_os_.Clear();
			_os_.Init();
			Marshal( _os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// For example, rank 1, role 42, icon 3, name n, grade 5 and star 2 give (1,42,3,n,5,2,).
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(rankno).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(icon).Append(",");
			_sb_.Append(rolename).Append(",");
			_sb_.Append(grade).Append(",");
			_sb_.Append(star).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	} // end of class rankgrade
} // end of namespace msg_class
namespace msg_class {
	/// <summary>
	/// MessageBase : receive_gift_s2c
	///</summary>	
	public class receive_gift_s2c : IProtocol {
		
		///<summary>
		/// consturctor
		///</summary>
		public receive_gift_s2c () {}
		

		/// <summary>
		/// Body with the gift list before the sender name: msgid, a UInt16 gift count, each gift,
		/// then sendname.
		/// </summary>
		public class Data : IMarshal {

			///<summary>
			///constructor
			///it will initialize all member with default value
			///</summary>
			public Data () {
				msgid = MSGID;
				// Empty gift list and empty name by default, so a Data built for decoding has a
				// list ready to append to.
				gifts = new System.Collections.Generic.List<msg_class.gift>();
				sendname = System.String.Empty;
			}

			///<summary>
			///constructor
			///</summary>
			public Data (
				System.Collections.Generic.List<msg_class.gift> gifts, 
				string sendname			) {
				msgid = MSGID;
				this.gifts = gifts;
				this.sendname = sendname;
			}
			
			///<summary>
			///Marshal member to OctetsStream
			///</summary>
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				// The gift count must fit in a UInt16 to match the number of gift records that
				// follow.
				os.Marshal((UInt16)gifts.Count);
				foreach (msg_class.gift _v_ in gifts) {
					os.Marshal(_v_);
				}
				
				// sendname comes after the list, so a reader must consume every gift before it
				// reaches the string.
				os.Marshal(sendname);
				return os;
			}

			///<summary>
			///Unmarshal member from OctetsStream
			///</summary>
			public OctetsStream Unmarshal (OctetsStream os) {
				this.msgid = os.Unmarshal_ushort();
				// Reads exactly as many gifts as the prefix states, then the name, the reverse of
				// nothing: the same order Marshal used.
				for (UInt16 _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_) {
					msg_class.gift  _v_ = new msg_class.gift();
					_v_.Unmarshal(os);
					gifts.Add(_v_);
				}
				this.sendname = os.Unmarshal_string();
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();

			public byte[] ToBytes() {
				_os_.Clear();
				_os_.Init();
				Marshal( _os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// No comma separates the closing bracket from the name. For example, one gift and name
			/// s give (764,[g,]s,).
			/// </summary>
			public override string ToString() {
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append("[");
				foreach (msg_class.gift _v_ in gifts) {
					_sb_.Append(_v_).Append(",");
				}
				_sb_.Append("]");
				_sb_.Append(sendname).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}

			 ///<summary>
			 ///protocal message ID
			 ///</summary>
			 public ushort msgid;

			 public System.Collections.Generic.List<msg_class.gift> gifts;

			 public string sendname;

		};

		/// <summary>
		/// Identifier for this message, written first in every body.
		/// </summary>
		public static readonly ushort MSGID = 764;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId () {
			return MSGID;
		}

		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}

		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}

		public void Process (object data) {
			if ( onReciveEvent != null ) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+ " msgname:" + "receive_gift_s2c" + " no handle ");
			}
		}


		public byte[] Marshal (object data) {
			OctetsStream os = new OctetsStream();
			Data _d_ = (Data)data;
			_d_.Marshal(os);
			return os.GetBytes();
		}


		public object Unmarshal (byte[] stream) {
			Data _del_ = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			_del_.Unmarshal(ummarshalOct);
			return _del_;
		}
		private OctetsStream ummarshalOct = new OctetsStream();
	}
} // end of namespace msg_class
namespace msg_class {
	/// <summary>
	/// MessageBase : reconnet_room_c2s
	///</summary>	
	public class reconnet_room_c2s : IProtocol {
		
		///<summary>
		/// consturctor
		///</summary>
		public reconnet_room_c2s () {}
		

		/// <summary>
		/// Body holding msgid, a ulong playerid and a string reconnetkey, in that order.
		/// </summary>
		public class Data : IMarshal {

			///<summary>
			///constructor
			///it will initialize all member with default value
			///</summary>
			public Data () {
				msgid = MSGID;
				playerid = 0;
				// The default key is an empty string, so a Data built without arguments can still
				// be marshalled.
				reconnetkey = System.String.Empty;
			}

			///<summary>
			///constructor
			///</summary>
			public Data (
				ulong playerid, 
				string reconnetkey			) {
				msgid = MSGID;
				this.playerid = playerid;
				this.reconnetkey = reconnetkey;
			}
			
			///<summary>
			///Marshal member to OctetsStream
			///</summary>
			public OctetsStream Marshal (OctetsStream os) {
				// Writes the ID first, then the player ID, then the key. The receiving side must
				// read them in this same order.
				os.Marshal(msgid);
				os.Marshal(playerid);
				os.Marshal(reconnetkey);
				return os;
			}

			///<summary>
			///Unmarshal member from OctetsStream
			///</summary>
			public OctetsStream Unmarshal (OctetsStream os) {
				// Fills all three fields from the stream, including msgid, which is not checked
				// against MSGID.
				this.msgid = os.Unmarshal_ushort();
				this.playerid = os.Unmarshal_ulong();
				this.reconnetkey = os.Unmarshal_string();
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();

			public byte[] ToBytes() {
				_os_.Clear();
				_os_.Init();
				Marshal( _os_);
				return _os_.GetBytes();
			}

			public override string ToString() {
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(playerid).Append(",");
				_sb_.Append(reconnetkey).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}

			 ///<summary>
			 ///protocal message ID
			 ///</summary>
			 public ushort msgid;

			 ///<summary>
			 ///: 玩家Id
			 ///</summary>
			 public ulong playerid;

			 ///<summary>
			 ///: 重连key
			 ///</summary>
			 public string reconnetkey;

		};

		/// <summary>
		/// Identifier 2343, which both constructors place in msgid.
		/// </summary>
		public static readonly ushort MSGID = 2343;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId () {
			return MSGID;
		}

		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}

		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}

		/// <summary>
		/// Despite the name, this class routes decoded data to listeners the same way the other
		/// classes do, and logs an error when none are subscribed.
		/// </summary>
		public void Process (object data) {
			if ( onReciveEvent != null ) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+ " msgname:" + "reconnet_room_c2s" + " no handle ");
			}
		}


		/// <summary>
		/// Encodes a Data of this class into a new stream. Any other object type fails the cast.
		/// </summary>
		public byte[] Marshal (object data) {
			OctetsStream os = new OctetsStream();
			Data _d_ = (Data)data;
			_d_.Marshal(os);
			return os.GetBytes();
		}


		public object Unmarshal (byte[] stream) {
			Data _del_ = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			_del_.Unmarshal(ummarshalOct);
			return _del_;
		}
		private OctetsStream ummarshalOct = new OctetsStream();
	}
} // end of namespace msg_class
namespace msg_class {
	/// <summary>
	/// MessageBase : recover_life_c2s
	///</summary>	
	public class recover_life_c2s : IProtocol {
		
		///<summary>
		/// consturctor
		///</summary>
		public recover_life_c2s () {}
		

		/// <summary>
		/// Body holding only msgid, so the whole message is the ID 2315 and nothing else.
		/// </summary>
		public class Data : IMarshal {

			///<summary>
			///constructor
			///it will initialize all member with default value
			///</summary>
			public Data () {
				msgid = MSGID;
			}
			
			///<summary>
			///Marshal member to OctetsStream
			///</summary>
			public OctetsStream Marshal (OctetsStream os) {
				// Writes just the ID. There are no other fields to send.
				os.Marshal(msgid);
				return os;
			}

			///<summary>
			///Unmarshal member from OctetsStream
			///</summary>
			public OctetsStream Unmarshal (OctetsStream os) {
				this.msgid = os.Unmarshal_ushort();
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();

			public byte[] ToBytes() {
				_os_.Clear();
				_os_.Init();
				Marshal( _os_);
				return _os_.GetBytes();
			}

			public override string ToString() {
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}

			 ///<summary>
			 ///protocal message ID
			 ///</summary>
			 public ushort msgid;

		};

		/// <summary>
		/// The only value that a body of this message carries.
		/// </summary>
		public static readonly ushort MSGID = 2315;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId () {
			return MSGID;
		}

		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}

		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}

		public void Process (object data) {
			if ( onReciveEvent != null ) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+ " msgname:" + "recover_life_c2s" + " no handle ");
			}
		}


		public byte[] Marshal (object data) {
			OctetsStream os = new OctetsStream();
			Data _d_ = (Data)data;
			_d_.Marshal(os);
			return os.GetBytes();
		}


		public object Unmarshal (byte[] stream) {
			Data _del_ = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			_del_.Unmarshal(ummarshalOct);
			return _del_;
		}
		private OctetsStream ummarshalOct = new OctetsStream();
	}
} // end of namespace msg_class
namespace msg_class {
	/// <summary>
	/// MessageBase : recover_life_s2c
	///</summary>	
	public class recover_life_s2c : IProtocol {
		
		///<summary>
		/// consturctor
		///</summary>
		public recover_life_s2c () {}
		

		/// <summary>
		/// Body layout: msgid, ulong servertime, string gamename, an init_ball record, then ulong
		/// playerid.
		/// </summary>
		public class Data : IMarshal {

			///<summary>
			///constructor
			///it will initialize all member with default value
			///</summary>
			public Data () {
				msgid = MSGID;
				servertime = 0;
				gamename = System.String.Empty;
				// A default init_ball is created here because Unmarshal fills recoverball in place
				// instead of assigning a new one.
				recoverball = new msg_class.init_ball();
				playerid = 0;
			}

			///<summary>
			///constructor
			///</summary>
			public Data (
				ulong servertime, 
				string gamename, 
				msg_class.init_ball recoverball, 
				ulong playerid			) {
				msgid = MSGID;
				this.servertime = servertime;
				this.gamename = gamename;
				// With this constructor, recoverball is whatever the caller passes. A null
				// recoverball makes Marshal fail or Unmarshal throw when it calls Unmarshal on it.
				this.recoverball = recoverball;
				this.playerid = playerid;
			}
			
			///<summary>
			///Marshal member to OctetsStream
			///</summary>
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(servertime);
				os.Marshal(gamename);
				// The nested record is written inline between gamename and playerid, so its own
				// field order becomes part of this message's layout.
				os.Marshal(recoverball);
				os.Marshal(playerid);
				return os;
			}

			///<summary>
			///Unmarshal member from OctetsStream
			///</summary>
			public OctetsStream Unmarshal (OctetsStream os) {
				this.msgid = os.Unmarshal_ushort();
				this.servertime = os.Unmarshal_ulong();
				this.gamename = os.Unmarshal_string();
				// Decodes into the existing recoverball object. This depends on the default
				// constructor having created one.
				this.recoverball.Unmarshal(os);
				this.playerid = os.Unmarshal_ulong();
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();

			public byte[] ToBytes() {
				_os_.Clear();
				_os_.Init();
				Marshal( _os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// For example, server time 1000, game name g, ball b and player 9 give
			/// (2316,1000,g,b,9,), where b is the ball's own text.
			/// </summary>
			public override string ToString() {
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(servertime).Append(",");
				_sb_.Append(gamename).Append(",");
				_sb_.Append(recoverball).Append(",");
				_sb_.Append(playerid).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}

			 ///<summary>
			 ///protocal message ID
			 ///</summary>
			 public ushort msgid;

			 ///<summary>
			 ///: 服务器时间
			 ///</summary>
			 public ulong servertime;

			 ///<summary>
			 ///: 游戏名
			 ///</summary>
			 public string gamename;

			 public msg_class.init_ball recoverball;

			 public ulong playerid;

		};

		/// <summary>
		/// Identifier written first in every body of this message.
		/// </summary>
		public static readonly ushort MSGID = 2316;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId () {
			return MSGID;
		}

		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}

		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}

		public void Process (object data) {
			if ( onReciveEvent != null ) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+ " msgname:" + "recover_life_s2c" + " no handle ");
			}
		}


		public byte[] Marshal (object data) {
			OctetsStream os = new OctetsStream();
			Data _d_ = (Data)data;
			_d_.Marshal(os);
			return os.GetBytes();
		}


		public object Unmarshal (byte[] stream) {
			Data _del_ = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			_del_.Unmarshal(ummarshalOct);
			return _del_;
		}
		private OctetsStream ummarshalOct = new OctetsStream();
	}
} // end of namespace msg_class
namespace msg_class {
	/// <summary>
	/// MessageBase : refresh_shop_c2s
	///</summary>	
	public class refresh_shop_c2s : IProtocol {
		
		///<summary>
		/// consturctor
		///</summary>
		public refresh_shop_c2s () {}
		

		/// <summary>
		/// Body of msgid followed by an http_auth object.
		/// </summary>
		public class Data : IMarshal {

			///<summary>
			///constructor
			///it will initialize all member with default value
			///</summary>
			public Data () {
				msgid = MSGID;
				// The auth value is fetched from LuaFramework.NetworkManager for this message ID
				// at construction. So building a Data, including the one Unmarshal(byte[])
				// creates, calls into the network manager.
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			}
			
			///<summary>
			///Marshal member to OctetsStream
			///</summary>
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				// The auth object is marshalled right after the ID, so its own layout follows the
				// two-byte message ID on the wire.
				os.Marshal(auth);
				return os;
			}

			///<summary>
			///Unmarshal member from OctetsStream
			///</summary>
			public OctetsStream Unmarshal (OctetsStream os) {
				this.msgid = os.Unmarshal_ushort();
				// Fills the existing auth object in place. Decoding therefore depends on the
				// constructor having set auth to a non-null object.
				this.auth.Unmarshal(os);
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();

			public byte[] ToBytes() {
				_os_.Clear();
				_os_.Init();
				Marshal( _os_);
				return _os_.GetBytes();
			}

			public override string ToString() {
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append("(");
				_sb_.Append(msgid).Append(",");
				_sb_.Append(auth).Append(",");
				_sb_.Append(")");
				return _sb_.ToString();
			}

			 ///<summary>
			 ///protocal message ID
			 ///</summary>
			 public ushort msgid;

			 public msg_class.http_auth auth;

		};

		/// <summary>
		/// Identifier passed to GetHttpAuth by the Data constructor and written as the first field.
		/// </summary>
		public static readonly ushort MSGID = 1022;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId () {
			return MSGID;
		}

		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}

		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}

		public void Process (object data) {
			if ( onReciveEvent != null ) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c "+ " msgname:" + "refresh_shop_c2s" + " no handle ");
			}
		}


		public byte[] Marshal (object data) {
			OctetsStream os = new OctetsStream();
			Data _d_ = (Data)data;
			_d_.Marshal(os);
			return os.GetBytes();
		}


		/// <summary>
		/// The new Data fetches its auth through its constructor before the stream is loaded, and
		/// the decoded auth fields then overwrite that object in place.
		/// </summary>
		public object Unmarshal (byte[] stream) {
			Data _del_ = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			_del_.Unmarshal(ummarshalOct);
			return _del_;
		}
		private OctetsStream ummarshalOct = new OctetsStream();
	}
} // end of namespace msg_class
