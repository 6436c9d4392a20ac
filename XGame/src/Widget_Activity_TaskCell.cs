using UnityEngine;
using UnityEngine.UI;

public class Widget_Activity_TaskCell : MonoBehaviour
{
    private Text taskInfoText;
    private Text programText;
    private Image program;

    private void Awake()
    {
        taskInfoText = XTransform.FindInChild(this, "TaskInfoText").GetComponent<Text>();
        programText = XTransform.FindInChild(this, "ProgramText").GetComponent<Text>();
        program = XTransform.FindInChild(this, "Program").GetComponent<Image>();
    }

    public void SetData(ActivityTaskMeta info)
    {
        // Only the total is placed into the description text; the current progress goes to
        // programText.
        taskInfoText.text = XLocale.Format(info.TaskDiscription, info.SumProcess.ToString("N0"));
        // The shown count is capped at the total, so 12 of 10 reads as 10/10.
        XUIUtility.Format(programText, Mathf.Min(info.CurrentProcess, info.SumProcess), info.SumProcess);
        // The fill is not clamped, and a zero SumProcess divides by zero.
        program.fillAmount = (float)info.CurrentProcess / info.SumProcess;
    }
}
