/*
 * Builds toggle rows from FaceBookSystem.Facebook_friendsList and keeps each row's toggle in step
 * with its entry's select flag. Invite sends the chosen accounts. Rows are created once and
 * reused: UpdateList adds rows only when the list grows and hides any extra ones. The select-all
 * toggle sets the flag on every friend through FaceBookSystem and then redraws. Invite records the
 * accounts in InvitedListToday, sends the request and closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Invites Facebook friends: one row per friend (copies of the Content's FriendItem child) with a
/// select toggle, a select-all toggle, and Invite sending at most InvitePrizeNum not yet invited today.
/// </summary>
public class Panel_Facebook_invite : XUIController
{
    protected Button CloseBtn;
    protected Button InviteBtn;
    protected Toggle SelectAllToggle;
    protected Transform Content;
    private Transform template;
    /// <summary>
    /// Holds each row's SelectToggle. UpdateList treats the toggle's parent as the row, so
    /// SelectToggle must sit directly under the FriendItem root.
    /// </summary>
    private readonly List<Toggle> rows = new List<Toggle>();

    protected override void Awake()
    {
        base.Awake();
        CloseBtn = XTransform.FindInChild(this.transform, "CloseBtn").GetComponent<Button>();
        InviteBtn = XTransform.FindInChild(this.transform, "InviteBtn").GetComponent<Button>();
        SelectAllToggle = XTransform.FindInChild(this.transform, "SelectAllToggle").GetComponent<Toggle>();
        Content = XTransform.FindInChild(this.transform, "Bg/ScrollView/Viewport/Content");
        template = XTransform.FindInChild(Content, "FriendItem");
        // Hides the template so it never shows as a row itself. UpdateList switches on each copy
        // it uses.
        XTransform.ActiveGameobject(template, false);
        CloseBtn.onClick.AddListener(Close);
        InviteBtn.onClick.AddListener(OnInvite);
        SelectAllToggle.onValueChanged.AddListener(isOn =>
        {
            GameApp.FaceBookSystem.ChangeSelectState_Facebook_friendsList(isOn);
            UpdateList();
        });
    }

    public override void Open()
    {
        base.Open();
        SelectAllToggle.SetIsOnWithoutNotify(true);  // the list opens all selected
        UpdateList();
    }

    private void UpdateList()
    {
        List<FacebookInfo> friends = GameApp.FaceBookSystem.Facebook_friendsList;
        for (int i = 0; i < friends.Count; i++)
        {
            if (i >= rows.Count)
            {
                // Copies the index for each row. Closures over the for variable i would all share
                // one variable and see its final value.
                int index = i;
                Transform row = XTransform.AddChild(Content.gameObject, template.gameObject).transform;
                Toggle toggle = XTransform.FindInChild(row, "SelectToggle").GetComponent<Toggle>();
                // The listener writes by position into whatever list FaceBookSystem holds at that
                // moment, so row 2 always edits entry 2.
                toggle.onValueChanged.AddListener(isOn => GameApp.FaceBookSystem.Facebook_friendsList[index].select = isOn);
                rows.Add(toggle);
            }
            Transform item = rows[i].transform.parent;
            XTransform.ActiveGameobject(item, true);
            XTransform.FindInChild(item, "NameText").GetComponent<Text>().text = friends[i].name;
            // If the value changes, this fires the row's listener, which writes the same value
            // back to the entry.
            rows[i].isOn = friends[i].select;
        }
        for (int i = friends.Count; i < rows.Count; i++)
        {
            XTransform.ActiveGameobject(rows[i].transform.parent, false);
        }
    }

    private void OnInvite()
    {
        FaceBookSystem fb = GameApp.FaceBookSystem;
        List<string> accounts = new List<string>();
        foreach (FacebookInfo info in fb.Facebook_friendsList)
        {
            // Takes selected accounts not already invited today, in list order, up to
            // InvitePrizeNum. Example: InvitePrizeNum is 3 and five are selected, one of them
            // already invited; the first three of the other four are sent.
            if (info.select && !fb.InvitedListToday.Contains(info.account) && accounts.Count < fb.InvitePrizeNum)
            {
                accounts.Add(info.account);
            }
        }
        // With nothing to send, the panel stays open and no request goes out.
        if (accounts.Count == 0)
        {
            return;
        }
        // Recorded so these accounts are skipped by later invites today.
        fb.InvitedListToday.AddRange(accounts);
        fb.C2GReqInviteFackBookFriends(accounts);
        Close();
    }
}
