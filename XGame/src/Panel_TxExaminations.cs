/*
 * Runs a multiple-choice quiz in this panel and routes the player to the next training stage.
 * StartExamination shows an intro screen, and its OK click sets the question id to 1 and calls
 * RefreshExaminationContent. That method loads the record, fills the toggles and rebinds OK to
 * compare the chosen toggle with the stored answer index. A right answer moves to the next
 * consecutive id, and the first id with no record ends the quiz as passed. A wrong answer ends it
 * as failed. Each screen replaces the OK button's listeners, so only the latest handler runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class Panel_TxExaminations : Panel_TxExaminationsVw
{
	/// <summary>
	/// Id of the current D_TrainingExamination record; ids are walked one by one from 1.
	/// </summary>
	private int m_QuestionId;
	/// <summary>
	/// Toggle index of the correct option, copied from the record so the OK handler can check it.
	/// </summary>
	private int m_RightAnswer;

	protected override void Awake()
	{
		base.Awake();
		// OK starts disabled on each question, and this subscription re-enables it once a
		// selection is made.
		ToggleGroup.OnToggleValueChange += OnMakeASelection;
	}

	/// <summary>
	/// 做出回答
	/// </summary>
	private void OnMakeASelection(int index, bool isOn)
	{
		// Toggles report turning off as well, so only the turning-on event unlocks OK.
		if (isOn)
		{
			XTransform.IsEnable(OkBtn, true);
		}
	}

	/// <summary>
	/// 回答是否正确
	/// </summary>
	private bool CheckAnswerIsRight()
	{
		return ToggleGroup.GetToggle(m_RightAnswer).isOn;
	}

	/// <summary>
	/// 刷新考题
	/// </summary>
	private void RefreshExaminationContent()
	{
		D_TrainingExamination data = D_TrainingExamination.Find(m_QuestionId);
		if (data == null)
		{
			ShowPassTheExamination();
			return;
		}

		QuestionText.text = XLocale.Lan(data.Question);

		// Each entry of Options is itself an array whose element [1] is a string holding a locale
		// id; toggle i shows option i.
		JArray options = JsonConvert.DeserializeObject<JArray>(data.Options);
		if (options != null)
		{
			XTransform.ActiveGameobject(ToggleGroup, true);
			// Switch-off is allowed for a moment so every toggle can be cleared, then forbidden
			// again so a made choice cannot be undone to nothing.
			ToggleGroup.allowSwitchOff = true;
			for (int i = 0; i < options.Count; i++)
			{
				ToggleGroup.GetToggle(i).GetComponentInChildren<Text>().text = XLocale.Lan(int.Parse((string)options[i][1]));
				ToggleGroup.GetToggle(i).isOn = false;
			}

			ToggleGroup.allowSwitchOff = false;
			XTransform.IsEnable(OkBtn, false);
		}

		m_RightAnswer = data.Answer;
		// The old handler is removed first; otherwise one click would run the previous question's
		// check as well.
		OkBtn.onClick.RemoveAllListeners();
		OkBtn.onClick.AddListener(() =>
		{
			if (CheckAnswerIsRight())
			{
				// A missing next id makes the recursive refresh fall through to the pass screen.
				m_QuestionId++;
				RefreshExaminationContent();
			}
			else
			{
				ShowLoseTheExamination();
			}
		});
	}

	/// <summary>
	/// 本次考试已过
	/// </summary>
	private void ShowPassTheExamination()
	{
		// The pass and fail screens both send this reward request with 0, so finishing the quiz
		// either way sends it.
		GameApp.TrainingSystem.C2GReqReceiveTrainingReward(0);
		XTransform.ActiveGameobject(ToggleGroup, false);
		QuestionText.text = XLocale.Lan(1348);
		XTransform.IsEnable(OkBtn, true);
		OkBtn.onClick.RemoveAllListeners();
		OkBtn.onClick.AddListener(() =>
		{
			Close();
			SDKHelper.SendStatisticsEvent(SDKHelper.SDKEventType.CompletedExamination);
		});
	}

	/// <summary>
	/// 答题失败
	/// </summary>
	private void ShowLoseTheExamination()
	{
		GameApp.TrainingSystem.C2GReqReceiveTrainingReward(0);
		XTransform.ActiveGameobject(ToggleGroup, false);
		QuestionText.text = XLocale.Lan(1349);
		XTransform.IsEnable(OkBtn, true);
		OkBtn.onClick.RemoveAllListeners();
		OkBtn.onClick.AddListener(() =>
		{
			Close();
			SDKHelper.SendStatisticsEvent(SDKHelper.SDKEventType.CompletedExamination);
			// Failing closes the panel and sends the player back to TxTrainingPart1.
			GameApp.TrainingSystem.StartTraining(new TxTrainingPart1());
		});
	}

	/// <summary>
	/// 显示开始考试
	/// </summary>
	private void ShowStartExamination()
	{
		XTransform.ActiveGameobject(ToggleGroup, false);
		QuestionText.text = XLocale.Lan(1350);
		XTransform.IsEnable(OkBtn, true);
		OkBtn.onClick.RemoveAllListeners();
		OkBtn.onClick.AddListener(() =>
		{
			// Set here, not in StartExamination, so each click on start begins again from the
			// first question.
			m_QuestionId = 1;
			RefreshExaminationContent();
		});
	}

	/// <summary>
	/// 开始考试
	/// </summary>
	public void StartExamination()
	{
		ShowStartExamination();
	}

	/// <summary>
	/// 这完成第一部分
	/// </summary>
	public void PassPart1()
	{
		GameApp.Gui.CloseUI("Panel_TxGuide");
		// The reward is requested and shown only if this part was not passed before; the config's
		// JSON array is indexed by part, so Part1 reads [0], Part2 [1], Part3 [2].
		if (!GameApp.MainPlayer.HasPassTraining(TrainingType.Part1))
		{
			GameApp.TrainingSystem.C2GReqReceiveTrainingReward(1);
			JArray rewards = JsonConvert.DeserializeObject<JArray>(D_Global.Find(GlobalConstValue.GlobalTxTrainingConfigID).StringVal);
			QuestionText.text = XLocale.Format(1351, (int)rewards[0]);
		}
		else
		{
			QuestionText.text = XLocale.Format(1352);
		}

		XTransform.ActiveGameobject(ToggleGroup, false);
		XTransform.IsEnable(OkBtn, true);
		OkBtn.onClick.RemoveAllListeners();
		OkBtn.onClick.AddListener(() =>
		{
			Close();
			GameApp.TrainingSystem.StartTraining(new TxTrainingPart2());
		});
	}

	/// <summary>
	/// 这完成第二部分
	/// </summary>
	public void PassPart2()
	{
		GameApp.Gui.CloseUI("Panel_TxGuide");
		if (!GameApp.MainPlayer.HasPassTraining(TrainingType.Part2))
		{
			GameApp.TrainingSystem.C2GReqReceiveTrainingReward(2);
			JArray rewards = JsonConvert.DeserializeObject<JArray>(D_Global.Find(GlobalConstValue.GlobalTxTrainingConfigID).StringVal);
			QuestionText.text = XLocale.Format(1351, (int)rewards[1]);
		}
		else
		{
			QuestionText.text = XLocale.Lan(1352);
		}


		XTransform.ActiveGameobject(ToggleGroup, false);
		XTransform.IsEnable(OkBtn, true);
		OkBtn.onClick.RemoveAllListeners();
		OkBtn.onClick.AddListener(() =>
		{
			Close();
			GameApp.TrainingSystem.StartTraining(new TxTrainingPart3());
		});
	}

	/// <summary>
	/// 这完成第三部分
	/// </summary>
	public void PassPart3()
	{
		GameApp.Gui.CloseUI("Panel_TxGuide");
		if (!GameApp.MainPlayer.HasPassTraining(TrainingType.Part3))
		{
			GameApp.TrainingSystem.C2GReqReceiveTrainingReward(3);
			JArray rewards = JsonConvert.DeserializeObject<JArray>(D_Global.Find(GlobalConstValue.GlobalTxTrainingConfigID).StringVal);
			QuestionText.text = XLocale.Format(1351, (int)rewards[2]);
		}
		else
		{
			QuestionText.text = XLocale.Lan(1352);
		}
		XTransform.ActiveGameobject(ToggleGroup, false);
		XTransform.IsEnable(OkBtn, true);
		OkBtn.onClick.RemoveAllListeners();
		OkBtn.onClick.AddListener(() =>
		{
			Close();
			// After the last part the panel hands the client a leave-table message as if it came
			// from the server.
			GameApp.Client.OnRecvMessage(new G2CTellClientFightServerLeaveTableMessage());
		});
	}
}
