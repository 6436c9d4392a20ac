/*
 * Drives the table menu dropdown. It fills four localized options and maps the chosen index to one
 * of four events: cancel, away from keyboard, stand up or leave. Each click on the widget resets
 * the selection to index 0. While the Texas table panel is open, the click also enables or
 * disables the second and third items according to the table mode and the player's state.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Collections.Generic;
using XNetwork;

public class Widget_BackOperate : XUIWidget, IPointerClickHandler
{
	protected XDropdown mDrop;

    public event UnityAction OnCancelHandler;
    public event UnityAction OnAFKHandler;
    public event UnityAction OnStandUpHandler;
    public event UnityAction OnLeaveHandler;

	protected override void Awake()
	{
		base.Awake();
		mDrop = transform.GetComponent<XDropdown>();
	}

	protected override void Start()
	{
		base.Start();

		// The order of these options must match the indices that OnValueChanged tests.
		mDrop.AddOptions(new List<string>() { XLocale.Lan(ELang.TABLEMENU_1), XLocale.Lan(ELang.TABLEMENU_2), XLocale.Lan(ELang.TABLEMENU_3), XLocale.Lan(ELang.TABLEMENU_4) });
		mDrop.onValueChanged.AddListener(OnValueChanged);
	}

	void OnValueChanged( int value)
	{
		if (value == 0)
		{
            if (null == OnCancelHandler) return;
            OnCancelHandler();
		}
		else if (value == 1)
		{
            if (null == OnAFKHandler) return;
            OnAFKHandler();
		}
		else if (value == 2)
		{
            if (null == OnStandUpHandler) return;
            OnStandUpHandler();
        }
        else {
            if (null == OnLeaveHandler) return;
            OnLeaveHandler();
        }
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		mDrop.value = 0;
        Panel_TexasTable panel;
        if (GameApp.Gui.IsOpenUI<Panel_TexasTable> ("Panel_TexasTable", out panel))
        {
            if (panel.TableData.Model.Value == TexasPokerModel.Championship ||
				panel.TableData.Model.Value == TexasPokerModel.Dush ||
                panel.TableData.Model.Value == TexasPokerModel.Knockout)
            {
                // Championship, Dush and Knockout tables always disable both the away item and the
                // stand-up item.
                mDrop.SetItemEnable(1, false);
                mDrop.SetItemEnable(2, false);
            }
            else
            {
                // The non-short-circuit | joins two bools here: the away item is enabled only
                // while the player is Sit or Playing.
                mDrop.SetItemEnable(1, GameApp.MainPlayer.State == PlayerState.Sit | GameApp.MainPlayer.State == PlayerState.Playing);
                // Stand-up is enabled for any state whose enum value is greater than Sit.
                mDrop.SetItemEnable(2, GameApp.MainPlayer.State > PlayerState.Sit);
            }
        }
    }
}
