/*
 * Keeps Facebook invite state: the per-invite and total prize limits read from D_Global on
 * entering the game, the friend list the invite panel shows, and today's invited accounts. The
 * button click opens the invite panel. Opening that panel resets the invited list, rebuilds the
 * friend list and opens Panel_Facebook_invite if it is not already open. Two send methods either
 * ask the server for invited friends or invite a list of accounts.
 */
using System.Collections.Generic;
using UnityEngine;

public class FaceBookSystem : KernelSystem
{
    public int MaxPrizeFriendNum;       //通过邀请朋友，获得最多奖励朋友的数量
    public int InvitePrizeNum;          //每次可以选择邀请的几个朋友


    public int TodayPrizeNum;           //今日已获得邀请奖励人数
    public List<string> InvitedListToday;   //今日已经赠送的账号
    public List<FacebookInfo> Facebook_friendsList; //好友邀请的好友列表

    //Facebook账号密码
    private string m_faceBookAccount;   //账号
    private string m_faceBookPassWord;  //密码

    public override void Clear()
    {

    }

    public override bool Init()
    {
        return true;
    }

    public override void OnQuit()
    {
    }

    public override void OnUpdate(float timespan)
    {

    }

    /// <summary>
    /// 每次进入游戏的初始化操作
    /// </summary> 
    public override void OnEnterGame()
    {
        // Both limits are re-read on every game entry, and Find's result is dereferenced directly,
        // so both D_Global rows must exist.
        InvitePrizeNum = D_Global.Find(GlobalConstValue.GlobalFacebookPerPrizeConfigID).IntVal;
        MaxPrizeFriendNum = D_Global.Find(GlobalConstValue.GlobalFacebookMaxPrizeConfigID).IntVal;
    }

    //点击FaceBook按钮
    public void OnFacebookBtnClick()
    {
        
        //是否已经绑定FaceBook账号
        bool isLoginFaceBook = true;
        if (isLoginFaceBook)
        {
            OpenFacebookFriendInvitePanel();
        }
        else
        {
            OpenFaceBookLoginPanel();
        }
    }

    public void OpenFaceBookLoginPanel()
    {
        if (!GameApp.Gui.IsOpenUI("Panel_Facebook_login"))
        {
            //没有绑定账号则打开登录手机号验证界面
            GameApp.Gui.OpenUI<Panel_Facebook_login>("Panel_Facebook_login");
        }

    }

    public bool OpenFacebookSDKLoginWin()
    {
        bool isLoginFaceBook = false;
        return isLoginFaceBook;
    }

    public bool OnLoginFacebook()
    {
        bool isLoginFaceBook = false;

        return isLoginFaceBook;
    }

    public void OpenFacebookFriendInvitePanel()
    {
        // Both lists are replaced each time the panel is opened, so the invited list starts empty
        // again.
        InvitedListToday = new List<string>();
        Facebook_friendsList = GetFacebookFriendList();

        // The panel is opened only if not already open, but the lists above are replaced either
        // way.
        if (!GameApp.Gui.IsOpenUI("Panel_Facebook_invite"))
        {
            GameApp.Gui.OpenUI<Panel_Facebook_invite>("Panel_Facebook_invite");
        }
    }

    List<FacebookInfo> GetFacebookFriendList()
    {
        List<FacebookInfo> friendsList = new List<FacebookInfo>();
        // Builds 50 entries with accounts and names numbered 0 to 49, each selected by default.
        for(int i=0; i<50;i++)
        {
            FacebookInfo info = new FacebookInfo();
            info.account = "aaa"+ i;
            info.name = "呢称" + i;
            info.headImg = "http://avatar.example/head/100.png";
            info.select = true;
            friendsList.Add(info);
        }

        return friendsList;
    }

    /// <summary>
    /// Facebook_friendsList stays null until OpenFacebookFriendInvitePanel has run, so this must be
    /// called after it.
    /// </summary>
    public void ChangeSelectState_Facebook_friendsList(bool selected)
    {
        for (int i = 0; i < Facebook_friendsList.Count; i++)
        {
            Facebook_friendsList[i].select = selected;
        }
    }


    public void C2GReqInvitedFBFriends()
    {
        GameApp.Client.Send2Game(new C2GReqInvitedFBFriendsMessage());
    }

    /// <summary>
    /// The account list is sent as given; nothing here checks it against InvitePrizeNum or
    /// TodayPrizeNum.
    /// </summary>
    public void C2GReqInviteFackBookFriends(List<string> list)
    {
        C2GReqInviteFackBookFriendsMessage message = new C2GReqInviteFackBookFriendsMessage();
        message.Friends = list;
        GameApp.Client.Send2Game(message);
    }
}

public class FacebookInfo
{
    public string account;
    public string name;
    public string headImg;
    public bool select;

    public FacebookInfo()
    {

    }

    public void SetData()
    {

    }

}
