using UnityEngine.UI;

/// <summary>
/// View base for the new-mail notice that slides in at the table.
/// </summary>
public class Panel_MailNoticeVw : XUIController
{
    protected Image Bg;
    protected Image TitleImg;
    protected Text InfoText;

    protected override void Awake()
    {
        base.Awake();
        Bg = XTransform.FindInChild(this.transform, "Bg").GetComponent<Image>();
        TitleImg = XTransform.FindInChild(this.transform, "Bg/TitleImg").GetComponent<Image>();
        InfoText = XTransform.FindInChild(this.transform, "Bg/InfoText").GetComponent<Text>();
    }
}
