/*
 * Encodes and decodes the charge-verification message, the largest payload in this group: message
 * id, an http_auth block, then order id, charge id, money, gold, gift gold, charge time, platform
 * id, player id, account, goods id, receipt and sign. Both constructors obtain auth from
 * LuaFramework.NetworkManager keyed by MSGID, so the manager must be available before any Data is
 * created, including the one Unmarshal creates to decode. Marshal writes fields strictly in
 * declaration order and Unmarshal reads them back identically from the shared ummarshalOct stream.
 * Process hands decoded objects to the subscribed handlers. Its first seven payload fields after
 * auth repeat the shape used by charge_s2c, with player, account, goods, receipt and sign data
 * added.
 */
using System;
using UnityEngine;
    using msg_class;

namespace msg_class
{
    /// <summary>
    /// 充值验证
    /// </summary>
    public class chargeserver_c2s : IProtocol
    {
        public static readonly ushort MSGID = 502;

        private event ProtocolDelegate onReciveEvent;

        public chargeserver_c2s()
        {
            
        }

        public static ushort GetMsgId()
        {
            return chargeserver_c2s.MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            onReciveEvent -= p;
        }

        public void Process(System.Object data)
        {
            if(onReciveEvent!=null)
                onReciveEvent(data);
            else
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "chargeserver_c2s" + " no handle ");
        }

        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(System.Object data)
        {
            // A fresh OctetsStream per call means the returned bytes belong to this call alone.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public System.Object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            data.Unmarshal(ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public ushort msgid;/**<  协议ID */
            public http_auth auth;
            public String orderid;/**<  返回订单ID */
            public ushort chargeid;/**<  充值id */
            /// <summary>
            /// money, gold and gift_gold are ushort, so each is capped at 65535, while playerid and
            /// goodsid are ulong and take eight bytes each.
            /// </summary>
            public ushort money;/**<  钱数  */
            public ushort gold;/**<  充值金币数 */
            public ushort gift_gold;/**<  赠送金币 */
            public String chargetime;/**<  充值时间 */
            public String platformid;/**<  平台id */
            public ulong playerid;/**<  玩家id */
            public String account;/**<  玩家账号 */
            public ulong goodsid;/**<  物品id */
            public String receipt;/**<  收据 */
            public String sign;/**<  sign加密数据 */
            
            public Data()
            {
                msgid = chargeserver_c2s.MSGID;
                // Strings start empty and numbers start at zero so a partly filled Data still
                // marshals every field; auth is the only value taken from outside.
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                orderid = string.Empty;
                chargeid = 0;
                money = 0;
                gold = 0;
                gift_gold = 0;
                chargetime = string.Empty;
                platformid = string.Empty;
                playerid = 0;
                account = string.Empty;
                goodsid = 0;
                receipt = string.Empty;
                sign = string.Empty;
                
            }
            
            /// <summary>
            /// Parameter order matches the wire order after msgid and auth; neither of those is a
            /// parameter, msgid is fixed to MSGID and auth comes from the network manager.
            /// </summary>
            public Data(String orderid, ushort chargeid, ushort money, ushort gold, ushort gift_gold, String chargetime, String platformid, ulong playerid, String account, ulong goodsid, String receipt, String sign)
            {
                msgid = chargeserver_c2s.MSGID;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                this.orderid = orderid;
                this.chargeid = chargeid;
                this.money = money;
                this.gold = gold;
                this.gift_gold = gift_gold;
                this.chargetime = chargetime;
                this.platformid = platformid;
                this.playerid = playerid;
                this.account = account;
                this.goodsid = goodsid;
                this.receipt = receipt;
                this.sign = sign;
                
            }

            private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                // Wire order is msgid, auth, orderid, chargeid, money, gold, gift_gold,
                // chargetime, platformid, playerid, account, goodsid, receipt, sign; inserting or
                // moving a field breaks decoding on the other side.
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(orderid);
                os.Marshal(chargeid);
                os.Marshal(money);
                os.Marshal(gold);
                os.Marshal(gift_gold);
                os.Marshal(chargetime);
                os.Marshal(platformid);
                os.Marshal(playerid);
                os.Marshal(account);
                os.Marshal(goodsid);
                os.Marshal(receipt);
                os.Marshal(sign);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Auth is read into the instance the constructor obtained, so its size on the wire
                // is set by http_auth's own Unmarshal.
                auth.Unmarshal(os);
                orderid = os.Unmarshal_string();
                chargeid = os.Unmarshal_ushort();
                money = os.Unmarshal_ushort();
                gold = os.Unmarshal_ushort();
                gift_gold = os.Unmarshal_ushort();
                chargetime = os.Unmarshal_string();
                platformid = os.Unmarshal_string();
                // The two ulong reads, playerid and goodsid, are separated by the account string,
                // which mirrors the write sequence exactly.
                playerid = os.Unmarshal_ulong();
                account = os.Unmarshal_string();
                goodsid = os.Unmarshal_ulong();
                receipt = os.Unmarshal_string();
                sign = os.Unmarshal_string();
                
                return os;
            }

            public byte[] ToBytes()
            {
                // Clearing and re-initialising _os_ first keeps output from an earlier ToBytes
                // call out of this one.
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append(auth).Append(',');
                sb.Append(orderid).Append(',');
                sb.Append(chargeid).Append(',');
                sb.Append(money).Append(',');
                sb.Append(gold).Append(',');
                sb.Append(gift_gold).Append(',');
                sb.Append(chargetime).Append(',');
                sb.Append(platformid).Append(',');
                sb.Append(playerid).Append(',');
                sb.Append(account).Append(',');
                sb.Append(goodsid).Append(',');
                sb.Append(receipt).Append(',');
                // All fourteen fields are printed, receipt and sign included, each followed by a
                // comma, so the text ends in ",)".
                sb.Append(sign).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        } // end of class Data
            
    }
}
