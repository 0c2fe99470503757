/*
 * Defines binary message types for a client/server protocol; each *_c2s and *_s2c class pairs a
 * fixed message id with a nested Data payload, while room_player and server are standalone records
 * built the same way. Sending goes Data → Marshal(object) or Data.ToBytes → bytes, writing msgid
 * first and then every field in declared order; receiving goes bytes → Unmarshal(byte[]) → a fresh
 * Data → Process, which hands the object to whatever delegates were added with AddReciveListener.
 * Lists travel as a 16-bit count followed by that many elements, and every Unmarshal must read
 * fields in exactly the order its Marshal writes them, or the stream falls out of step. Payloads
 * that carry an auth field fetch it from LuaFramework.NetworkManager when constructed, so that
 * manager must be reachable before such a Data is created, including for decoding.
 */
namespace msg_class
{
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protocol wrapper for message 2311, whose payload is a list of ball_posinfo entries; one instance
/// acts as both codec and event hub for that id.
/// </summary>
public class role_stop_move_s2c : IProtocol {
      
      /// <summary>
      /// Shared read buffer for every call to Unmarshal(byte[]) on this instance; its contents are
      /// swapped out per call, so two decodes running at the same time on one instance would read
      /// from the same stream.
      /// </summary>
      private OctetsStream ummarshalOct = new OctetsStream();
      
      public role_stop_move_s2c() {
      }
      
      /// <summary>
      /// Same number the Data constructors write into msgid, so an encoded payload begins with this
      /// id; GetMsgId exposes it without needing an instance.
      /// </summary>
      public static readonly ushort MSGID = 2311;
      
      /// <summary>
      /// Multicast event: AddReciveListener and RemoveReciveListener combine and remove delegates
      /// with the usual delegate rules, so adding the same handler twice makes it run twice and
      /// removing it once leaves one copy.
      /// </summary>
      private event ProtocolDelegate onReciveEvent;
      
      public static ushort GetMsgId() {
            return MSGID;
      }
      
      public void AddReciveListener(ProtocolDelegate p) {
            this.onReciveEvent += p;
      }
      
      public void RemoveReciveListener(ProtocolDelegate p) {
            this.onReciveEvent -= p;
      }
      
      /// <summary>
      /// Dispatches an already decoded object to every subscribed handler in subscription order;
      /// with no handlers the message is dropped and only an error is logged, and no exception is
      /// thrown.
      /// </summary>
      public void Process(object data) {
            if ((this.onReciveEvent != null)) {
                  this.onReciveEvent(data);
            }
            else {
                  UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:role_stop_move_s2c no handle ");
            }
      }
      
      /// <summary>
      /// Encodes into a new OctetsStream on each call, so it keeps no state between calls; data
      /// must be this class's Data, since the cast throws InvalidCastException for any other type
      /// and a null argument fails on the call to Marshal.
      /// </summary>
      public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
      }
      
      /// <summary>
      /// Builds a fresh Data for each call, so lists start empty and hold only what this byte array
      /// carries; the returned object is the caller's to keep.
      /// </summary>
      public object Unmarshal(byte[] stream) {
            Data msgData = new Data();
            // Replace loads the new bytes and Init follows it so that reading starts over on this
            // input rather than continuing from the previous call's position.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            msgData.Unmarshal(this.ummarshalOct);
            return msgData;
      }
      
      /// <summary>
      /// Payload of message 2311: the id followed by the list of stopped balls.
      /// </summary>
      public class Data : IMarshal {
            
            /// <summary>
            /// Set to 2311 by both constructors; Unmarshal overwrites it with whatever the stream
            /// holds, and nothing here compares the read value with MSGID.
            /// </summary>
            public ushort msgid;
            
            public System.Collections.Generic.List<ball_posinfo> ballsstop;
            
            /// <summary>
            /// Scratch stream used only by ToBytes; it is cleared at the start of each ToBytes
            /// call.
            /// </summary>
            private OctetsStream _os_ = new OctetsStream();
            
            public Data() {
                  this.msgid = 2311;
                  this.ballsstop = new System.Collections.Generic.List<ball_posinfo>();
            }
            
            /// <summary>
            /// Keeps the caller's list by reference, so changes the caller makes to it after
            /// construction still show up in later encodings.
            /// </summary>
            public Data(System.Collections.Generic.List<ball_posinfo> ballsstop) {
                  this.msgid = 2311;
                  this.ballsstop = ballsstop;
            }
            
            /// <summary>
            /// Write order is msgid, then the element count, then each element; Unmarshal reads
            /// back in this same order, so adding a field means adding it at the matching spot in
            /// both methods.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os) {
                  os.Marshal(msgid);
                  // The count goes out as 16 bits, so a list must stay within 65535 entries for
                  // the reader, which loops on this number, to land on the right bytes.
                  os.Marshal(((ushort)(this.ballsstop.Count)));
                  foreach (var elem_0 in this.ballsstop) {
                        os.Marshal(elem_0);
                  }
                  return os;
            }
            
            /// <summary>
            /// Appends to ballsstop rather than replacing it, so decoding twice into the same Data
            /// doubles the list; Unmarshal(byte[]) avoids this by always starting from a new Data.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os) {
                  this.msgid = os.Unmarshal_ushort();
                  {
                        // A count of 0 skips the loop and leaves the list as it was; a count of 3
                        // runs the body for 3, 2 and 1, so it decodes three ball_posinfo values in
                        // stream order.
                        int count = os.Unmarshal_ushort();
                        for (; (count > 0); count = (count - 1)) {
                              ball_posinfo v;
                              v = new ball_posinfo();
                              v.Unmarshal(os);
                              this.ballsstop.Add(v);
                        }
                  }
                  return os;
            }
            
            /// <summary>
            /// Clear and then Init reset the reused _os_ so bytes from a previous call do not
            /// precede this encoding; the result is the same byte sequence that Marshal(object)
            /// produces.
            /// </summary>
            public byte[] ToBytes() {
                  this._os_.Clear();
                  this._os_.Init();
                  Marshal(this._os_);
                  return this._os_.GetBytes();
            }
            
            /// <summary>
            /// Debug text in the form (id,[items,],): every element is followed by a comma, so an
            /// empty list yields "(2311,[])" and two items give "(2311,[a,b,])".
            /// </summary>
            public override string ToString() {
                  System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                  strBuilder.Append("(");
                  strBuilder.Append(this.msgid).Append(",");
                  strBuilder.Append("[");
                  foreach (var elem_1 in this.ballsstop) {
                        strBuilder.Append(elem_1).Append(",");
                  }
                  strBuilder.Append("]");
                  strBuilder.Append(")");
                  return strBuilder.ToString();
            }
      }
}
}
namespace msg_class
{
using System;
using System.Collections.Generic;

/// <summary>
/// Record of a player in a room: an id, ball data, names, cosmetic ids, state, attribute and buff
/// lists, and team ids, encoded with the same field-order rules as the message payloads.
/// </summary>
public class room_player : IMarshal {
      
