/*
 * Panel with three training parts. On Start it asks the main player which parts are passed. For
 * each part it sets the button label from locale entry 1299 or 1300, and shows either the reward
 * marker (passed) or the reward amount (not passed). The amounts come from a global config string
 * parsed as a JSON array. Each learn button closes the panel and then starts the matching
 * training.
 */
using UnityEngine;
using XGame;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class Panel_TraniningCamp : Panel_TraniningCampVw
{
    protected override void Awake()
    {
        base.Awake();
        CloseBtn.onClick.AddListener(Close);
        LearnPart1.onClick.AddListener(() => LearnPart(1));
        LearnPart2.onClick.AddListener(() => LearnPart(2));
        LearnPart3.onClick.AddListener(() => LearnPart(3));
    }



    protected override void Start()
    {
        base.Start();
        UpdateContent();
    }

    private void UpdateContent()
    {
        var part1 = GameApp.MainPlayer.HasPassTraining(TrainingType.Part1);
        var part2 = GameApp.MainPlayer.HasPassTraining(TrainingType.Part2);
        var part3 = GameApp.MainPlayer.HasPassTraining(TrainingType.Part3);

        LearnPart1Text.text = part1 ? XLocale.Lan(1299) : XLocale.Lan(1300);
        LearnPart2Text.text = part2 ? XLocale.Lan(1299) : XLocale.Lan(1300);
        LearnPart3Text.text = part3 ? XLocale.Lan(1299) : XLocale.Lan(1300);

        XTransform.ActiveGameobject(GetPart1Reward, part1);
        XTransform.ActiveGameobject(Reward1Num, !part1);
        XTransform.ActiveGameobject(GetPart2Reward, part2);
        XTransform.ActiveGameobject (Reward2Num, !part2);
        XTransform.ActiveGameobject(GetPart3Reward, part3);
        XTransform.ActiveGameobject(Reward3Num, !part3);

        // The config string has to parse as a JSON array with at least three elements; elements 0,
        // 1 and 2 go to parts 1, 2 and 3, each read as a string.
        var reward =JsonConvert.DeserializeObject<JArray>(D_Global.Find(GlobalConstValue.GlobalTxTrainingConfigID).StringVal);
        Reward1Num.text = (string)reward[0];
        Reward2Num.text = (string)reward[1];
        Reward3Num.text = (string)reward[2];
    }

    /// <summary>
    /// 开始学习部分
    /// </summary>
    /// <param name="part"></param>
    public void LearnPart(int part)
    {
        // The panel closes first in every case, so a part number other than 1–3 only closes it.
        Close();
        if (part == 1)
        {
            GameApp.TrainingSystem.StartTraining(new TxTrainingPart1());
        }
        else if (part == 2)
        {
            GameApp.TrainingSystem.StartTraining(new TxTrainingPart2());
        }
        else if (part == 3)
        {
            GameApp.TrainingSystem.StartTraining(new TxTrainingPart3());
        }
    }
}
