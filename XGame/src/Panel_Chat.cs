/*
 * Runs the chat panel, where three toggles switch between an emoji grid filtered by VIP tier, a
 * list of preset phrases and a history view built from the interaction system's chat log. History
 * item views come from a prefab pool. They are stacked from the last log entry backwards until the
 * viewport is filled, extended on scroll, and returned to the pool when the history tab is turned
 * off or the panel closes. The send button sends free text, or, for input shaped like "#type id",
 * a preset phrase or emoji request.
 */
using SG;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Panel_Chat : Panel_ChatVw
{
    private string input;
    // ----------------------------------------
    private List<RectTransform> ChatItems = new List<RectTransform>();
    private Vector3[] ViewWorldCorners = new Vector3[4];
    // ----------------------------------------
    public LoopScrollPrefabSource prefabSource;
    private List<ChatInfo> ChatInfos;
    /// <summary>
    /// Index of the next log entry to turn into a history item. It counts down from the last entry
    /// and is -1 once all entries are shown.
    /// </summary>
    private int upperIndex;
    // -----------------------
    private int curEmojiVipLv;

    protected override void Awake()
    {
        base.Awake();
        SendBtn.onClick.AddListener(OnClickSend);
        ChatContent.onValueChanged.AddListener(OnValueChanged);
        // The pool must be ready before AddChatItem asks prefabSource for an object.
        prefabSource.InitPool();
        // Taken once from the interaction system, and history views index into this list by
        // position.
        ChatInfos = GameApp.TxinteractionSystem.ChatInfos;
        EmojiScrollRect.itemSource.OnInitializeItem += InitializeEmoji;
        PhraseContent.itemSource.OnInitializeItem += InitializePhrase;
        // 切换菜单功能
        EmojiToggle.onValueChanged.AddListener(OnEmojiToggle);
        PhraseToggle.onValueChanged.AddListener(OnPhraseToggle);
        HistoryToggle.onValueChanged.AddListener(OnHistoryToggle);
        EmojiToggleGroup.OnToggleValueChange += OncurEmojiVipLvChange;
    }

    /// <summary>
    /// Maps the emoji tab index to a VIP tier: tab 1 shows tier 2, tab 2 shows tier 4, and any
    /// other tab shows tier 1. Toggle-off events are ignored, so only the newly selected tab
    /// rebuilds the grid.
    /// </summary>
    private void OncurEmojiVipLvChange(int index, bool isOn)
    {
        if (isOn)
        {
            switch (index)
            {
                case 1:
                    curEmojiVipLv = 2;
                    break;

                case 2:
                    curEmojiVipLv = 4;
                    break;

                default:
                    curEmojiVipLv = 1;
                    break;
            }
            // Cells are cleared before the count changes, so each refilled cell goes through
            // InitializeEmoji again with the new tier's list.
            EmojiScrollRect.ClearCells();
            EmojiScrollRect.totalCount = GameApp.TxinteractionSystem.GetEmojiListByVip(curEmojiVipLv).Count;
            EmojiScrollRect.RefillCells();
        }
    }

    private void OnPhraseToggle(bool isOn)
    {
        if (isOn)
        {
            // The cell count equals the preset sentence table size, and InitializePhrase maps each
            // cell index to the same table row.
            PhraseContent.totalCount = D_Default_Sentence.List.Count;
            PhraseContent.RefillCells();
        }
        else
        {
            PhraseContent.ClearCells();
        }
    }

    private void OnHistoryToggle(bool isOn)
    {
        if (isOn)
        {
            // Restarts from the last log entry, and UpdateContent then walks towards index 0.
            upperIndex = ChatInfos.Count - 1;
            UpdateContent();
        }
        else
        {
            // 释放
            ChatItems.ForEach(t =>
            {
                ResourceManager.ReturnObjectToPool(t.gameObject);
            });
            ChatItems.Clear();
            // Collapses and resets the content rect, so the next UpdateContent starts from an
            // empty area.
            ChatContent.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0f);
            ChatContent.content.anchoredPosition = Vector2.zero;
        }
    }

    private void OnEmojiToggle(bool isOn)
    {
        if (isOn)
        {
            EmojiScrollRect.totalCount = GameApp.TxinteractionSystem.GetEmojiListByVip(curEmojiVipLv).Count;
            EmojiScrollRect.RefillCells();
        }
        else
        {
            EmojiScrollRect.ClearCells();
        }
    }

    protected override void Start()
    {
        base.Start();
        // refsh emoji
        OncurEmojiVipLvChange(0, true);
    }

    private void InitializePhrase(Transform item, int index)
    {
        Widget_ChatItem widget_Chat = item.GetComponent<Widget_ChatItem>();
        widget_Chat.SetDefault(ChatContentType.Phrase, D_Default_Sentence.List[index].SentenceId);
    }

    private void InitializeEmoji(Transform item, int index)
    {
        Widget_ChatItem widget_Chat = item.GetComponent<Widget_ChatItem>();
        // The index refers to the current tier's list, so it must come from the same tier used for
        // totalCount.
        widget_Chat.SetDefault(ChatContentType.Emoji, GameApp.TxinteractionSystem.GetEmojiListByVip(curEmojiVipLv)[index].EmojId);
    }

    /// <summary>
    /// Runs on every scroll of the history view and adds older entries while the content does not
    /// yet cover the viewport.
    /// </summary>
    private void OnValueChanged(Vector2 position)
    {
        UpdateContent();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ChatInfos = null;
    }
    

    private void OnClickSend()
    {
        // Trimming first makes whitespace-only input count as empty.
        input = this.TextInput.text.Trim();
        if (string.IsNullOrEmpty(input))
        {
            Panel_SystemNotice.ShowTopTips(XLocale.Lan(1056));
            return;
        }
        input = this.FilterSensitiveInformation(input);
        // Command shortcut: "#2 15" splits on '#' and space into "2" and "15" and sends type 2
        // with id 15. Any other shape falls through and is sent as ordinary text.
        if (input.StartsWith("#"))
        {
            string[] cmd = input.Split("# ".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            int type;
            int id;
            if (cmd.Length == 2 && int.TryParse(cmd[0], out type) && int.TryParse(cmd[1], out id))
            {
                GameApp.TxinteractionSystem.C2FReqSendDefault(type, id);
                // The command path clears the input but leaves the panel open, unlike the text
                // path below.
                TextInput.text = string.Empty;
                return;
            }
        }
        // 发送文字信息
        GameApp.TxinteractionSystem.C2FReqSendMySentence(input);
        Close();
        TextInput.text = string.Empty;
    }

    private string FilterSensitiveInformation(string input)
    {
        return input;
    }

    /// <summary>
    /// Each pass adds the entry at upperIndex as the top item and moves one entry older. It stops
    /// when every entry is shown or the content offset plus height reaches the viewport height plus
    /// 20. For example, with a viewport of 600, an offset of 0 and a height of 500, 620 &gt; 500,
    /// so it continues.
    /// </summary>
    private void UpdateContent()
    {
        // 直接更新一部分数据
        while (upperIndex >= 0 && ChatContent.viewport.rect.height + 20f > ChatContent.content.anchoredPosition.y + ChatContent.content.sizeDelta.y)
        {
            Vector2 size = ChatContent.content.sizeDelta;
            size.Set(ChatContent.content.sizeDelta.x, ChatContent.content.sizeDelta.y + AddChatItem(ChatInfos[upperIndex], true) + ChatContent.verticalScrollbarSpacing);
            --upperIndex;
        }
    }

    /// <summary>
    /// Takes a pooled item, parents it under the history content with its local layout kept, fills
    /// it from info and returns its height. With upper set, the item goes first both in the
    /// hierarchy and in ChatItems, so older entries sit above newer ones; otherwise it is appended
    /// at the bottom.
    /// </summary>
    private float AddChatItem(ChatInfo info, bool upper = false)
    {
        RectTransform rte = prefabSource.GetObject().GetComponent<RectTransform>();
        rte.transform.SetParent(ChatContent.content, false);
        rte.gameObject.SetActive(true);
        Widget_ChatItem item = rte.GetComponent<Widget_ChatItem>();
        item.SetChatInfo(info);
        if (upper)
        {
            item.transform.SetAsFirstSibling();
            ChatItems.Insert(0, rte);
        }
        else
        {
            ChatItems.Add(rte);
        }
        return item.Height;
    }

    /// <summary>
    /// Replays each tab toggle that is on, because Close cleared every list and history item and
    /// they are rebuilt only through these handlers.
    /// </summary>
    public override void Open()
    {
        base.Open();
        if (EmojiToggle.isOn)
        {
            this.EmojiToggle.onValueChanged.Invoke(EmojiToggle.isOn);
        }

        if (PhraseToggle.isOn)
        {
            PhraseToggle.onValueChanged.Invoke(PhraseToggle.isOn);
        }

        if (HistoryToggle.isOn)
        {
            HistoryToggle.onValueChanged.Invoke(HistoryToggle.isOn);
        }
    }

    /// <summary>
    /// Clears both recycling lists and returns the history items to the pool before the base close.
    /// </summary>
    public override void Close()
    {
        this.EmojiScrollRect.ClearCells();
        this.PhraseContent.ClearCells();
        // 释放
        ChatItems.ForEach(t =>
        {
            ResourceManager.ReturnObjectToPool(t.gameObject);
        });
        ChatItems.Clear();
        base.Close();
    }

    /// <summary>
    /// Adds a new entry at the bottom of the history only while the history view is active in the
    /// hierarchy; otherwise no view is made. Returns info unchanged.
    /// </summary>
    public ChatInfo AddChatLog(ChatInfo info)
    {
        if (this.ChatContent.gameObject.activeInHierarchy)
        {
            AddChatItem(info);
        }
        return info;
    }

}
