/*
 * Wraps an operation button with a pre-setting checkbox look. Both pre-setting states show the
 * background, only the checked state shows the foreground, and every other state hides both.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_TexasOperateBtn : Widget_TexasOperateBtnVw
{
	protected override void Awake()
	{
		base.Awake();
		mBtn = GetComponent<Button>();
		XTransform.ActiveGameobject(PreSettingBG, false);
		XTransform.ActiveGameobject(PreSettingFG, false);
	}
	TexasButtonState mState;
	protected Button mBtn;

	public TexasButtonState State
	{
		get { return mState; }
		set
		{
			// Assigning the current state again does nothing; Awake hides both images, so the look
			// starts out matching the not-pre-setting case.
			if (mState != value)
			{
				mState = value;
				XTransform.ActiveGameobject(PreSettingBG, mState == TexasButtonState.PreSettingChecked || mState == TexasButtonState.PreSettingUnchecked);
				XTransform.ActiveGameobject(PreSettingFG, mState == TexasButtonState.PreSettingChecked);
			}
		}
	}

    public Button Button
    {
        get { return mBtn; }
    }

	public Text Text
	{
		get { return ShowText; }
	}

    public bool IsEnable
    {
        set
        {
            XTransform.IsEnable(Button, value);
        }
    }
}
