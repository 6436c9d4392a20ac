/*
 * Binds the language entry's button and its nested name label from child paths in Awake, for
 * Widget_SingleLanguage to wire and fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_SingleLanguageVw : XUIWidget
{
	// UIBind
	protected	Button	LanguageBtn;
	protected	Text	LanguageName;


    protected override void Awake()
    {
        base.Awake();

        LanguageBtn	= XTransform.FindInChild(transform,@"LanguageBtn").GetComponent<Button>();
        LanguageName	= XTransform.FindInChild(transform,@"LanguageBtn/LanguageName").GetComponent<Text>();
    }
}
