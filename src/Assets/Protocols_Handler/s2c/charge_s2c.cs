/*
 * Decodes and encodes the charge reply: message id, order id, charge id, money, gold, gift gold,
 * charge time, platform id and charge URL. Unmarshal builds a Data with empty strings and zero
 * amounts, then overwrites each field in wire order from the shared ummarshalOct stream. Process
 * then passes the result to the subscribed handlers, or logs an error when there are none. String
 * and ushort fields alternate on the wire, so Data.Marshal, Data.Unmarshal and the peer must agree
 * on the exact sequence.
 */
using System;
using UnityEngine;
    using msg_class;

namespace msg_class
{
    /// <summary>
    /// 充值返回
    /// </summary>
    public class charge_s2c : IProtocol
    {
        public static readonly ushort MSGID = 501;

        private event ProtocolDelegate onReciveEvent;

        public charge_s2c()
        {
            
        }

        public static ushort GetMsgId()
        {
            return charge_s2c.MSGID;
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
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "charge_s2c" + " no handle ");
        }

        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(System.Object data)
        {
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
            public String orderid;/**<  返回订单ID */
            public ushort chargeid;/**<  充值id */
            /// <summary>
            /// money, gold and gift_gold are ushort values, so each ranges from 0 to 65535; an
            /// amount above that cannot be represented in this message.
            /// </summary>
            public ushort money;/**<  钱数  */
            public ushort gold;/**<  充值金币数 */
            public ushort gift_gold;/**<  赠送金币 */
            public String chargetime;/**<  充值时间 */
            public String platformid;/**<  平台id */
            public String chargeurl;/**<  充值网关 */
            
            public Data()
            {
                // Defaults are zero numbers and empty strings, so an unfilled Data still marshals
                // as valid strings rather than null ones.
                msgid = charge_s2c.MSGID;
                orderid = string.Empty;
                chargeid = 0;
                money = 0;
                gold = 0;
                gift_gold = 0;
                chargetime = string.Empty;
                platformid = string.Empty;
                chargeurl = string.Empty;
                
            }
            
            /// <summary>
            /// Parameters follow the wire order of the fields after msgid; msgid is not a parameter
            /// and is always set to MSGID.
            /// </summary>
            public Data(String orderid, ushort chargeid, ushort money, ushort gold, ushort gift_gold, String chargetime, String platformid, String chargeurl)
            {
                msgid = charge_s2c.MSGID;
                this.orderid = orderid;
                this.chargeid = chargeid;
                this.money = money;
                this.gold = gold;
                this.gift_gold = gift_gold;
                this.chargetime = chargetime;
                this.platformid = platformid;
                this.chargeurl = chargeurl;
                
            }

            private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                // Order on the wire: msgid, orderid, chargeid, money, gold, gift_gold, chargetime,
                // platformid, chargeurl.
                os.Marshal(msgid);
                os.Marshal(orderid);
                os.Marshal(chargeid);
                os.Marshal(money);
                os.Marshal(gold);
                os.Marshal(gift_gold);
                os.Marshal(chargetime);
                os.Marshal(platformid);
                os.Marshal(chargeurl);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // Each read must use the same type as the matching write: reading chargeid as a
                // string, for instance, would shift every field after it.
                msgid = os.Unmarshal_ushort();
                orderid = os.Unmarshal_string();
                chargeid = os.Unmarshal_ushort();
                money = os.Unmarshal_ushort();
                gold = os.Unmarshal_ushort();
                gift_gold = os.Unmarshal_ushort();
                chargetime = os.Unmarshal_string();
                platformid = os.Unmarshal_string();
                chargeurl = os.Unmarshal_string();
                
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
            /// With msgid 501, orderid "A1", chargeid 2, money 6, gold 60, gift_gold 0 and three
            /// empty strings, the output is "(501,A1,2,6,60,0,,,,)".
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append(orderid).Append(',');
                sb.Append(chargeid).Append(',');
                sb.Append(money).Append(',');
                sb.Append(gold).Append(',');
                sb.Append(gift_gold).Append(',');
                sb.Append(chargetime).Append(',');
                sb.Append(platformid).Append(',');
                sb.Append(chargeurl).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        } // end of class Data
            
    }
}