      public ulong playerid;
      
      /// <summary>
      /// One of four list fields; each goes on the wire as a 16-bit count and then its elements, in
      /// the position shown in Marshal.
      /// </summary>
      public System.Collections.Generic.List<init_ball> ballmovedata;
      
      public string gamename;
      
      public System.Collections.Generic.List<int> skinids;
      
      public ushort clothesid;
      
      public ushort factionid;
      
      public ushort ballcolor;
      
      public ushort skillmainball;
      
      /// <summary>
      /// Single byte on the wire, unlike the 16-bit and 64-bit integer fields around it.
      /// </summary>
      public byte onlinestate;
      
      public System.Collections.Generic.List<kv> attrs;
      
      public System.Collections.Generic.List<buff> buffs;
      
      public ulong teamid;
      
      public ushort charmrankno;
      
      public string zhanduiname;
      
      public ushort zhanduiicon;
      
      public ulong zhanduiid;
      
      /// <summary>
      /// Scratch stream owned by this record and used only by ToBytes.
      /// </summary>
      private OctetsStream _os_ = new OctetsStream();
      
      /// <summary>
      /// Every list starts empty and both strings start as string.Empty, so a default record can be
      /// marshalled at once and Unmarshal has lists to append to.
      /// </summary>
      public room_player() {
            this.playerid = 0;
            this.ballmovedata = new System.Collections.Generic.List<init_ball>();
            this.gamename = string.Empty;
            this.skinids = new System.Collections.Generic.List<int>();
            this.clothesid = 0;
            this.factionid = 0;
            this.ballcolor = 0;
            this.skillmainball = 0;
            this.onlinestate = 0;
            this.attrs = new System.Collections.Generic.List<kv>();
            this.buffs = new System.Collections.Generic.List<buff>();
            this.teamid = 0;
            this.charmrankno = 0;
            this.zhanduiname = string.Empty;
            this.zhanduiicon = 0;
            this.zhanduiid = 0;
      }
      
      /// <summary>
      /// Stores all four lists and both strings by reference, without copying; later changes to the
      /// caller's lists appear in the next encoding.
      /// </summary>
      public room_player(ulong playerid, System.Collections.Generic.List<init_ball> ballmovedata, string gamename, System.Collections.Generic.List<int> skinids, ushort clothesid, ushort factionid, ushort ballcolor, ushort skillmainball, byte onlinestate, System.Collections.Generic.List<kv> attrs, System.Collections.Generic.List<buff> buffs, ulong teamid, ushort charmrankno, string zhanduiname, ushort zhanduiicon, ulong zhanduiid) {
            this.playerid = playerid;
            this.ballmovedata = ballmovedata;
            this.gamename = gamename;
            this.skinids = skinids;
            this.clothesid = clothesid;
            this.factionid = factionid;
            this.ballcolor = ballcolor;
            this.skillmainball = skillmainball;
            this.onlinestate = onlinestate;
            this.attrs = attrs;
            this.buffs = buffs;
            this.teamid = teamid;
            this.charmrankno = charmrankno;
            this.zhanduiname = zhanduiname;
            this.zhanduiicon = zhanduiicon;
            this.zhanduiid = zhanduiid;
      }
      
      /// <summary>
      /// Writes sixteen fields in a fixed order: playerid, ballmovedata, gamename, skinids, four
      /// 16-bit ids, onlinestate, attrs, buffs, teamid, charmrankno, zhanduiname, zhanduiicon,
      /// zhanduiid; Unmarshal must follow exactly the same sequence.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
            os.Marshal(playerid);
            // Each list count is cast to 16 bits before writing, so each list must stay within
            // 65535 entries for the decoder to read the matching number of elements.
            os.Marshal(((ushort)(this.ballmovedata.Count)));
            foreach (var elem_2 in this.ballmovedata) {
                  os.Marshal(elem_2);
            }
            os.Marshal(gamename);
            os.Marshal(((ushort)(this.skinids.Count)));
            // skinids elements are plain ints, written with the int overload rather than as nested
            // records.
            foreach (var elem_3 in this.skinids) {
                  os.Marshal(elem_3);
            }
            os.Marshal(clothesid);
            os.Marshal(factionid);
            os.Marshal(ballcolor);
            os.Marshal(skillmainball);
            // onlinestate is written with the byte overload; Unmarshal reads it back with
            // Unmarshal_byte, and both sides must keep that width.
            os.Marshal(onlinestate);
            os.Marshal(((ushort)(this.attrs.Count)));
            foreach (var elem_4 in this.attrs) {
                  os.Marshal(elem_4);
            }
            os.Marshal(((ushort)(this.buffs.Count)));
            foreach (var elem_5 in this.buffs) {
                  os.Marshal(elem_5);
            }
            os.Marshal(teamid);
            os.Marshal(charmrankno);
            os.Marshal(zhanduiname);
            os.Marshal(zhanduiicon);
            os.Marshal(zhanduiid);
            return os;
      }
      
