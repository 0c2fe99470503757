/*
 * Exercises message serialization with fixed extreme values. Building a test_network registers
 * handle_test_s2c for test_s2c. That handler checks every scalar field of the received message
 * against the same constants and then calls TestSendMsg, which builds a test_c2s request holding
 * those constants, lists of them and key-value pairs and sends it through NetworkManager.
 * TestOctet does a local round trip through OctetsStream without the network.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;
using System.Collections.Generic;
using HotFix;
    public class test_network
    {
    /// <summary>
    /// Registration happens in the constructor, so creating an instance is all that is needed to
    /// start receiving test_s2c.
    /// </summary>
    public test_network()
    {
      _init_register_msg();
    }
    void _init_register_msg()
    {
        MessageManager.Instance().RegisterListener(msg_class.test_s2c.MSGID, handle_test_s2c);
    }

    void handle_test_s2c(System.Object data)
    {
        // Signed types use their minimum and unsigned types their maximum, e.g. -128 for sbyte and
        // 255 for byte, values that set the top bit of their type.
        sbyte t_int8 = sbyte.MinValue;
        byte t_uint8 = byte.MaxValue;
        short t_int16 = short.MinValue;
        ushort t_uint16 = ushort.MaxValue;
        int t_int32 = int.MinValue;
        uint t_uint32 = uint.MaxValue;
        long t_int64 = long.MinValue;
        ulong t_uint64 = ulong.MaxValue;
        string t_string = "爱我中华";
        msg_class.test_s2c.Data recv_Data = (msg_class.test_s2c.Data)data;

        // C# string == compares content, so the string check passes for any equal decoded string,
        // not only the same instance.
        bool tres = t_int8 == recv_Data.t_int8 && t_uint8 == recv_Data.t_uint8 && t_int16 == recv_Data.t_int16 && t_uint16 == recv_Data.t_uint16 &&
                    t_int32 == recv_Data.t_int32 && t_uint32 == recv_Data.t_uint32 && t_int64 == recv_Data.t_int64 && t_uint64 == recv_Data.t_uint64 && t_string == recv_Data.t_string;
        // Each received test_s2c triggers one test_c2s send.
        TestSendMsg();
    }

    public void TestSendMsg()
    {
        sbyte t_int8 = sbyte.MinValue;
        byte t_uint8 = byte.MaxValue;
        short t_int16 = short.MinValue;
        ushort t_uint16 = ushort.MaxValue;
        int t_int32 = int.MinValue;
        uint t_uint32 = uint.MaxValue;
        long t_int64 = long.MinValue;
        ulong t_uint64 = ulong.MaxValue;
        string t_string = "爱我中华";

        bool t_octet = false;
        // Each list holds two elements except l_string, which holds one.
        List<bool> l_octet = new List<bool>();
        l_octet.Add(t_octet);
        l_octet.Add(true);
        List<sbyte> l_int8 = new List<sbyte>();
        l_int8.Add(t_int8);
        l_int8.Add(t_int8);
        List<byte> l_uint8 = new List<byte>();
        l_uint8.Add(t_uint8);
        l_uint8.Add(t_uint8);
        List<short> l_int16 = new List<short>();
        l_int16.Add(t_int16);
        l_int16.Add(t_int16);
        List<ushort> l_uint16 = new List<ushort>();
        l_uint16.Add(t_uint16);
        l_uint16.Add(t_uint16);
        List<int> l_int32 = new List<int>();
        l_int32.Add(t_int32);
        l_int32.Add(t_int32);
        List<uint> l_uint32 = new List<uint>();
        l_uint32.Add(t_uint32);
        l_uint32.Add(t_uint32);
        List<long> l_int64 = new List<long>();
        l_int64.Add(t_int64);
        l_int64.Add(t_int64);
        List<ulong> l_uint64 = new List<ulong>();
        l_uint64.Add(t_uint64);
        l_uint64.Add(t_uint64);
        List<string> l_string = new List<string>();
        l_string.Add(t_string);
        // kv0 is passed as its own field, while l_kv carries twelve pairs, one per key, with bool,
        // integer, string and list values.
        msg_class.kv kv0 = new msg_class.kv(1, true);
        List<msg_class.kv> l_kv = new List<msg_class.kv>();
        msg_class.kv kv1 = new msg_class.kv(1, true);
        msg_class.kv kv2 = new msg_class.kv(1001, t_int8);
        msg_class.kv kv3 = new msg_class.kv(2001, t_int16);
        msg_class.kv kv4 = new msg_class.kv(3001, t_int32);
        msg_class.kv kv5 = new msg_class.kv(4001, t_int64);
        msg_class.kv kv6 = new msg_class.kv(5001, t_string);

        msg_class.kv kv7 = new msg_class.kv(6001, l_octet);
        msg_class.kv kv8 = new msg_class.kv(7001, l_int8);
        msg_class.kv kv9 = new msg_class.kv(8001, l_int16);
        msg_class.kv kv10 = new msg_class.kv(9001, l_int32);
        msg_class.kv kv11 = new msg_class.kv(10001, l_int64);
        msg_class.kv kv12 = new msg_class.kv(11001, l_string);

        l_kv.Add(kv1);
        l_kv.Add(kv2);
        l_kv.Add(kv3);
        l_kv.Add(kv4);
        l_kv.Add(kv5);
        l_kv.Add(kv6);
        l_kv.Add(kv7);
        l_kv.Add(kv8);
        l_kv.Add(kv9);
        l_kv.Add(kv10);
        l_kv.Add(kv11);
        l_kv.Add(kv12);
        // 0.1111f has no exact binary form, so a matching value after a round trip shows the
        // float's bits were kept.
        float t_float = 0.1111f;
        List<float> l_float = new List<float>();
        l_float.Add(t_float);
        l_float.Add(t_float);
        // Arguments are positional and must follow the constructor's field order.
        msg_class.test_c2s.Data send_Data = new msg_class.test_c2s.Data(t_int8, t_uint8, t_int16, t_uint16, t_int32, t_uint32, t_int64, t_uint64, t_string, l_int8, l_uint8, l_int16,
                                                                        l_uint16, l_int32, l_uint32, l_int64, l_uint64, l_string, kv0, l_kv, t_float, l_float, t_octet, l_octet);
        msg_class.http_test_c2s.Data recv = new msg_class.http_test_c2s.Data(t_int8, t_uint8, t_int16, t_uint16, t_int32, t_uint32, t_int64, t_uint64, t_string, l_int8, l_uint8, l_int16,
                                                                 l_uint16, l_int32, l_uint32, l_int64, l_uint64, l_string, kv0, l_kv, t_float, l_float, t_octet, l_octet);
        // Only send_Data is serialized and sent.
        LuaFramework.NetworkManager.Instance().Send(msg_class.test_c2s.MSGID, send_Data.ToBytes());
    }

    public void TestOctet()
    {
        // Each value is marshalled into its own stream and read back from it with the matching
        // Unmarshal call; the decoded values are only held in locals.
        ushort ushortValue = ushort.MaxValue;
        OctetsStream tos = new OctetsStream();
        tos.Marshal(ushortValue);
        float floatValue = 0.1111f; 
        OctetsStream fos = new OctetsStream();
        fos.Marshal(floatValue);
        ushort ushortValue2 = tos.Unmarshal_ushort();
        float floatvalue2 = fos.Unmarshal_float();
    }
}
