/*
 * Steps through a chain of D_TrainingProcess records to show guide hints during training.
 * StartGuide picks the first record whose PartId matches, and DoGuide applies it: pause, chat
 * text, click-to-continue blocker and an optional trigger prefab. GuideCompleted runs when the
 * background is clicked or the prefab raises OnTrigerNext. It then either follows NextId or sets
 * the flag that other code polls through CanMoveNext. Completion, leaving and closing set time
 * back to normal speed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Panel_TxGuide : Panel_TxGuideVw
{
	/// <summary>
	/// Button on this panel's own root, enabled only for steps with ClickContinue == 1.
	/// </summary>
	private Button m_BgBlocker;
	private bool m_CanMoveNext;
	private D_TrainingProcess m_CachedData;

	protected override void Awake()
	{
		base.Awake();
		Widget_BackOperate.OnLeaveHandler += OnClickLeave;
		m_BgBlocker = GetComponent<Button>();
		m_BgBlocker.onClick.AddListener(OnClickBG);
	}

	private void OnClickBG()
	{
		if (m_CachedData != null)
		{
			if (m_CachedData.ClickContinue == 1)
			{
				GuideCompleted();
			}
		}
	}

	/// <summary>
	/// 完成引导
	/// </summary>
	private void GuideCompleted()
	{
		Time.timeScale = 1;
		// Removes the previous step's prefab before the next step can add its own.
		XTransform.DestroyChildren(ContentRoot);
		XTransform.ActiveGameobject(ShowGirlChatBG, false);
		if (m_CachedData != null)
		{
			// IsMoveNext == 1 ends the chain and lets the caller advance; any other value goes on
			// to NextId.
			if (m_CachedData.IsMoveNext == 1)
			{
				m_CanMoveNext = true;
			}
			else
			{
				ContinueGuide();
			}
		}
		else
		{
			m_CanMoveNext = true;
		}
	}

	private void OnClickLeave()
	{
		Time.timeScale = 1;
		// During training BreakTraining handles teardown; otherwise the panel leaves the table and
		// closes itself.
		if (GameApp.TrainingSystem.IsTraining)
		{
			GameApp.TrainingSystem.BreakTraining();
		}
		else
		{
			GameApp.Client.OnRecvMessage(new G2CTellClientFightServerLeaveTableMessage());
			GameApp.Gui.CloseUI(this);
		}
	}

	private void DoGuide()
	{
		if (m_CachedData != null)
		{
			if (m_CachedData.PauseGame == 1)
			{
				Time.timeScale = 0;
			}

			if (m_CachedData.ShowGirlTalk > 0)
			{
				XTransform.ActiveGameobject(ShowGirlChatBG, true);
				ShowGirlChatText.text = XLocale.Lan(m_CachedData.ShowGirlTalk);
			}
			else
			{
				XTransform.ActiveGameobject(ShowGirlChatBG, false);
			}

			XTransform.IsEnable(m_BgBlocker, m_CachedData.ClickContinue == 1);
			XTransform.ActiveGameobject(ShowGirlTipText, m_CachedData.ClickContinue == 1);
			if (!string.IsNullOrEmpty(m_CachedData.ContentSources))
			{
				// The prefab's OnTrigerNext event completes this step, in the same way a
				// background click does.
				GameObject origin = GameApp.Asset.Load<GameObject>("GUI/Prefabs/" + m_CachedData.ContentSources);
				var inst = XTransform.AddChild<TxTrainingTriger>(ContentRoot.gameObject, origin);
				if (inst)
				{
					inst.OnTrigerNext.AddListener(GuideCompleted);
				}
			}
		}
		else
		{
			// With no record left, completion sets m_CanMoveNext to true.
			GuideCompleted();
		}
	}

	public override void Close()
	{
		// Cleared so a background click after closing does nothing; time runs again if a paused step was showing.
		m_CachedData = null;
		Time.timeScale = 1;
		base.Close();
	}

	/// <summary>
	/// 开始指引
	/// </summary>
	public void StartGuide(int partId)
	{
		m_CanMoveNext = false;
		// The first record in list order with a matching PartId starts the chain.
		for (int i = 0; i < D_TrainingProcess.List.Count; i++)
		{
			if (D_TrainingProcess.List[i].PartId == partId)
			{
				m_CachedData = D_TrainingProcess.List[i];
				break;
			}
		}

		DoGuide();
	}

	/// <summary>
	/// 继续指引
	/// </summary>
	public void ContinueGuide()
	{
		m_CanMoveNext = false;
		m_CachedData = D_TrainingProcess.Find(m_CachedData.NextId);
		DoGuide();
	}

	public bool CanMoveNext()
	{
		return m_CanMoveNext;
	}
}