      /// <summary>
      /// Reads fields in the order Marshal wrote them; lists are appended to, so calling this on a
      /// record that already holds elements adds the decoded ones after them.
      /// </summary>
      public OctetsStream Unmarshal(OctetsStream os) {
            this.playerid = os.Unmarshal_ulong();
            {
                  // Each list block declares its own count in a separate scope so the four loops
                  // can reuse the same names; a count of 0 reads no elements and moves straight to
                  // the next field.
                  int count = os.Unmarshal_ushort();
                  for (; (count > 0); count = (count - 1)) {
                        init_ball v;
                        v = new init_ball();
                        v.Unmarshal(os);
                        this.ballmovedata.Add(v);
                  }
            }
            this.gamename = os.Unmarshal_string();
            {
                  int count = os.Unmarshal_ushort();
                  for (; (count > 0); count = (count - 1)) {
                        int v;
                        // skinids entries are read as bare ints, matching the int overload used
                        // when writing.
                        v = os.Unmarshal_int();
                        this.skinids.Add(v);
                  }
            }
            this.clothesid = os.Unmarshal_ushort();
            this.factionid = os.Unmarshal_ushort();
            this.ballcolor = os.Unmarshal_ushort();
            this.skillmainball = os.Unmarshal_ushort();
            // Read with the byte reader to match the single byte written for onlinestate; reading
            // a wider type here would shift every field after it.
            this.onlinestate = os.Unmarshal_byte();
            {
                  int count = os.Unmarshal_ushort();
                  for (; (count > 0); count = (count - 1)) {
                        kv v;
                        v = new kv();
                        v.Unmarshal(os);
                        this.attrs.Add(v);
                  }
            }
            {
                  // buffs is decoded after attrs because Marshal writes attrs first; swapping
                  // these two blocks would decode each list from the other's bytes.
                  int count = os.Unmarshal_ushort();
                  for (; (count > 0); count = (count - 1)) {
                        buff v;
                        v = new buff();
                        v.Unmarshal(os);
                        this.buffs.Add(v);
                  }
            }
            // The fixed-width trailing fields follow the last list, so they can only be reached
            // once every list element before them has been consumed.
            this.teamid = os.Unmarshal_ulong();
            this.charmrankno = os.Unmarshal_ushort();
            this.zhanduiname = os.Unmarshal_string();
            this.zhanduiicon = os.Unmarshal_ushort();
            this.zhanduiid = os.Unmarshal_ulong();
            return os;
      }
      
      /// <summary>
      /// Resets the shared _os_ with Clear then Init before encoding, so each call yields only this
      /// record's current bytes.
      /// </summary>
      public byte[] ToBytes() {
            this._os_.Clear();
            this._os_.Init();
            Marshal(this._os_);
            return this._os_.GetBytes();
      }
      
      /// <summary>
      /// Debug text: scalars end with a comma, while a list's closing bracket has none, so with no
      /// balls and gamename "p" the start reads "(1,[]p,[]...".
      /// </summary>
      public override string ToString() {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            strBuilder.Append("(");
            strBuilder.Append(this.playerid).Append(",");
            strBuilder.Append("[");
            foreach (var elem_6 in this.ballmovedata) {
                  strBuilder.Append(elem_6).Append(",");
            }
            strBuilder.Append("]");
            strBuilder.Append(this.gamename).Append(",");
            strBuilder.Append("[");
            foreach (var elem_7 in this.skinids) {
                  strBuilder.Append(elem_7).Append(",");
            }
            strBuilder.Append("]");
            strBuilder.Append(this.clothesid).Append(",");
            strBuilder.Append(this.factionid).Append(",");
            strBuilder.Append(this.ballcolor).Append(",");
            strBuilder.Append(this.skillmainball).Append(",");
            strBuilder.Append(this.onlinestate).Append(",");
            strBuilder.Append("[");
            foreach (var elem_8 in this.attrs) {
                  strBuilder.Append(elem_8).Append(",");
            }
            strBuilder.Append("]");
            strBuilder.Append("[");
            foreach (var elem_9 in this.buffs) {
                  strBuilder.Append(elem_9).Append(",");
            }
            strBuilder.Append("]");
            strBuilder.Append(this.teamid).Append(",");
            strBuilder.Append(this.charmrankno).Append(",");
            strBuilder.Append(this.zhanduiname).Append(",");
            strBuilder.Append(this.zhanduiicon).Append(",");
            strBuilder.Append(this.zhanduiid).Append(",");
            strBuilder.Append(")");
            return strBuilder.ToString();
      }
}
}
namespace msg_class
{
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protocol wrapper for message 1024, whose payload carries an auth value and a shop id.
/// </summary>
public class secret_shop_buy_c2s : IProtocol {
      
      /// <summary>
      /// Reused decode buffer, reloaded on each call to Unmarshal(byte[]).
      /// </summary>
      private OctetsStream ummarshalOct = new OctetsStream();
      
      public secret_shop_buy_c2s() {
      }
      
      /// <summary>
      /// Matches the 1024 that the Data constructors place in msgid and pass to GetHttpAuth.
      /// </summary>
      public static readonly ushort MSGID = 1024;
      
      private event ProtocolDelegate onReciveEvent;
      
      public static ushort GetMsgId() {
            return MSGID;
      }
      
      public void AddReciveListener(ProtocolDelegate p) {
            this.onReciveEvent += p;
      }
      
      public void RemoveReciveListener(ProtocolDelegate p) {
            this.onReciveEvent -= p;
      }
      
      /// <summary>
      /// Hands decoded data to all subscribers; when none are registered it only logs an error.
      /// </summary>
      public void Process(object data) {
            if ((this.onReciveEvent != null)) {
                  this.onReciveEvent(data);
            }
            else {
                  UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:secret_shop_buy_c2s no handle ");
            }
      }
      
      /// <summary>
      /// Casts to Data and encodes into a new stream per call; any other type makes the cast throw.
      /// </summary>
      public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
      }
      
      /// <summary>
      /// Creating the Data here runs its constructor, which calls NetworkManager for an auth value
      /// before decoding reads into that value.
      /// </summary>
      public object Unmarshal(byte[] stream) {
            Data msgData = new Data();
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            msgData.Unmarshal(this.ummarshalOct);
            return msgData;
      }
      
      /// <summary>
      /// Payload of message 1024: the id, an auth block, and the shop id.
      /// </summary>
      public class Data : IMarshal {
            
            public ushort msgid;
            
            /// <summary>
            /// Obtained from NetworkManager.GetHttpAuth with this message's id at construction;
            /// Marshal writes it between msgid and shopid.
            /// </summary>
            public http_auth auth;
            
            public ushort shopid;
            
            private OctetsStream _os_ = new OctetsStream();
            
            /// <summary>
            /// Both constructors fetch auth, so constructing a Data for any use, including
            /// decoding, needs the NetworkManager instance.
            /// </summary>
            public Data() {
                  this.msgid = 1024;
                  this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
                  this.shopid = 0;
            }
            
            public Data(ushort shopid) {
                  this.msgid = 1024;
                  this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
                  this.shopid = shopid;
            }
            
