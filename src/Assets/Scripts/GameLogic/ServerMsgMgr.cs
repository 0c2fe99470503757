/*
 * Handles server-to-client messages and sends client requests for the blacklist, trumpet tickets,
 * a daily charge gift and a mystery store. Each handler casts the untyped msg to the generated
 * Data type of its message, copies the fields it needs and hands them to a manager such as
 * AccountInfoMgr, TTGoodGiftMgr or MysteryStoreMgr. Each send method takes a request object from
 * MessageSender, sets a field where needed, and passes its bytes with the message ID to
 * m_netServer. The blacklist handlers check for the role ID before every add.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaFramework;
public partial class ServerMsgMgr    
{   
    void handle_add_black_role_s2c(System.Object msg)
    {
        // The cast needs the dispatcher to pass this message's own Data type; any other object
        // throws InvalidCastException.
        msg_class.add_black_role_s2c.Data recv_data = (msg_class.add_black_role_s2c.Data)msg;

        RelationInfo addblackinfo = new RelationInfo();

        addblackinfo.m_lRoleID = recv_data.roleid.roleid;
        addblackinfo.m_strRelationName = recv_data.roleid.name;
        addblackinfo.m_uIconID = recv_data.roleid.icon;
        addblackinfo.m_channelId = recv_data.roleid.channel;
        // Only ID, name, icon and channel come from the message; every other field gets the same
        // fixed values the init handler uses.
        addblackinfo.m_bSex = 0;
        addblackinfo.m_gameState = 1;
        addblackinfo.m_isBoth = 0;
        addblackinfo.m_lastDynamic = "545";
        addblackinfo.m_lRelationTime = 0;
        addblackinfo.m_uConcer = 2;
        addblackinfo.m_uDistance = 0;
        addblackinfo.m_uFansNum = 45;
        addblackinfo.m_uGrade = 1;
        addblackinfo.m_uShieldTime = 10;
        addblackinfo.m_uStar = (System.UInt32)3;

        // An entry is added, and notice 14006 raised, only when no entry with the same role ID
        // exists; a repeated add message changes nothing.
        if (AccountInfoMgr.Instance().BlackList.Exists(a => a.m_lRoleID == recv_data.roleid.roleid) == false)
        {
            AccountInfoMgr.Instance().BlackList.Add(addblackinfo);
            NoticeMgr.Instance().Notice(14006);
        }
    }

    void handle_init_black_roles_s2c(System.Object msg)
    {
        msg_class.init_black_roles_s2c.Data recv_data = (msg_class.init_black_roles_s2c.Data)msg;
        // Appends to the current list without clearing it, so entries already present stay.
        // Duplicates, whether against the list or within the message, are skipped without notice.
        for(int i = 0; i < recv_data.roles.Count; i++)
        {
            RelationInfo addblackinfo = new RelationInfo();

            addblackinfo.m_lRoleID = recv_data.roles[i].roleid;
            addblackinfo.m_strRelationName = recv_data.roles[i].name;
            addblackinfo.m_uIconID = recv_data.roles[i].icon;
            addblackinfo.m_channelId = recv_data.roles[i].channel;
            addblackinfo.m_bSex = 0;
            addblackinfo.m_gameState = 1;
            addblackinfo.m_isBoth = 0;
            addblackinfo.m_lastDynamic = "545";
            addblackinfo.m_lRelationTime = 0;
            addblackinfo.m_uConcer = 2;
            addblackinfo.m_uDistance = 0;
            addblackinfo.m_uFansNum = 45;
            addblackinfo.m_uGrade = 1;
            addblackinfo.m_uShieldTime = 10;
            addblackinfo.m_uStar = (System.UInt32)3;
            if (AccountInfoMgr.Instance().BlackList.Exists(a => a.m_lRoleID == recv_data.roles[i].roleid) == false)
            {
                AccountInfoMgr.Instance().BlackList.Add(addblackinfo);
            }
        }
    }

    void handle_del_black_role_s2c(System.Object msg)
    {
        msg_class.del_black_role_s2c.Data recv_data = (msg_class.del_black_role_s2c.Data)msg;
        // Removes only the first entry with a matching role ID and stops; an unknown ID leaves the
        // list as it is.
        for (int i = 0; i < AccountInfoMgr.Instance().BlackList.Count; i++)
        {
            if (AccountInfoMgr.Instance().BlackList[i].m_lRoleID == recv_data.roleid)
            {
                AccountInfoMgr.Instance().BlackList.Remove(AccountInfoMgr.Instance().BlackList[i]);
                break;
            }
        }
        // The relation panel is redrawn only while its object is active; a hidden panel is left
        // alone.
        if(RelationPanel.Instance().gameObject.activeSelf)
        {
            RelationPanel.Instance().OnRelationEnemy();
        }
    }
    
    void handle_chat_item_s2c(System.Object msg)
    {
        msg_class.chat_item_s2c.Data data = (msg_class.chat_item_s2c.Data)msg;
        // Hands the ticket value from the message straight to ChatMgr.
        ChatMgr.Instance.SetTrumpetTicketNum(data.chatitem);
        return;
    }
    #region TTGoodGift
    public void DDayCharge()
    {
        // The request is sent as MessageSender provides it, with no fields set here.
        msg_class.dday_charge_c2s.Data data = MessageSender.Dday_charge_c2s_data;

        m_netServer.Send(msg_class.dday_charge_c2s.MSGID, data.ToBytes());
    }
    
    void handle_dday_charge_s2c(object msg)
    {
        msg_class.dday_charge_s2c.Data data = (msg_class.dday_charge_s2c.Data)msg;

        DDayChargeData netData = new DDayChargeData();
        // The server's lefttime is stored in TimeSpan.
        netData.DayChargeGold = data.daychargegold;
        netData.IsReward = data.isreward;
        netData.listItems = data.items;
        netData.ProtoDayChargeGold = data.protodaychargegold;
        netData.TimeSpan = data.lefttime;

        TTGoodGiftMgr.Instance().GetChargeData(netData);
    }

    public void DDayReward()
    {
        msg_class.get_dday_reward_c2s.Data data = MessageSender.Get_dday_reward_c2s_data;
        m_netServer.Send(msg_class.get_dday_reward_c2s.MSGID, data.ToBytes());  
    }

    void handle_get_dday_reward_s2c(object msg)
    {
        msg_class.get_dday_reward_s2c.Data data = (msg_class.get_dday_reward_s2c.Data)msg;
        // Only the isreward flag is forwarded.
        TTGoodGiftMgr.Instance().GetDDayReward(data.isreward);
    }
    #endregion

    #region MysteryStore

    public void RefreshShop()
    {
        msg_class.refresh_shop_c2s.Data data = MessageSender.Refresh_shop_c2s_data;
        m_netServer.Send(msg_class.refresh_shop_c2s.MSGID, data.ToBytes());
    }

    void handle_refresh_shop_s2c(object msg)
    {
        msg_class.refresh_shop_s2c.Data data = (msg_class.refresh_shop_s2c.Data)msg;
    }

    public void SecretShopBuy(ushort shopId)
    {
        msg_class.secret_shop_buy_c2s.Data data = MessageSender.Secret_shop_buy_c2s_data;
        // The shop id is written onto MessageSender's request object before it is serialized.
        data.shopid = shopId;
        m_netServer.Send(msg_class.secret_shop_buy_c2s.MSGID, data.ToBytes());
    }

    void handle_secret_shop_buy_s2c(object msg)
    {
        msg_class.secret_shop_buy_s2c.Data data = (msg_class.secret_shop_buy_s2c.Data)msg;
        // Uses the shopid echoed in the reply to update that item's buy button.
        MysteryStoreMgr.Instance().RefreshBuyBtnState(data.shopid);
    }

    public void SecretShop()
    {
        msg_class.secret_shop_c2s.Data data = MessageSender.Secret_shop_c2s_data;
        m_netServer.Send(msg_class.secret_shop_c2s.MSGID, data.ToBytes());
    }

    void handle_secret_shop_s2c(object msg)
    {
        msg_class.secret_shop_s2c.Data s2c_data = (msg_class.secret_shop_s2c.Data)msg;

        // refreshgold becomes the manual refresh cost and refreshtime the next refresh time; the
        // items and bought IDs pass through unchanged.
        MysteryGoods netData = new MysteryGoods();
        netData.HandRefreshMoneyAmount = s2c_data.refreshgold;
        netData.NextRefreshTime = s2c_data.refreshtime;
        netData.ShopItems = s2c_data.items;
        netData.BuyShopIds = s2c_data.buyshopids;

        MysteryStoreMgr.Instance().RefreshMysteryGoodData(netData);
    }
    #endregion

}
