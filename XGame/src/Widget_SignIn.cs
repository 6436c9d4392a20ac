/*
 * Draws one day cell of the sign-in grid. SetData fixes the day, icon, reward amount and
 * backgrounds from the D_Sign row, and UpdateData derives the cell's state from RewardsSystem's
 * sign-in day count and today's flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_SignIn : Widget_SignInVw
{
	private enum SignInSate
	{
		//已领取
        SignIned = 0,
        LastSignInDay = 1,
        //未领取
        NotSignIn = 2,
        //可领取
        CanSignIn = 3,
    }

    public int Day { get; private set; }

    private SignInSate state;

    public void SetData(int day)
    {
        Day = day;
        Icon.sprite = RewardsSystem.GetSignInIcon(Day);
        D_Sign d = D_Sign.Find(Day);
        RewardData rewardData = CommonFunctions.ParseReward(d.SignRewards);
        // N0 adds group separators in the current culture, so 10000 shows as 10,000.
        NumText.text = rewardData.Num.ToString("N0");
        string bgName;
        string bottomBgName;
		// Chip rewards take one background pair, and any other reward type takes the other.
		if (rewardData.Type == PlayerAttributeType.CHIP)
		{
            bgName = "bottom_rank_1";
            bottomBgName = "bottom_11_1";
        }
		else
        {
            bgName = "bottom_rank_3";
            bottomBgName = "bottom_11_2";
		}
        Bg.sprite = GameApp.Gui.CommonAtlas.GetSprite(bgName);
        BottomBg.sprite = GameApp.Gui.CommonAtlas.GetSprite(bottomBgName);
    }

    public void UpdateData()
    {
        // Example with CurSignInDays 3 and no sign-in today: days 1 and 2 are SignIned, day 3 is
        // LastSignInDay, day 4 is CanSignIn, and day 5 on is NotSignIn.
        if (Day < GameApp.RewardsSystem.CurSignInDays)
        {
            state = SignInSate.SignIned;
        }
		else if (Day == GameApp.RewardsSystem.CurSignInDays)
		{
            state = SignInSate.LastSignInDay;
        }
        else if (Day == GameApp.RewardsSystem.CurSignInDays + 1 && !GameApp.RewardsSystem.TodayIsSignIn)
        {
            state = SignInSate.CanSignIn;

        }
        else
        {
            state = SignInSate.NotSignIn;
        }

        DayText.text = Day.ToString();
        XTransform.ActiveGameobject(PreSettingBG, state == SignInSate.SignIned || state == SignInSate.LastSignInDay);
        // In that example the check marks day 4; once today is signed it marks day 3 instead,
        // while PreSettingBG covers days 1 to 3 either way.
        XTransform.ActiveGameobject(CheckImg, state == SignInSate.CanSignIn || (GameApp.RewardsSystem.TodayIsSignIn && state == SignInSate.LastSignInDay));


    }
}
