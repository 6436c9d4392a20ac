/// <summary>
/// Kind of a chat entry; Emoji and Phrase are the preset types that C2FReqSendDefault carries as an int.
/// </summary>
public enum ChatContentType
{
    Text = 0,
    Emoji = 1,
    Phrase = 2,
}
