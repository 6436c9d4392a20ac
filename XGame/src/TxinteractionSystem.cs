/*
 * Holds the client-side chat log and handles table chat, gifts and forbid-talk requests. Chat,
 * default phrase or emoji, and gift requests go to the room server, while forbid-talk requests go
 * to the game server. Server broadcasts come back through the F2C methods, which funnel chat into
 * AddAChatInfo to record it and pass it to the chat and table panels when they are open. Emoji
 * lists are grouped by VIP level on first query, and Clear resets both the log and the running
 * index.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using XNetwork;
using Newtonsoft.Json;

/// <summary>
/// 功能描述：互动系统
/// 创建时间：2018/3/30
/// </summary>
public class TxinteractionSystem : KernelSystem
{
    /// <summary>
    /// The log is trimmed once it holds more than this many entries, so outside forced pushes it
    /// settles at 100 entries.
    /// </summary>
    public const int MAX_CACHE_CHAT_COUNT = 99; //本地最大缓存条数
    /// <summary>
    /// Increasing number given to each pushed entry; Clear resets it, ClearCacheChatLog does not.
    /// </summary>
    private int chatInfosIndex = 0;
    /// <summary>
    /// Built once on first use and never rebuilt, not even by Clear.
    /// </summary>
    private Dictionary<int, List<D_Emoj>> emojiDic;
    /// <summary>
    /// 128 is only the initial capacity; the size limit comes from MAX_CACHE_CHAT_COUNT.
    /// </summary>
    public List<ChatInfo> ChatInfos = new List<ChatInfo>(128); //聊天纪录存留最大数量


    #region 操作
    /// <summary>
    /// 系统初始化
    /// </summary>
    /// <returns></returns>
    public override bool Init()
    {
        return true;
    }

    /// <summary>
    /// 系统逻辑更新
    /// </summary>
    /// <param name="timespan"></param>
    public override void OnUpdate(float timespan)
    {
    }

    public override void Clear()
    {
        chatInfosIndex = 0;
        ChatInfos.Clear();
    }

    /// <summary>
    /// 退出系统
    /// </summary>
    public override void OnQuit()
    {
    }
    #endregion

    /// <summary>
    /// 获取表情listt
    /// </summary>
    /// <param name="vip"></param>
    /// <returns></returns>
    public List<D_Emoj> GetEmojiListByVip(int vip)
    {
        // Groups every D_Emoj row by its VipLevel, so a lookup is one dictionary access after the
        // first call.
        if (emojiDic == null)
        {
            emojiDic = new Dictionary<int, List<D_Emoj>>();
            for (int i = 0; i < D_Emoj.List.Count; i++)
            {
                List<D_Emoj> emojis;
                if (!emojiDic.TryGetValue(D_Emoj.List[i].VipLevel, out emojis))
                {
                    emojis = new List<D_Emoj>();
                    emojiDic[D_Emoj.List[i].VipLevel] = emojis;
                }
                emojis.Add(D_Emoj.List[i]);
            }
        }

        // An unknown level gets a fresh empty list, while a known level returns the cached list
        // itself, so changes to it change the cache.
        if (!emojiDic.ContainsKey(vip))
        {
            return new List<D_Emoj>();
        }

        return emojiDic[vip];
    }

    /// <summary>
    /// 往列表的尾部添加一个聊天纪录
    /// 如果当前的数量大于最大值了话，会覆盖头部的纪录
    /// </summary>
    /// <param name="Type"></param>
    /// <param name="SourceId"></param>
    /// <param name="SourceName"></param>
    /// <param name="Id"></param>
    /// <param name="content"></param>
    private ChatInfo PushChatInfo(ChatContentType Type, long SourceId, string SourceName, int Id, string content, bool forceNew = false)
    {
        ChatInfo info = null;
        // Trace: with 100 entries, RemoveRange removes 1, the oldest, and that same object is
        // refilled and appended, leaving 100; with 105 entries (possible after forced pushes), 6
        // are removed and the count returns to 100.
        if (ChatInfos.Count > MAX_CACHE_CHAT_COUNT && !forceNew)
        {
            info = ChatInfos[0];
            ChatInfos.RemoveRange(0, ChatInfos.Count - MAX_CACHE_CHAT_COUNT);
            info.Index = chatInfosIndex++;
            info.Type = Type;
            info.SenderId = SourceId;
            info.SenderName = SourceName;
            info.EmojiOrPhraseId = Id;
            info.ChatContent = content;
        }
        else
        {
            // When forceNew is true, which AddAChatInfo uses while Panel_Chat is open, no entry is
            // recycled and the list can grow past 100 until the next unforced push.
            info = new ChatInfo()
            {
                Index = chatInfosIndex++,
                Type = Type,
                SenderId = SourceId,
                SenderName = SourceName,
                EmojiOrPhraseId = Id,
                ChatContent = content
            };
        }
        ChatInfos.Add(info);
        return info;
    }

    /// <summary>
    /// 清理聊天纪录
    /// </summary>
    public void ClearCacheChatLog()
    {
        ChatInfos.Clear();
    }

    public void AddAChatInfo(ChatContentType type, long sourceid, string sourcename, int id, string content)
    {
        //往聊天系统推一把
        Panel_Chat tPanel;
        ChatInfo data = null;
        if (!GameApp.Gui.IsOpenUI<Panel_Chat>("Panel_Chat", out tPanel))
        {
            data = PushChatInfo(type, sourceid, sourcename, id, content);
        }
        else
        {
            // The entry later passed to the table panel is whatever AddChatLog returns, not
            // necessarily the pushed object.
            data = tPanel.AddChatLog(PushChatInfo(type, sourceid, sourcename, id, content, true));
        }
        //往牌桌系统推一把
        Panel_TexasTable tablePanel;
        // Entries with source id 0 are logged but not shown on the table.
        if (sourceid != 0 && GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out tablePanel))
        {
            tablePanel.ShowChatText(data);
        }
    }

    /// <summary>
    /// 请求发送默认文字或者表情
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    public void C2FReqSendDefault(int type, int id)
    {
        C2FReqSendDefaultMessage req = new C2FReqSendDefaultMessage();
        req.Type = type;
        req.Id = id;
        GameApp.Client.Send2Room(req);
    }

    /// <summary>
    /// 服务器广播默认文字或者表情
    /// </summary>
    /// <param name="msg"></param>
    public void F2CResSendDefault(F2CResSendDefaultMessage msg)
    {
        // The phrase or emoji is named only by Id, so no text is stored.
        AddAChatInfo((ChatContentType)msg.Type, msg.SourceId, msg.SourceName, msg.Id, string.Empty);
    }

    /// <summary>
    /// 请求发送玩家自己的话
    /// </summary>
    /// <param name="content"></param>
    public void C2FReqSendMySentence(string content)
    {
        C2FReqSendMySentenceMessage req = new C2FReqSendMySentenceMessage();
        req.Content = content;
        GameApp.Client.Send2Room(req);
    }

    /// <summary>
    /// 服务器广播玩家自己的话
    /// </summary>
    /// <param name="msg"></param>
    public void F2CResSendMySentence(F2CResSendMySentenceMessage msg)
    {
        // Free text uses Id 0 and carries its words in ChatContent.
        AddAChatInfo(ChatContentType.Text, msg.SourceId, msg.SourceName, 0, msg.Content);
    }


    /// <summary>
    /// 请求赠送礼物
    /// </summary>
    /// <param name="giftId"></param>
    /// <param name="targetId"></param>
    public void C2FReqSendGift(int giftId, long targetId)
    {
        C2FReqSendGiftMessage req = new C2FReqSendGiftMessage();
        req.GiftId = giftId;
        req.TargetId = targetId;
        GameApp.Client.Send2Room(req);
    }

    /// <summary>
    /// 服务器下发礼物信息
    /// </summary>
    /// <param name="msg"></param>
    public void F2CResSendGift(F2CResSendGiftMessage msg)
    {
        Panel_TexasTable tPanel;
        // Gift effects are only shown when the table panel is open; otherwise the message is
        // dropped.
        if (!GameApp.Gui.IsOpenUI<Panel_TexasTable>("Panel_TexasTable", out tPanel)) { return; }
        tPanel.ShowSendGiftEffect(msg.SourceId, msg.GiftId, msg.TargetIds);
    }


    /// <summary>
    /// 请求 禁言某玩家
    /// </summary>
    /// <param name="accountId"></param>
    public void C2GReqForbidTalk(long accountId)
    {
        C2GReqForbidTalkMessage request = new C2GReqForbidTalkMessage();
        request.AccountId = accountId;
        // Forbid-talk requests go to the game server, unlike the chat and gift requests sent to
        // the room.
        GameApp.Client.Send2Game(request);
    }

    /// <summary>
    /// 请求解除对某玩家的禁言
    /// </summary>
    /// <param name="accountId"></param>
    public void C2GReqCancelForbidTalk(long accountId)
    {
        C2GReqCancelForbidTalkMessage request = new C2GReqCancelForbidTalkMessage();
        request.AccountId = accountId;
        GameApp.Client.Send2Game(request);
    }

    /// <summary>
    /// 禁言某玩家的返回
    /// </summary>
    /// <param name="msg"></param>
    public void G2CSendFobidTalkResult(G2CSendFobidTalkResultMessage msg)
    {
    }
}