            /// <summary>
            /// Wire order is msgid, auth, shopid; Unmarshal reads them in the same order.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os) {
                  os.Marshal(msgid);
                  os.Marshal(auth);
                  os.Marshal(this.shopid);
                  return os;
            }
            
            /// <summary>
            /// Decodes auth by calling Unmarshal on the object set in the constructor rather than
            /// making a new one, so a null auth at that point would fail here.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os) {
                  this.msgid = os.Unmarshal_ushort();
                  this.auth.Unmarshal(os);
                  this.shopid = os.Unmarshal_ushort();
                  return os;
            }
            
            /// <summary>
            /// Clear then Init reset the reused _os_ before each encoding.
            /// </summary>
            public byte[] ToBytes() {
                  this._os_.Clear();
                  this._os_.Init();
                  Marshal(this._os_);
                  return this._os_.GetBytes();
            }
            
            /// <summary>
            /// Debug text such as "(1024,&lt;auth&gt;,5,)", with a comma after each field,
            /// including the last.
            /// </summary>
            public override string ToString() {
                  System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                  strBuilder.Append("(");
                  strBuilder.Append(this.msgid).Append(",");
                  strBuilder.Append(this.auth).Append(",");
                  strBuilder.Append(this.shopid).Append(",");
                  strBuilder.Append(")");
                  return strBuilder.ToString();
            }
      }
}
}
namespace msg_class
{
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protocol wrapper for message 1025, whose payload is a result code and the shop id it refers to.
/// </summary>
public class secret_shop_buy_s2c : IProtocol {
      
      /// <summary>
      /// Reused decode buffer for Unmarshal(byte[]).
      /// </summary>
      private OctetsStream ummarshalOct = new OctetsStream();
      
      public secret_shop_buy_s2c() {
      }
      
      /// <summary>
      /// Matches the 1025 written into msgid by both Data constructors.
      /// </summary>
      public static readonly ushort MSGID = 1025;
      
      private event ProtocolDelegate onReciveEvent;
      
      public static ushort GetMsgId() {
            return MSGID;
      }
      
      public void AddReciveListener(ProtocolDelegate p) {
            this.onReciveEvent += p;
      }
      
      public void RemoveReciveListener(ProtocolDelegate p) {
            this.onReciveEvent -= p;
      }
      
      /// <summary>
      /// Delivers decoded data to every subscriber, or logs an error when none are registered.
      /// </summary>
      public void Process(object data) {
            if ((this.onReciveEvent != null)) {
                  this.onReciveEvent(data);
            }
            else {
                  UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:secret_shop_buy_s2c no handle ");
            }
      }
      
      /// <summary>
      /// Encodes the given Data into a new stream; the argument must be this class's Data.
      /// </summary>
      public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
      }
      
      /// <summary>
      /// Decodes into a new Data, so nothing from an earlier message carries over.
      /// </summary>
      public object Unmarshal(byte[] stream) {
            Data msgData = new Data();
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            msgData.Unmarshal(this.ummarshalOct);
            return msgData;
      }
      
      /// <summary>
      /// Payload of message 1025: msgid, result, shopid, each written as a 16-bit value.
      /// </summary>
      public class Data : IMarshal {
            
            public ushort msgid;
            
            /// <summary>
            /// Starts at 0 in the default constructor; its codes are not interpreted anywhere in
            /// this class.
            /// </summary>
            public ushort result;
            
            public ushort shopid;
            
            private OctetsStream _os_ = new OctetsStream();
            
            public Data() {
                  this.msgid = 1025;
                  this.result = 0;
                  this.shopid = 0;
            }
            
            public Data(ushort result, ushort shopid) {
                  this.msgid = 1025;
                  this.result = result;
                  this.shopid = shopid;
            }
            
            /// <summary>
            /// Three 16-bit writes in a fixed order; Unmarshal reads them back in the same order.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os) {
                  os.Marshal(msgid);
                  os.Marshal(this.result);
                  os.Marshal(this.shopid);
                  return os;
            }
            
            /// <summary>
            /// Reads msgid, result, shopid in order; the read msgid is stored without being checked
            /// against MSGID.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os) {
                  this.msgid = os.Unmarshal_ushort();
                  this.result = os.Unmarshal_ushort();
                  this.shopid = os.Unmarshal_ushort();
                  return os;
            }
            
            /// <summary>
            /// Resets the reused _os_ and encodes the current field values.
            /// </summary>
            public byte[] ToBytes() {
                  this._os_.Clear();
                  this._os_.Init();
                  Marshal(this._os_);
                  return this._os_.GetBytes();
            }
            
            /// <summary>
            /// For result 0 and shopid 5 this yields "(1025,0,5,)".
            /// </summary>
            public override string ToString() {
                  System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                  strBuilder.Append("(");
                  strBuilder.Append(this.msgid).Append(",");
                  strBuilder.Append(this.result).Append(",");
                  strBuilder.Append(this.shopid).Append(",");
                  strBuilder.Append(")");
                  return strBuilder.ToString();
            }
      }
}
}
namespace msg_class
{
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protocol wrapper for message 1020, whose payload holds only the id and an auth block.
/// </summary>
public class secret_shop_c2s : IProtocol {
      
      /// <summary>
      /// Reused decode buffer for Unmarshal(byte[]).
      /// </summary>
      private OctetsStream ummarshalOct = new OctetsStream();
      
      public secret_shop_c2s() {
      }
      
      /// <summary>
      /// Matches the 1020 the Data constructor writes into msgid and passes to GetHttpAuth.
      /// </summary>
      public static readonly ushort MSGID = 1020;
      
      private event ProtocolDelegate onReciveEvent;
      
      public static ushort GetMsgId() {
            return MSGID;
      }
      
      public void AddReciveListener(ProtocolDelegate p) {
            this.onReciveEvent += p;
      }
      
      public void RemoveReciveListener(ProtocolDelegate p) {
            this.onReciveEvent -= p;
      }
      
      /// <summary>
      /// Passes decoded data to subscribers; with none, it logs an error and drops the data.
      /// </summary>
      public void Process(object data) {
            if ((this.onReciveEvent != null)) {
                  this.onReciveEvent(data);
            }
            else {
                  UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:secret_shop_c2s no handle ");
            }
      }
      
      /// <summary>
      /// Encodes into a fresh stream per call; requires this class's Data.
      /// </summary>
      public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
      }
      
