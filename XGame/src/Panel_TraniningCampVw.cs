/*
 * Looks up the training-camp panel's widgets once, in Awake: a close button and, for each of three
 * parts, a learn button with its label, a reward image and a reward count text. Each lookup
 * follows a fixed child path under the panel's transform, so renaming or moving a node in the
 * prefab breaks the matching line. Subclasses can read the protected fields once Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_TraniningCampVw : XUIController
{
	protected Button CloseBtn;
	protected Text LearnPart3Text;
	protected Button LearnPart3;
	protected Image GetPart3Reward;
	protected Image GetPart2Reward;
	protected Button LearnPart2;
	protected Text LearnPart2Text;
	protected Image GetPart1Reward;
	protected Text LearnPart1Text;
	protected Button LearnPart1;
    protected Text Reward1Num;
    protected Text Reward2Num;
    protected Text Reward3Num;
    /// <summary>
    /// base.Awake runs before any of the child lookups.
    /// </summary>
    protected override void Awake()
	{
		base.Awake();
		CloseBtn = transform.FindInChild("CloseBtn").GetComponent<Button>();
		// Each label path nests under its button's path; for example,
		// BG/Part3/LearnPart3/LearnPart3Text sits inside BG/Part3/LearnPart3.
		LearnPart3Text = transform.FindInChild("BG/Part3/LearnPart3/LearnPart3Text").GetComponent<Text>();
		LearnPart3 = transform.FindInChild("BG/Part3/LearnPart3").GetComponent<Button>();
		GetPart3Reward = transform.FindInChild("BG/Part3/GetPart3Reward").GetComponent<Image>();
		GetPart2Reward = transform.FindInChild("BG/Part2/GetPart2Reward").GetComponent<Image>();
		LearnPart2 = transform.FindInChild("BG/Part2/LearnPart2").GetComponent<Button>();
		LearnPart2Text = transform.FindInChild("BG/Part2/LearnPart2/LearnPart2Text").GetComponent<Text>();
		GetPart1Reward = transform.FindInChild("BG/Part1/GetPart1Reward").GetComponent<Image>();
		LearnPart1Text = transform.FindInChild("BG/Part1/LearnPart1/LearnPart1Text").GetComponent<Text>();
		LearnPart1 = transform.FindInChild("BG/Part1/LearnPart1").GetComponent<Button>();
        // The reward counts sit directly under each part node, beside the learn button rather than
        // inside it.
        Reward1Num = transform.FindInChild("BG/Part1/Reward1Num").GetComponent<Text>();
        Reward2Num = transform.FindInChild("BG/Part2/Reward2Num").GetComponent<Text>();
        Reward3Num = transform.FindInChild("BG/Part3/Reward3Num").GetComponent<Text>();
    }
}
