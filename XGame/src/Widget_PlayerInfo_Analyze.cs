/*
 * Holds a progress image, value and description text tagged with one analysis type.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_PlayerInfo_Analyze : MonoBehaviour
{
    public PlayerAnalysisData.EAnalysisType Type;
    public Image Progress;
    public Text Value;
    public Text Description;
}
