/*
 * Holds one chat log entry: the sender, the content type, and either free text or a table id that
 * names a phrase or an emoji.
 */
using SG;
using System;
using UnityEngine;

public class ChatInfo
{
    public int Index;
    public ChatContentType Type;
    public long SenderId;
    public string SenderName;
    private string m_content;
    public string ChatContent
    {
        get
        {
            if (Type == ChatContentType.Phrase)
            {
                // Phrase entries ignore the stored text, and an unknown phrase id gives an empty
                // string instead of failing.
                return D_Default_Sentence.Find(EmojiOrPhraseId) == null ? string.Empty : XLocale.Lan(D_Default_Sentence.Find(EmojiOrPhraseId).Content); 
            }
            else
            {
                return m_content;
            }            
        }
        set
        {
            m_content = value;
        }
    }
    public int EmojiOrPhraseId;
    public Sprite EmojiSprite
    {
        get { return GameApp.Gui.EmojiAtlas.GetSprite(D_Emoj.Find(EmojiOrPhraseId).Res); }
    }
    
}