      /// <summary>
      /// The new Data's constructor fetches auth from NetworkManager before decoding fills it in.
      /// </summary>
      public object Unmarshal(byte[] stream) {
            Data msgData = new Data();
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            msgData.Unmarshal(this.ummarshalOct);
            return msgData;
      }
      
      /// <summary>
      /// Payload of message 1020: only msgid and auth, and there is no constructor that takes
      /// arguments.
      /// </summary>
      public class Data : IMarshal {
            
            public ushort msgid;
            
            public http_auth auth;
            
            private OctetsStream _os_ = new OctetsStream();
            
            /// <summary>
            /// Fetches auth for id 1020 from NetworkManager, so even a Data made only for decoding
            /// depends on that manager.
            /// </summary>
            public Data() {
                  this.msgid = 1020;
                  this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
            }
            
            /// <summary>
            /// Writes msgid and then auth; Unmarshal reads them in that order.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os) {
                  os.Marshal(msgid);
                  os.Marshal(auth);
                  return os;
            }
            
            /// <summary>
            /// Decodes into the existing auth object instead of creating one.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os) {
                  this.msgid = os.Unmarshal_ushort();
                  this.auth.Unmarshal(os);
                  return os;
            }
            
            /// <summary>
            /// Resets _os_ before encoding so only this payload's bytes are returned.
            /// </summary>
            public byte[] ToBytes() {
                  this._os_.Clear();
                  this._os_.Init();
                  Marshal(this._os_);
                  return this._os_.GetBytes();
            }
            
            /// <summary>
            /// Produces "(1020,&lt;auth&gt;,)", with the auth value's own ToString in the middle.
            /// </summary>
            public override string ToString() {
                  System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                  strBuilder.Append("(");
                  strBuilder.Append(this.msgid).Append(",");
                  strBuilder.Append(this.auth).Append(",");
                  strBuilder.Append(")");
                  return strBuilder.ToString();
            }
      }
}
}
namespace msg_class
{
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protocol wrapper for message 1021, whose payload lists shop items, two 16-bit values, and a list
/// of shop ids.
/// </summary>
public class secret_shop_s2c : IProtocol {
      
      /// <summary>
      /// Reused decode buffer for Unmarshal(byte[]).
      /// </summary>
      private OctetsStream ummarshalOct = new OctetsStream();
      
      public secret_shop_s2c() {
      }
      
      /// <summary>
      /// Matches the 1021 both Data constructors assign to msgid.
      /// </summary>
      public static readonly ushort MSGID = 1021;
      
      private event ProtocolDelegate onReciveEvent;
      
      public static ushort GetMsgId() {
            return MSGID;
      }
      
      public void AddReciveListener(ProtocolDelegate p) {
            this.onReciveEvent += p;
      }
      
      public void RemoveReciveListener(ProtocolDelegate p) {
            this.onReciveEvent -= p;
      }
      
      /// <summary>
      /// Forwards decoded data to every subscriber, or logs an error when none exist.
      /// </summary>
      public void Process(object data) {
            if ((this.onReciveEvent != null)) {
                  this.onReciveEvent(data);
            }
            else {
                  UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:secret_shop_s2c no handle ");
            }
      }
      
      /// <summary>
      /// Encodes the supplied Data into a new stream; other types make the cast throw.
      /// </summary>
      public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
      }
      
      /// <summary>
      /// A fresh Data means both lists start empty before decoding appends to them.
      /// </summary>
      public object Unmarshal(byte[] stream) {
            Data msgData = new Data();
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            msgData.Unmarshal(this.ummarshalOct);
            return msgData;
      }
      
      /// <summary>
      /// Payload of message 1021: msgid, items, refreshtime, refreshgold, buyshopids.
      /// </summary>
      public class Data : IMarshal {
            
            public ushort msgid;
            
            public System.Collections.Generic.List<shopitems> items;
            
            public ushort refreshtime;
            
            public ushort refreshgold;
            
            /// <summary>
            /// Elements are 16-bit values, read and written directly rather than as nested records.
            /// </summary>
            public System.Collections.Generic.List<ushort> buyshopids;
            
            private OctetsStream _os_ = new OctetsStream();
            
            public Data() {
                  this.msgid = 1021;
                  this.items = new System.Collections.Generic.List<shopitems>();
                  this.refreshtime = 0;
                  this.refreshgold = 0;
                  this.buyshopids = new System.Collections.Generic.List<ushort>();
            }
            
            /// <summary>
            /// Keeps both list arguments by reference, so later changes to them affect later
            /// encodings.
            /// </summary>
            public Data(System.Collections.Generic.List<shopitems> items, ushort refreshtime, ushort refreshgold, System.Collections.Generic.List<ushort> buyshopids) {
                  this.msgid = 1021;
                  this.items = items;
                  this.refreshtime = refreshtime;
                  this.refreshgold = refreshgold;
                  this.buyshopids = buyshopids;
            }
            
            /// <summary>
            /// Order on the wire is msgid, item count and items, refreshtime, refreshgold, id count
            /// and ids; Unmarshal mirrors it exactly.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os) {
                  os.Marshal(msgid);
                  os.Marshal(((ushort)(this.items.Count)));
                  foreach (var elem_10 in this.items) {
                        os.Marshal(elem_10);
                  }
                  os.Marshal(this.refreshtime);
                  os.Marshal(this.refreshgold);
                  // The second list gets its own 16-bit count, written after the two scalar
                  // fields, so each list must stay within 65535 entries.
                  os.Marshal(((ushort)(this.buyshopids.Count)));
                  foreach (var elem_11 in this.buyshopids) {
                        os.Marshal(elem_11);
                  }
                  return os;
            }
            
