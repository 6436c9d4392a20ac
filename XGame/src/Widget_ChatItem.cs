/*
 * Renders one chat entry, both as a history line and as a clickable preset emoji or phrase cell.
 * SetChatInfo shows a history entry, either text or phrase as formatted sender and content, or
 * emoji as a sender label plus sprite, with the button off. SetDefault shows a preset cell with
 * the button on. Each display path sets mWidth and mHeight and resizes the rect, and Panel_Chat
 * stacks items by Height. Clicking a preset checks the VIP tier for emojis, then sends the preset
 * and closes the chat panel.
 */
using SG;
using UnityEngine.UI;
using UnityEngine;

public class Widget_ChatItem : Widget_ChatItemVw
{
    private long mSenderId;
    private string mSenderName;
    /// <summary>
    /// Starts at the 400-unit text width, and emoji cells shrink it to 100.
    /// </summary>
    private float mWidth = 400f;
    /// <summary>
    /// Stays 0 until a display method runs.
    /// </summary>
    private float mHeight;
    /// <summary>
    /// Type and id of the shown preset, both sent on click, with (int)type as the wire value.
    /// </summary>
    private ChatContentType type;
    private int id;
    private Button btn;
    private Image img;

    public float Height
    {
        get
        {
            return mHeight;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        btn = GetComponent<Button>();
        img = GetComponent<Image>();
        btn.onClick.AddListener(OnPointerClick);
    }

    private void RefreshSize()
    {
        Vector2 size = (this.transform as RectTransform).sizeDelta;
        size.x = mWidth;
        size.y = mHeight;
        (this.transform as RectTransform).sizeDelta = size;
    }

    public void SetChatInfo(ChatInfo info)
    {
        type = info.Type;
        // History lines are not clickable, and the preset display methods switch the button back
        // on.
        btn.IsEnable(false);
        switch (info.Type)
        {
            case ChatContentType.Text:
            case ChatContentType.Phrase:
                ShowChatText(info);
                break;
            case ChatContentType.Emoji:
                ShowChatEmoji(info);
                break;
            default:
                break;
        }
    }

    public void SetDefault(ChatContentType type, int id)
    {
        switch (type)
        {
            case ChatContentType.Emoji:
                ShowDefaultEmoji(id);
                break;
            case ChatContentType.Phrase:
                ShowDefaultPhrase(id);
                break;
            // Free text has no preset view, so the cell is left unchanged.
            case ChatContentType.Text:
            default:
                break;
        }
    }

    private void ShowDefaultEmoji(int id)
    {
        Emoji.ActiveGameobject(true);
        ChatText.ActiveGameobject(false);
        Line.ActiveGameobject(false);
        D_Emoj emoji = D_Emoj.Find(id);
        // An unknown id leaves the button state, type, id and size as they were.
        if (emoji == null)
        {
            return;
        }
        type = ChatContentType.Emoji;
        btn.IsEnable(true);
        this.id = id;
        Emoji.sprite = GameApp.Gui.EmojiAtlas.GetSprite(emoji.Res);
        Emoji.rectTransform.anchoredPosition = Vector2.zero;
        // The image is set to 100x100, and the cell is 100 wide with its height taken from the
        // image's preferred height.
        Emoji.rectTransform.sizeDelta = Vector2.one * 100f;
        mHeight = Emoji.preferredHeight;
        mWidth = 100;
        RefreshSize();
    }

    private void ShowDefaultPhrase(int id)
    {
        Emoji.ActiveGameobject(false);
        ChatText.ActiveGameobject(true);
        Line.ActiveGameobject(true);
        D_Default_Sentence phrase = D_Default_Sentence.Find(id);
        if (phrase == null)
        {
            return;
        }
        this.id = id;
        type = ChatContentType.Phrase;
        btn.IsEnable(true);
        ChatText.text = XLocale.Lan(phrase.Content);
        Vector2 pos = Vector2.zero;
        // Centres the text vertically in the 50-unit row; for example, a preferred height of 30
        // gives y = -(50 - 30) / 2 = -10.
        pos.y = -(50 - ChatText.preferredHeight) / 2f;
        ChatText.rectTransform.anchoredPosition = pos;
        mHeight = 50f;
        mWidth = 400;
        RefreshSize();
    }

    private void ShowChatText(ChatInfo info)
    {
        mSenderId = info.SenderId;
        mSenderName = info.SenderName;
        Emoji.ActiveGameobject(false);
        ChatText.ActiveGameobject(true);
        Line.ActiveGameobject(false);
        // Formats the sender name and content with locale entry 1058, and the height follows the
        // text's preferred height.
        ChatText.text = XLocale.Format(1058, info.SenderName, info.ChatContent);
        ChatText.rectTransform.anchoredPosition = Vector2.zero;
        mHeight = ChatText.preferredHeight;
        mWidth = 400;
        RefreshSize();
    }

    private void ShowChatEmoji(ChatInfo info)
    {
        mSenderId = info.SenderId;
        mSenderName = info.SenderName;
        Emoji.ActiveGameobject(true);
        ChatText.ActiveGameobject(true);
        Line.ActiveGameobject(false);
        // Only the sender label is formatted, and the sprite is then placed at x equal to the
        // label's preferred width.
        ChatText.text = XLocale.Format(1058, info.SenderName, string.Empty);
        Emoji.sprite = info.EmojiSprite;
        Emoji.SetNativeSize();
        Emoji.transform.SetLocalX(ChatText.preferredWidth);
        Vector2 pos = ChatText.rectTransform.anchoredPosition;
        // Lines up the label's vertical centre with the emoji's; for example, an emoji 60 high and
        // text 24 high give y = -(60 - 24) * 0.5 = -18.
        pos.y = -(Emoji.preferredHeight - ChatText.preferredHeight) * 0.5f;
        ChatText.rectTransform.anchoredPosition = pos;
        mHeight = Emoji.preferredHeight;
        mWidth = 400;
        RefreshSize();
    }

    /// <summary>
    /// Only preset cells reach this, since SetChatInfo disables the button. An emoji above the
    /// player's VIP level shows a tip naming the required tier instead of sending.
    /// </summary>
    public void OnPointerClick()
    {
        if (type == ChatContentType.Emoji)
        {
            if(GameApp.MainPlayer.Vip < D_Emoj.Find(id).VipLevel)
            {
               Panel_SystemNotice.ShowTopTips(XLocale.Format(105,VipSystem.GetVipName(D_Emoj.Find(id).VipLevel)));
               return;
            }
        }
        // Sends the same (type, id) pair that the "#type id" chat command sends.
        GameApp.TxinteractionSystem.C2FReqSendDefault((int)type, id);
        GameApp.Gui.CloseUI("Panel_Chat", false);
    }
}
