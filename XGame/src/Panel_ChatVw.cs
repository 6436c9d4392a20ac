/*
 * Finds the chat panel's child widgets by fixed hierarchy paths once in Awake. Panel_Chat calls
 * this base Awake before attaching its listeners, so every field is set first.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Panel_ChatVw: XUIController
{
	protected ToggleGroup  ToggleGroup ;
	protected RectTransform	EmojiContent;
	protected LoopVerticalScrollRect  PhraseContent ;
	/// <summary>
	/// History uses a plain ScrollRect that Panel_Chat fills by hand, while the phrase and emoji
	/// lists are recycling LoopVerticalScrollRects driven by totalCount.
	/// </summary>
	protected ScrollRect  ChatContent ;
	protected InputField  TextInput ;
	protected Button  SendBtn ;
	protected XToggleGroup	EmojiToggleGroup;
	protected LoopVerticalScrollRect	EmojiScrollRect;
	protected Toggle	PhraseToggle;
	protected Toggle	HistoryToggle;
	protected Toggle	EmojiToggle;



	protected override void Awake()
	{
		base.Awake();
// Each path is relative to this panel's transform and must match the prefab's child names and
// nesting, such as SendBG, EmojiContent and ToggleGroup.
ToggleGroup = XTransform.FindInChild(transform, "ToggleGroup").GetComponent<ToggleGroup>();
EmojiContent = XTransform.FindInChild(transform, "EmojiContent").GetComponent<RectTransform>();
PhraseContent = XTransform.FindInChild(transform, "PhraseContent").GetComponent<LoopVerticalScrollRect>();
ChatContent = XTransform.FindInChild(transform, "ChatContent").GetComponent<ScrollRect>();
TextInput = XTransform.FindInChild(transform, "SendBG/TextInput").GetComponent<InputField>();
SendBtn = XTransform.FindInChild(transform, "SendBG/SendBtn").GetComponent<Button>();
EmojiToggleGroup = XTransform.FindInChild(transform, "EmojiContent/EmojiToggleGroup").GetComponent<XToggleGroup>();
EmojiScrollRect = XTransform.FindInChild(transform, "EmojiContent/EmojiScrollRect").GetComponent<LoopVerticalScrollRect>();
PhraseToggle = XTransform.FindInChild(transform, "ToggleGroup/PhraseToggle").GetComponent<Toggle>();
HistoryToggle = XTransform.FindInChild(transform, "ToggleGroup/HistoryToggle").GetComponent<Toggle>();
EmojiToggle = XTransform.FindInChild(transform, "ToggleGroup/EmojiToggle").GetComponent<Toggle>();
	}
}