            /// <summary>
            /// Appends to both lists, so decoding into a Data that already holds entries keeps the
            /// old ones ahead of the new.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os) {
                  this.msgid = os.Unmarshal_ushort();
                  {
                        // With a count of 2, two shopitems are read in turn, and the next bytes
                        // are then taken as refreshtime.
                        int count = os.Unmarshal_ushort();
                        for (; (count > 0); count = (count - 1)) {
                              shopitems v;
                              v = new shopitems();
                              v.Unmarshal(os);
                              this.items.Add(v);
                        }
                  }
                  this.refreshtime = os.Unmarshal_ushort();
                  this.refreshgold = os.Unmarshal_ushort();
                  {
                        // buyshopids entries are read with the 16-bit reader to match the ushort
                        // elements written by Marshal.
                        int count = os.Unmarshal_ushort();
                        for (; (count > 0); count = (count - 1)) {
                              ushort v;
                              v = os.Unmarshal_ushort();
                              this.buyshopids.Add(v);
                        }
                  }
                  return os;
            }
            
            /// <summary>
            /// Resets the reused _os_ before encoding.
            /// </summary>
            public byte[] ToBytes() {
                  this._os_.Clear();
                  this._os_.Init();
                  Marshal(this._os_);
                  return this._os_.GetBytes();
            }
            
            /// <summary>
            /// For one item a, refreshtime 10, refreshgold 20 and no ids, this gives
            /// "(1021,[a,]10,20,[])".
            /// </summary>
            public override string ToString() {
                  System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                  strBuilder.Append("(");
                  strBuilder.Append(this.msgid).Append(",");
                  strBuilder.Append("[");
                  foreach (var elem_12 in this.items) {
                        strBuilder.Append(elem_12).Append(",");
                  }
                  strBuilder.Append("]");
                  strBuilder.Append(this.refreshtime).Append(",");
                  strBuilder.Append(this.refreshgold).Append(",");
                  strBuilder.Append("[");
                  foreach (var elem_13 in this.buyshopids) {
                        strBuilder.Append(elem_13).Append(",");
                  }
                  strBuilder.Append("]");
                  strBuilder.Append(")");
                  return strBuilder.ToString();
            }
      }
}
}
namespace msg_class
{
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protocol wrapper for message 863, whose payload carries an auth block and a selected id.
/// </summary>
public class select_wish_c2s : IProtocol {
      
      /// <summary>
      /// Reused decode buffer for Unmarshal(byte[]).
      /// </summary>
      private OctetsStream ummarshalOct = new OctetsStream();
      
      public select_wish_c2s() {
      }
      
      /// <summary>
      /// Matches the 863 that the Data constructors set in msgid and pass to GetHttpAuth.
      /// </summary>
      public static readonly ushort MSGID = 863;
      
      private event ProtocolDelegate onReciveEvent;
      
      public static ushort GetMsgId() {
            return MSGID;
      }
      
      public void AddReciveListener(ProtocolDelegate p) {
            this.onReciveEvent += p;
      }
      
      public void RemoveReciveListener(ProtocolDelegate p) {
            this.onReciveEvent -= p;
      }
      
      /// <summary>
      /// Dispatches to every subscriber; with none it logs an error and takes no further action.
      /// </summary>
      public void Process(object data) {
            if ((this.onReciveEvent != null)) {
                  this.onReciveEvent(data);
            }
            else {
                  UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:select_wish_c2s no handle ");
            }
      }
      
      /// <summary>
      /// Encodes the given Data into a new stream per call.
      /// </summary>
      public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
      }
      
      /// <summary>
      /// Decoding first constructs a Data, which calls NetworkManager for auth.
      /// </summary>
      public object Unmarshal(byte[] stream) {
            Data msgData = new Data();
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            msgData.Unmarshal(this.ummarshalOct);
            return msgData;
      }
      
      /// <summary>
      /// Payload of message 863: msgid, auth, selectid.
      /// </summary>
      public class Data : IMarshal {
            
            public ushort msgid;
            
            public http_auth auth;
            
            public ushort selectid;
            
            private OctetsStream _os_ = new OctetsStream();
            
            /// <summary>
            /// Both constructors fetch auth with this message's id, so NetworkManager must be
            /// available whenever a Data is made.
            /// </summary>
            public Data() {
                  this.msgid = 863;
                  this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
                  this.selectid = 0;
            }
            
            public Data(ushort selectid) {
                  this.msgid = 863;
                  this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
                  this.selectid = selectid;
            }
            
            /// <summary>
            /// Writes msgid, auth, selectid in that order; Unmarshal must read them the same way.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os) {
                  os.Marshal(msgid);
                  os.Marshal(auth);
                  os.Marshal(this.selectid);
                  return os;
            }
            
            /// <summary>
            /// Reads into the auth object set at construction, then the 16-bit selectid.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os) {
                  this.msgid = os.Unmarshal_ushort();
                  this.auth.Unmarshal(os);
                  this.selectid = os.Unmarshal_ushort();
                  return os;
            }
            
            /// <summary>
            /// Clear then Init reset the reused _os_ before each encoding.
            /// </summary>
            public byte[] ToBytes() {
                  this._os_.Clear();
                  this._os_.Init();
                  Marshal(this._os_);
                  return this._os_.GetBytes();
            }
            
            /// <summary>
            /// For selectid 3 this yields "(863,&lt;auth&gt;,3,)".
            /// </summary>
            public override string ToString() {
                  System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                  strBuilder.Append("(");
                  strBuilder.Append(this.msgid).Append(",");
                  strBuilder.Append(this.auth).Append(",");
                  strBuilder.Append(this.selectid).Append(",");
                  strBuilder.Append(")");
                  return strBuilder.ToString();
            }
      }
}
}
namespace msg_class
{
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protocol wrapper for message 864, whose payload is a single selected id.
/// </summary>
public class select_wish_s2c : IProtocol {
      
      /// <summary>
      /// Reused decode buffer for Unmarshal(byte[]).
      /// </summary>
      private OctetsStream ummarshalOct = new OctetsStream();
      
      public select_wish_s2c() {
      }
      
      /// <summary>
      /// Matches the 864 written into msgid by the Data constructors.
      /// </summary>
      public static readonly ushort MSGID = 864;
      
      private event ProtocolDelegate onReciveEvent;
      
      public static ushort GetMsgId() {
            return MSGID;
      }
      
      public void AddReciveListener(ProtocolDelegate p) {
            this.onReciveEvent += p;
      }
      
      public void RemoveReciveListener(ProtocolDelegate p) {
            this.onReciveEvent -= p;
      }
      
      /// <summary>
      /// Passes decoded data to every subscriber, or logs an error if there are none.
      /// </summary>
      public void Process(object data) {
            if ((this.onReciveEvent != null)) {
                  this.onReciveEvent(data);
            }
            else {
                  UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:select_wish_s2c no handle ");
            }
      }
      
      /// <summary>
      /// Encodes into a new stream; the argument must be this class's Data.
      /// </summary>
      public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
      }
      
