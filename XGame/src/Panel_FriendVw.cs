/*
 * View base for the friend-list panel. In Awake it caches the close and bottom buttons, the toggle
 * group, the delete toggle and a LoopVerticalScrollRect list from fixed child paths, and leaves
 * all behavior to a subclass.
 */
using UnityEngine.UI;

public class Panel_FriendVw : XUIController
{
    protected Button CloseBtn;
    protected Button BottomBtn;
    protected Text BottomBtnText;
    protected ToggleGroup Group;
    protected Toggle DeleteBtn;
    protected LoopVerticalScrollRect ScrollView;


    protected override void Awake()
    {
        base.Awake();
        CloseBtn = XTransform.FindInChild(this.transform, "CloseBtn").GetComponent<Button>();
        // This path and the next keep a space after BottomBtn, and it is matched as written
        // against the child's name.
        BottomBtn = XTransform.FindInChild(this.transform, "BottomBtn ").GetComponent<Button>();
        BottomBtnText = XTransform.FindInChild(this.transform, "BottomBtn /BottomBtnText").GetComponent<Text>();
        Group = XTransform.FindInChild(this.transform, "Group").GetComponent<ToggleGroup>();
        DeleteBtn = XTransform.FindInChild(this.transform, "DeleteBtn").GetComponent<Toggle>();
        ScrollView = XTransform.FindInChild(this.transform, "Bg/ScrollView").GetComponent<LoopVerticalScrollRect>();
    }
}
