/*
 * Fills the analysis tab: each cell in AnalyzeCellList looks up its entry by type and shows a
 * value, a progress fill and an optional description; the help button opens the explanation panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Panel_PlayerInfo_Analyze : Panel_PlayerInfo_AnalyzeVw
{
    public List<Widget_PlayerInfo_Analyze> AnalyzeCellList;

    public bool IsInstantiated { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        IsInstantiated = true;
        HelpBtn.onClick.AddListener(OnOpenHelp);
    }

    private void OnOpenHelp()
    {
        // Avoids opening a second copy of the explanation panel.
        if (GameApp.Gui.IsOpenUI("Panel_Analyze_Explain") == false)
        {
            GameApp.Gui.OpenUI<Panel_Analyze_Explain>("Panel_Analyze_Explain");
        }
    }

    public void SetData(PlayerAnalysisData data)
    {
        foreach (Widget_PlayerInfo_Analyze analyzeCell in AnalyzeCellList)
        {
            PlayerAnalysisData.PlayerAnalysisVo vo;
            // Cells whose type has no entry keep whatever they showed before.
            if (data.PlayerAnalysisVoDic.TryGetValue(analyzeCell.Type, out vo))
            {
                // Values arrive in hundredths: 45 becomes 0.45, shown as "4.5" for Radicalization
                // and as 45 % otherwise; negative values show localized text 1031 instead.
                var value = vo.Value / 100f;
                if (analyzeCell.Type == PlayerAnalysisData.EAnalysisType.Radicalization)
                {
                    analyzeCell.Value.text = vo.Value >= 0 ? (value * 10).ToString("f1") : XLocale.Lan(1031);
                }
                else
                {
                    analyzeCell.Value.text = vo.Value >= 0 ? value.ToString("p0") : XLocale.Lan(1031);
                }
                // Image clamps fillAmount to 0..1, so a negative value draws an empty bar.
                analyzeCell.Progress.fillAmount = value;
                if (analyzeCell.Description != null)
                {
                    analyzeCell.Description.text = vo.Description;
                }
            }
        }
    }

}