      /// <summary>
      /// Decodes into a fresh Data each call.
      /// </summary>
      public object Unmarshal(byte[] stream) {
            Data msgData = new Data();
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            msgData.Unmarshal(this.ummarshalOct);
            return msgData;
      }
      
      /// <summary>
      /// Payload of message 864: msgid and selectid, with no auth block.
      /// </summary>
      public class Data : IMarshal {
            
            public ushort msgid;
            
            public ushort selectid;
            
            private OctetsStream _os_ = new OctetsStream();
            
            public Data() {
                  this.msgid = 864;
                  this.selectid = 0;
            }
            
            public Data(ushort selectid) {
                  this.msgid = 864;
                  this.selectid = selectid;
            }
            
            /// <summary>
            /// Two 16-bit writes in order, msgid then selectid.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os) {
                  os.Marshal(msgid);
                  os.Marshal(this.selectid);
                  return os;
            }
            
            /// <summary>
            /// Reads the same two fields back; msgid is taken as read.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os) {
                  this.msgid = os.Unmarshal_ushort();
                  this.selectid = os.Unmarshal_ushort();
                  return os;
            }
            
            /// <summary>
            /// Resets the reused _os_ before encoding.
            /// </summary>
            public byte[] ToBytes() {
                  this._os_.Clear();
                  this._os_.Init();
                  Marshal(this._os_);
                  return this._os_.GetBytes();
            }
            
            /// <summary>
            /// For selectid 3 this yields "(864,3,)".
            /// </summary>
            public override string ToString() {
                  System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                  strBuilder.Append("(");
                  strBuilder.Append(this.msgid).Append(",");
                  strBuilder.Append(this.selectid).Append(",");
                  strBuilder.Append(")");
                  return strBuilder.ToString();
            }
      }
}
}
namespace msg_class
{
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protocol wrapper for message 751, whose payload carries auth, a target player id, a gift id, and
/// a count.
/// </summary>
public class send_gift_c2s : IProtocol {
      
      /// <summary>
      /// Reused decode buffer for Unmarshal(byte[]).
      /// </summary>
      private OctetsStream ummarshalOct = new OctetsStream();
      
      public send_gift_c2s() {
      }
      
      /// <summary>
      /// Matches the 751 that the Data constructors set in msgid and pass to GetHttpAuth.
      /// </summary>
      public static readonly ushort MSGID = 751;
      
      private event ProtocolDelegate onReciveEvent;
      
      public static ushort GetMsgId() {
            return MSGID;
      }
      
      public void AddReciveListener(ProtocolDelegate p) {
            this.onReciveEvent += p;
      }
      
      public void RemoveReciveListener(ProtocolDelegate p) {
            this.onReciveEvent -= p;
      }
      
      /// <summary>
      /// Delivers decoded data to every subscriber; with none it logs an error.
      /// </summary>
      public void Process(object data) {
            if ((this.onReciveEvent != null)) {
                  this.onReciveEvent(data);
            }
            else {
                  UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:send_gift_c2s no handle ");
            }
      }
      
      /// <summary>
      /// Encodes the given Data into a new stream per call.
      /// </summary>
      public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
      }
      
      /// <summary>
      /// Constructing the Data here fetches auth before decoding overwrites its fields.
      /// </summary>
      public object Unmarshal(byte[] stream) {
            Data msgData = new Data();
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            msgData.Unmarshal(this.ummarshalOct);
            return msgData;
      }
      
      /// <summary>
      /// Payload of message 751: msgid, auth, toplayerid, giftid, giftnum.
      /// </summary>
      public class Data : IMarshal {
            
            public ushort msgid;
            
            public http_auth auth;
            
            /// <summary>
            /// 64-bit id on the wire, while giftid and giftnum are signed 32-bit values.
            /// </summary>
            public ulong toplayerid;
            
            public int giftid;
            
            public int giftnum;
            
            private OctetsStream _os_ = new OctetsStream();
            
            /// <summary>
            /// Fetches auth for id 751 and zeroes the other fields.
            /// </summary>
            public Data() {
                  this.msgid = 751;
                  this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
                  this.toplayerid = 0;
                  this.giftid = 0;
                  this.giftnum = 0;
            }
            
            public Data(ulong toplayerid, int giftid, int giftnum) {
                  this.msgid = 751;
                  this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
                  this.toplayerid = toplayerid;
                  this.giftid = giftid;
                  this.giftnum = giftnum;
            }
            
            /// <summary>
            /// Write order is msgid, auth, toplayerid, giftid, giftnum; Unmarshal reads with
            /// matching widths in the same order.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os) {
                  os.Marshal(msgid);
                  os.Marshal(auth);
                  os.Marshal(this.toplayerid);
                  os.Marshal(this.giftid);
                  os.Marshal(this.giftnum);
                  return os;
            }
            
            /// <summary>
            /// Decodes into the auth object from the constructor, then one 64-bit value and two
            /// ints.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os) {
                  this.msgid = os.Unmarshal_ushort();
                  this.auth.Unmarshal(os);
                  this.toplayerid = os.Unmarshal_ulong();
                  this.giftid = os.Unmarshal_int();
                  this.giftnum = os.Unmarshal_int();
                  return os;
            }
            
            /// <summary>
            /// Resets the reused _os_ before encoding.
            /// </summary>
            public byte[] ToBytes() {
                  this._os_.Clear();
                  this._os_.Init();
                  Marshal(this._os_);
                  return this._os_.GetBytes();
            }
            
            /// <summary>
            /// For toplayerid 9, giftid 2 and giftnum 1 this yields "(751,&lt;auth&gt;,9,2,1,)".
            /// </summary>
            public override string ToString() {
                  System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                  strBuilder.Append("(");
                  strBuilder.Append(this.msgid).Append(",");
                  strBuilder.Append(this.auth).Append(",");
                  strBuilder.Append(this.toplayerid).Append(",");
                  strBuilder.Append(this.giftid).Append(",");
                  strBuilder.Append(this.giftnum).Append(",");
                  strBuilder.Append(")");
                  return strBuilder.ToString();
            }
      }
}
}
namespace msg_class
{
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Protocol wrapper for message 752, whose payload reports two unsigned amounts, a player id, and a
/// gift id.
/// </summary>
public class send_gift_s2c : IProtocol {
      
