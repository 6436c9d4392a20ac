using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the Text on its object to the language line ID, on awake and on every OnLocalization.
/// </summary>
public class XUILocalize : MonoBehaviour, ILocalization
{
    public int ID;

    void Awake()
    {
        OnLocalization();
    }

    public void OnLocalization()
    {
        if (ID == 0) return;
        Text text = GetComponent<Text>();
        if (text != null) text.text = XLocale.Lan(ID);
    }
}
