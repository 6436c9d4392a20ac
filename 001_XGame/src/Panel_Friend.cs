using UnityEngine;

/// <summary>
/// The friend list. Opened from a table seat with ShowInvite = 1, its rows invite friends to the
/// table; otherwise they join a playing friend's table, and the delete toggle lets rows delete.
/// </summary>
public class Panel_Friend : Panel_FriendVw
{
    private bool isShowInvite;

    protected override void Awake()
    {
        base.Awake();
        CloseBtn.onClick.AddListener(Close);
        BottomBtn.onClick.AddListener(GameApp.FaceBookSystem.OnFacebookBtnClick);
        DeleteBtn.onValueChanged.AddListener(isOn => UpdateList());
        ScrollView.itemSource.OnInitializeItem += InitializeItem;
    }

    public override void Open()
    {
        base.Open();
        isShowInvite = Property != null && Property.Int("ShowInvite") == 1;
        XTransform.ActiveGameobject(BottomBtn, !isShowInvite);
        XTransform.ActiveGameobject(DeleteBtn, !isShowInvite);
        UpdateList();
        GameApp.FriendSystem.C2GReqFriendList();
    }

    public void UpdateList()
    {
        ScrollView.ClearCells();
        ScrollView.totalCount = GameApp.FriendSystem.Friends.Count;
        ScrollView.RefillCells();
    }

    private void InitializeItem(Transform item, int index)
    {
        Widget_Friend widget = item.gameObject.FindOrCreateComponent<Widget_Friend>();
        widget.SetData(GameApp.FriendSystem.Friends[index], index, isShowInvite);
        widget.IsDelete = DeleteBtn.isOn && !isShowInvite;
        widget.DeleteFriendAction = UpdateList;
    }
}