      /// <summary>
      /// Reused decode buffer for Unmarshal(byte[]).
      /// </summary>
      private OctetsStream ummarshalOct = new OctetsStream();
      
      public send_gift_s2c() {
      }
      
      /// <summary>
      /// Matches the 752 written into msgid by the Data constructors.
      /// </summary>
      public static readonly ushort MSGID = 752;
      
      private event ProtocolDelegate onReciveEvent;
      
      public static ushort GetMsgId() {
            return MSGID;
      }
      
      public void AddReciveListener(ProtocolDelegate p) {
            this.onReciveEvent += p;
      }
      
      public void RemoveReciveListener(ProtocolDelegate p) {
            this.onReciveEvent -= p;
      }
      
      /// <summary>
      /// Forwards decoded data to subscribers, or logs an error when none are registered.
      /// </summary>
      public void Process(object data) {
            if ((this.onReciveEvent != null)) {
                  this.onReciveEvent(data);
            }
            else {
                  UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:send_gift_s2c no handle ");
            }
      }
      
      /// <summary>
      /// Encodes into a fresh stream per call.
      /// </summary>
      public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
      }
      
      /// <summary>
      /// Decodes into a fresh Data each call.
      /// </summary>
      public object Unmarshal(byte[] stream) {
            Data msgData = new Data();
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            msgData.Unmarshal(this.ummarshalOct);
            return msgData;
      }
      
      /// <summary>
      /// Payload of message 752: msgid, addfriendly, addcharm, toplayerid, giftid.
      /// </summary>
      public class Data : IMarshal {
            
            public ushort msgid;
            
            /// <summary>
            /// Unsigned 32-bit on the wire, as is addcharm; reading either with a different width
            /// would shift the fields that follow.
            /// </summary>
            public uint addfriendly;
            
            public uint addcharm;
            
            public ulong toplayerid;
            
            public int giftid;
            
            private OctetsStream _os_ = new OctetsStream();
            
            public Data() {
                  this.msgid = 752;
                  this.addfriendly = 0;
                  this.addcharm = 0;
                  this.toplayerid = 0;
                  this.giftid = 0;
            }
            
            public Data(uint addfriendly, uint addcharm, ulong toplayerid, int giftid) {
                  this.msgid = 752;
                  this.addfriendly = addfriendly;
                  this.addcharm = addcharm;
                  this.toplayerid = toplayerid;
                  this.giftid = giftid;
            }
            
            /// <summary>
            /// Writes a 16-bit id, two 32-bit unsigned values, a 64-bit id, and a signed 32-bit
            /// int, in that order.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os) {
                  os.Marshal(msgid);
                  os.Marshal(this.addfriendly);
                  os.Marshal(this.addcharm);
                  os.Marshal(this.toplayerid);
                  os.Marshal(this.giftid);
                  return os;
            }
            
            /// <summary>
            /// Reads back with widths matching Marshal, field by field.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os) {
                  this.msgid = os.Unmarshal_ushort();
                  this.addfriendly = os.Unmarshal_uint();
                  this.addcharm = os.Unmarshal_uint();
                  this.toplayerid = os.Unmarshal_ulong();
                  this.giftid = os.Unmarshal_int();
                  return os;
            }
            
            /// <summary>
            /// Resets the reused _os_ before encoding.
            /// </summary>
            public byte[] ToBytes() {
                  this._os_.Clear();
                  this._os_.Init();
                  Marshal(this._os_);
                  return this._os_.GetBytes();
            }
            
            /// <summary>
            /// For values 5, 3, 9, 2 this yields "(752,5,3,9,2,)".
            /// </summary>
            public override string ToString() {
                  System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                  strBuilder.Append("(");
                  strBuilder.Append(this.msgid).Append(",");
                  strBuilder.Append(this.addfriendly).Append(",");
                  strBuilder.Append(this.addcharm).Append(",");
                  strBuilder.Append(this.toplayerid).Append(",");
                  strBuilder.Append(this.giftid).Append(",");
                  strBuilder.Append(")");
                  return strBuilder.ToString();
            }
      }
}
}
namespace msg_class
{
using System;
using System.Collections.Generic;

/// <summary>
/// Record of a server entry: a 16-bit id, two strings, and a 16-bit port, encoded in that order.
/// </summary>
public class server : IMarshal {
      
      public ushort servergateid;
      
      public string servername;
      
      public string serverip;
      
      public ushort port;
      
      /// <summary>
      /// Scratch stream used only by ToBytes.
      /// </summary>
      private OctetsStream _os_ = new OctetsStream();
      
      /// <summary>
      /// Strings start as string.Empty, so a default record encodes without any null strings.
      /// </summary>
      public server() {
            this.servergateid = 0;
            this.servername = string.Empty;
            this.serverip = string.Empty;
            this.port = 0;
      }
      
      public server(ushort servergateid, string servername, string serverip, ushort port) {
            this.servergateid = servergateid;
            this.servername = servername;
            this.serverip = serverip;
            this.port = port;
      }
      
      /// <summary>
      /// Write order is servergateid, servername, serverip, port; Unmarshal must read the same
      /// sequence.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
            os.Marshal(servergateid);
            os.Marshal(servername);
            os.Marshal(serverip);
            os.Marshal(port);
            return os;
      }
      
      /// <summary>
      /// Overwrites every field with the decoded values; there are no lists, so decoding twice
      /// leaves only the last values.
      /// </summary>
      public OctetsStream Unmarshal(OctetsStream os) {
            this.servergateid = os.Unmarshal_ushort();
            this.servername = os.Unmarshal_string();
            this.serverip = os.Unmarshal_string();
            this.port = os.Unmarshal_ushort();
            return os;
      }
      
      /// <summary>
      /// Clear then Init reset the reused _os_ before encoding.
      /// </summary>
      public byte[] ToBytes() {
            this._os_.Clear();
            this._os_.Init();
            Marshal(this._os_);
            return this._os_.GetBytes();
      }
      
      /// <summary>
      /// For id 1, name "a", ip "b" and port 80 this yields "(1,a,b,80,)".
      /// </summary>
      public override string ToString() {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            strBuilder.Append("(");
            strBuilder.Append(this.servergateid).Append(",");
            strBuilder.Append(this.servername).Append(",");
            strBuilder.Append(this.serverip).Append(",");
            strBuilder.Append(this.port).Append(",");
            strBuilder.Append(")");
            return strBuilder.ToString();
      }
}
}
