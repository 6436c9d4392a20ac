/*
 * Shows an incoming table invitation from a friend and counts it down. SetData stores the fight
 * server id and table token, starts the countdown at TOTAL_LEFTTIME and fills in the invitor's
 * details. Update then lowers leftTime once per unscaled second and closes the panel at zero.
 * Accepting joins the table directly with the stored server id and token, and refusing reports 0
 * with the invitor id. Both buttons close the panel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Panel_InviteFromFriend : Panel_InviteFromFriendVw
{
    // 剩余时间
    private const int TOTAL_LEFTTIME = 10;

    private int m_fightServerId;
    private string m_tableToken;
    private long m_invitorId;
    private Color initCarryChipsColor;

    private float timeNode;
    private long m_leftTime;
    /// <summary>
    /// Setting this property also writes the value into the LeftTime text, so every decrement
    /// refreshes the display.
    /// </summary>
    private long leftTime
    {
        get { return m_leftTime; }
        set
        {
            m_leftTime = value;
            XUIUtility.Format(LeftTime, m_leftTime);
        }
    }

    protected override void Awake()
    {
        base.Awake();

        CloseBtn.onClick.AddListener(Close);
        OkBtn.onClick.AddListener(OnOk);
        RefuseBtn.onClick.AddListener(OnRefuse);
        // Stores the prefab's color so UpdateInfo can restore it after an earlier invitation
        // turned the range red.
        initCarryChipsColor = CarryChips.color;
    }

    void Update()
    {
        // 倒计时
        if (leftTime > 0)
        {
            // Unscaled time keeps the countdown independent of Time.timeScale. For example, at 60
            // fps about 60 frames pass before timeNode reaches 1 and leftTime drops from 10 to 9.
            timeNode += Time.unscaledDeltaTime;
            if (timeNode >= 1f)
            {
                // Resetting to 0 instead of subtracting 1 drops any time past the full second in
                // that frame.
                timeNode = 0f;
                leftTime--;
                if (leftTime <= 0)
                {
                    Close();
                }
            }
        }
    }

    private void OnOk()
    {
        GameApp.RoomSystem.C2GReqJoinTableDirectly(m_fightServerId, m_tableToken);
        Close();
    }

    /// <summary>
    /// Refusing sends 0 with the invitor id and closes the panel.
    /// </summary>
    private void OnRefuse()
    {
        GameApp.RoomSystem.C2GAgreeInviteJoinTableClientToGame(0, m_invitorId);
        Close();
    }

    private void UpdateInfo(FriendBrief invitorInfo, long bigblind, long lowertake, long uppertake)
    {
        m_invitorId = invitorInfo.PlayerId;
        XUIUtility.Format(PlayerName, invitorInfo.Name);
        XUIUtility.Format(PlayerLevel, invitorInfo.Level);
        XUIUtility.Format(Chips, TexasUtility.ToChipString(invitorInfo.Chips));
        int headIconId;
        // A HeadIcon that parses as an int is looked up as a built-in head sprite. Any other
        // string is handed to XDownloadTexture as a URL.
        if (!int.TryParse(invitorInfo.HeadIcon, out headIconId))
        {
            HeadIcon.GetComponent<XDownloadTexture>().URL = invitorInfo.HeadIcon;
        }
        else
        {
            HeadIcon.sprite = PlayerSystem.GetPlayerHeadIcon(invitorInfo.HeadIcon);
        }

        VipIcon.sprite = VipSystem.GetVipIcon(invitorInfo.VipLevel);
        XUIUtility.Format(BlindText, TexasUtility.ToChipString(bigblind));
        XUIUtility.Format(CarryChips, TexasUtility.ToChipString(lowertake) + "-" + TexasUtility.ToChipString(uppertake));
        // The buy-in range turns red when the local player's chips are below the minimum, for
        // example 500 chips against a lowertake of 1000.
        CarryChips.color = GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < lowertake ? Color.red : initCarryChipsColor;
        XTransform.ActiveGameobject(Watch, invitorInfo.ShowWatch == 1);
    }

    public void SetData(FriendBrief invitorInfo, int fightServerId, string tableToken, long bigblind, long lowertake, long uppertake)
    {
        m_fightServerId = fightServerId;
        m_tableToken = tableToken;

        // A repeated SetData restarts the countdown at 10 seconds.
        leftTime = TOTAL_LEFTTIME;
        UpdateInfo(invitorInfo, bigblind, lowertake, uppertake);
    }

}
