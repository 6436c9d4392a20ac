/*
 * Shows the name of the best hand for the given table and hand cards. SetCards unpacks both longs
 * into card arrays and computes the best combination. It then refreshes the combination panel if
 * it is open, shows or hides the label, and one second later broadcasts the combination's iconic
 * cards. A click opens the panel with the last result.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_Combination : Widget_CombinationVw
{
	protected Button btn;
    private TXCardsCalculator calc;

    public TXCardsCalculator Calc { get { return calc; } }
	

	protected override void Awake()
	{
		base.Awake();
		btn = GetComponent<Button>();
		btn.onClick.AddListener(OnClick);
		XTransform.ActiveGameobject(CombinationText, false);
	}
	void OnClick()
	{
        Panel_TxCombination panel = GameApp.Gui.OpenUI<Panel_TxCombination>("Panel_TxCombination");
        panel.ShowCards(calc);
    }
	public void SetCards(long tableCards, long handCards)
	{
        // calc can be null; then the label is hidden and an empty card array is broadcast.
        calc = TXCardsCalculator.CalcBestCards(TexasPoker.ParseSByte(tableCards).ToArray(), TexasPoker.ParseSByte(handCards).ToArray());
        Panel_TxCombination ui;
        if (GameApp.Gui.IsOpenUI<Panel_TxCombination>("Panel_TxCombination", out ui))
        {
            ui.ShowCards(calc);
        }
        XTransform.ActiveGameobject(CombinationText, calc != null);
		CombinationText.text = calc == null ? string.Empty:  TexasPoker.GetCombinationName(calc.Rank);
        // The broadcast reads calc when it fires, so a SetCards call within that second changes
        // what gets sent.
        SetTimeOut(1f, DispatchEvent);
    }
    void DispatchEvent()
    {
        EventCenterSystem.DespatchEvent("UpdatePlayerCarCombinationShow", calc == null ? new sbyte[] { } : calc.IconicCards);
    }
}
