/*
 * Binds the settings panel's language label and button, the two volume sliders, the account button
 * and the version label from fixed child paths in Awake, for Panel_Setting to use.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_SettingVw : XUIController
{
	// UIBind
	protected	Text	CurLanguageText;
	protected	Button	ChangeLanBtn;
	protected	Slider	MusicSlider;
	protected	Slider	SoundSlider;
	protected	Button	ChangeAccountBtn;
	protected	Text	VersionText;


    protected override void Awake()
    {
        base.Awake();

        CurLanguageText	= XTransform.FindInChild(transform,@"Diban/Language/ChangeLanBtn/CurLanguageText").GetComponent<Text>();
        ChangeLanBtn	= XTransform.FindInChild(transform,@"Diban/Language/ChangeLanBtn").GetComponent<Button>();
        // Both slider paths end with a space, which has to match the child names in the prefab
        // exactly.
        MusicSlider	= XTransform.FindInChild(transform,@"Diban/Music/MusicSlider ").GetComponent<Slider>();
        SoundSlider	= XTransform.FindInChild(transform,@"Diban/Sound/SoundSlider ").GetComponent<Slider>();
        ChangeAccountBtn	= XTransform.FindInChild(transform,@"Diban/Push/ChangeAccountBtn").GetComponent<Button>();
        VersionText	= XTransform.FindInChild(transform,@"VersionText").GetComponent<Text>();
    }
}
