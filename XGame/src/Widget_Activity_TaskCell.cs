/*
 * Fills one activity task row from an ActivityTaskMeta: a description with the target, a progress
 * label and a fill bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_Activity_TaskCell : MonoBehaviour
{
    private Text taskInfoText;
    private Text progressText;
    private Image progressImg;

    private void Awake()
    {
        taskInfoText = XTransform.FindInChild(this, "TaskInfoText").GetComponent<Text>();
        progressText = XTransform.FindInChild(this, "ProgramText").GetComponent<Text>();
        progressImg = XTransform.FindInChild(this, "Program").GetComponent<Image>();
    }

    public void SetData(ActivityTaskMeta info)
    {
        // Only the total is placed into the description text; the current progress goes to
        // progressText.
        taskInfoText.text = XLocale.Format(info.TaskDiscription, info.SumProcess.ToString("N0"));
        // Current progress is capped at the target, so 120 of 100 shows as 100/100.
        XUIUtility.Format(progressText, Mathf.Min(info.CurrentProcess, info.SumProcess), info.SumProcess);
        // The fill is not capped here; Unity clamps fillAmount to the range 0 to 1.
        progressImg.fillAmount = (float)info.CurrentProcess / info.SumProcess;
    }
}
