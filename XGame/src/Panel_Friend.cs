using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The friend list. Opened from a table seat with ShowInvite = 1, its rows invite friends to the
/// table; otherwise they join a playing friend's table, and the delete toggle lets rows delete.
/// The tabs under Group (in ETab order) switch between these rows and the send-chips rows.
/// </summary>
public class Panel_Friend : Panel_FriendVw
{
    public enum ETab
    {
        Friend,
        SendChips,
    }

    /// <summary>Makes the send-chips rows; the scroll view's own source makes the friend rows.</summary>
    public LoopScrollPrefabSource SendChipsSource;
    private LoopScrollPrefabSource friendSource;
    private Toggle[] tabs = new Toggle[2];
    private ETab curTab;
    private bool isShowInvite;

    protected override void Awake()
    {
        base.Awake();
        CloseBtn.onClick.AddListener(Close);
        BottomBtn.onClick.AddListener(GameApp.FaceBookSystem.OnFacebookBtnClick);
        DeleteBtn.onValueChanged.AddListener(isOn => UpdateList());
        ScrollView.itemSource.OnInitializeItem += InitializeItem;
        friendSource = ScrollView.prefabSource;
        for (int i = 0; i < tabs.Length; i++)
        {
            ETab tab = (ETab)i;
            tabs[i] = Group.transform.GetChild(i).GetComponent<Toggle>();
            tabs[i].onValueChanged.AddListener(isOn => { if (isOn) ShowTab(tab); });
        }
    }

    public override void Open()
    {
        base.Open();
        isShowInvite = Property != null && Property.Int("ShowInvite") == 1;
        XTransform.ActiveGameobject(BottomBtn, !isShowInvite);
        XTransform.ActiveGameobject(DeleteBtn, !isShowInvite);
        tabs[(int)ETab.Friend].SetIsOnWithoutNotify(true);
        ShowTab(ETab.Friend);
        GameApp.FriendSystem.C2GReqFriendList();
    }

    private void ShowTab(ETab tab)
    {
        curTab = tab;
        UpdateList();
    }

    public void UpdateList()
    {
        ScrollView.ClearCells();
        ScrollView.prefabSource = curTab == ETab.SendChips ? SendChipsSource : friendSource;
        ScrollView.totalCount = GameApp.FriendSystem.Friends.Count;
        ScrollView.RefillCells();
    }

    private void InitializeItem(Transform item, int index)
    {
        if (curTab == ETab.SendChips)
        {
            item.gameObject.FindOrCreateComponent<Widget_SendChips>().SetData(GameApp.FriendSystem.Friends[index], index);
            return;
        }
        Widget_Friend widget = item.gameObject.FindOrCreateComponent<Widget_Friend>();
        widget.SetData(GameApp.FriendSystem.Friends[index], index, isShowInvite);
        widget.IsDelete = DeleteBtn.isOn && !isShowInvite;
        widget.DeleteFriendAction = UpdateList;
    }
}
