/*
 * Round-trips protocol messages through their byte form and checks that each field comes back
 * intact. It also checks that input cut short raises FormatException, and that the HTTP auth block
 * hashes the role id, a fixed key and the message id. The assembly attribute runs every test class
 * in this assembly one at a time. The tests reach shared instances through Instance() calls.
 */
using System;
using System.Collections.Generic;
using msg_class;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CodecTests
{
    [Fact]
    public void C2sRoundTripsThroughItsProtocol()
    {
        role_login_c2s.Data sent = new role_login_c2s.Data();
        sent.account = "玩家01";
        sent.platform.Add(new kv(3001, 42));
        sent.platform.Add(new kv(5001, "ios"));

        // ToBytes on the data and Unmarshal through IProtocol must agree on the layout. The cast
        // fails if Unmarshal yields a different Data type.
        role_login_c2s.Data got = (role_login_c2s.Data)((IProtocol)new role_login_c2s()).Unmarshal(sent.ToBytes());

        Assert.Equal(role_login_c2s.MSGID, got.msgid);
        Assert.Equal("玩家01", got.account);
        // auth is never set, so whatever md5 it holds by default must come back unchanged.
        Assert.Equal(sent.auth.md5, got.auth.md5);
        // List entries keep their order and their value kind: the int arrives in _value_int and
        // the string in _value_string.
        Assert.Equal(2, got.platform.Count);
        Assert.Equal(42, got.platform[0]._value_int);
        Assert.Equal("ios", got.platform[1]._value_string);
    }

    [Fact]
    public void S2cRoundTripsWithNestedLists()
    {
        init_mail_s2c.Data sent = new init_mail_s2c.Data();
        maildata mail = new maildata();
        // The values sit past narrow ranges so that narrowing or a lost sign would show. mailid is
        // above 2^32, type and createtime are negative, and the count 65535 is the largest 16-bit
        // unsigned value.
        mail.mailid = 9000000001UL;
        mail.type = -1;
        mail.title = "周奖励";
        mail.itemlist.Add(new itemdata(1001, 3));
        mail.itemlist.Add(new itemdata(2002, 65535));
        mail.createtime = -7;
        sent.maillist.Add(mail);
        IProtocol proto = new init_mail_s2c();

        init_mail_s2c.Data got = (init_mail_s2c.Data)proto.Unmarshal(proto.Marshal(sent));

        Assert.Single(got.maillist);
        Assert.Equal(9000000001UL, got.maillist[0].mailid);
        Assert.Equal(-1, got.maillist[0].type);
        Assert.Equal("周奖励", got.maillist[0].title);
        Assert.Equal(-7, got.maillist[0].createtime);
        Assert.Equal(2002u, got.maillist[0].itemlist[1].protoid);
        Assert.Equal(65535, got.maillist[0].itemlist[1].num);
    }

    [Fact]
    public void TruncatedDataThrows()
    {
        init_mail_s2c.Data sent = new init_mail_s2c.Data();
        sent.maillist.Add(new maildata());
        byte[] bytes = sent.ToBytes();
        IProtocol proto = new init_mail_s2c();

        // Both inputs end before the data they announce. One is a one-mail message with its last
        // byte dropped, the other a three-byte buffer.
        Assert.Throws<FormatException>(() => proto.Unmarshal(bytes[..(bytes.Length - 1)]));
        Assert.Throws<FormatException>(() => proto.Unmarshal(new byte[] { 2, 18, 0 }));
    }

    [Fact]
    public void HttpAuthSignsRoleKeyAndMessage()
    {
        // GetHttpAuth's roleid must equal the PlayerID set here, so both objects are created, and
        // ProtoManager initialised, before the call.
        new UnityEngine.GameObject("ProtoManager").AddComponent<ProtoManager>().Init();
        new UnityEngine.GameObject("AccountInfoMgr").AddComponent<AccountInfoMgr>().PlayerID = 70001;

        http_auth auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(role_login_c2s.MSGID);

        Assert.Equal(70001UL, auth.roleid);
        Assert.Equal((uint)role_login_c2s.MSGID, auth.httpid);
        // The expected md5 is taken over the decimal role id, a fixed key and the message id,
        // joined as text with no separators.
        Assert.Equal(LuaFramework.Util.md5("70001" + "qqkp_http_auth" + role_login_c2s.MSGID), auth.md5);
    }
}
