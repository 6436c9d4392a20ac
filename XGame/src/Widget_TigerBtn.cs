/// <summary>
/// Opens the slot machine panel on each click of the Button on the same GameObject, hooked once in
/// Awake.
/// </summary>
public class Widget_TigerBtn : XUIWidget
{
    UnityEngine.UI.Button button;

    public Widget_TigerBtn()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        this.button = base.GetComponent<UnityEngine.UI.Button>();
        this.button.onClick.AddListener(() => { GameApp.Gui.OpenUI<Panel_SlotMachine>("Panel_SlotMachine"); });
    }
}
