/*
 * Drives the settings panel on top of its view class. Awake wires the language and account buttons
 * and parses the language table from a global config string into a JArray. Open syncs both sliders
 * with the current volumes, attaches their listeners and refreshes the language label, and Close
 * saves the audio settings. Each config row is read as an id followed by a display name.
 */
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

public class Panel_Setting : Panel_SettingVw, ILocalization
{
    /// <summary>
    /// 语言配置
    /// </summary>
    private JArray m_config;


    protected override void Awake()
    {
        base.Awake();

        ChangeLanBtn.onClick.AddListener(ChangeLanguage);
        ChangeAccountBtn.onClick.AddListener(ChangeAccount);

        m_config = JsonConvert.DeserializeObject<JArray>(D_Global.Find(GlobalConstValue.GlobalLanguageConfigID).StringVal);
    }

    protected override void Start()
    {
        VersionText.text = "Version: " + Application.version;
    }

    /// <summary>
    /// 改变音效大小
    /// </summary>
    /// <param name="volume"></param>
    private void ChangeSoundVolume(float volume)
    {
        // The float slider value is truncated toward zero, so 37.8 becomes 37.
        GameAudio.ChangeAudioChannelVolume(GameAudioChannel.Sound, (int)volume);
    }

    /// <summary>
    /// 改变音乐大小
    /// </summary>
    /// <param name="volume"></param>
    private void ChangeMusicVolume(float volume)
    {
        GameAudio.ChangeAudioChannelVolume(GameAudioChannel.Music, (int)volume);
    }

    /// <summary>
    /// 改变语言
    /// </summary>
    private void ChangeLanguage()
    {
        var changeLan = GameApp.Gui.OpenUI<Panel_ChangeLanguage>("Panel_ChangeLanguage");

        changeLan.SetData(m_config);
    }

    /// <summary>
    /// 切换账号
    /// </summary>
    private void ChangeAccount()
    {
        // The reset runs only if the player confirms the notice, and the saved account key is
        // deleted before the restart.
        Panel_SystemNotice.ShowNotice(XLocale.Lan(1333), () =>
        {
            PlayerPrefs.DeleteKey(CommonSettings.GetPlayerPrefsKey("Account"));

            GameApp.Instance.Restart();
        });

    }

    public void OnLocalization()
    {
        for (int i = 0; i < m_config.Count; i++)
        {
            // Element 0 must be a numeric string or int.Parse throws; if no row matches the
            // current language, the label keeps its old text.
            if (int.Parse((string)m_config[i][0]) == (int)XLocale.Language)
            {
                CurLanguageText.text = (string)m_config[i][1];
                break;
            }
        }
    }

    public override void Open()
    {
        base.Open();

        // Values are assigned before the listeners are added, so syncing the sliders does not call
        // the volume handlers.
        MusicSlider.value = GameAudio.GetVolume(GameAudioChannel.Music);
        SoundSlider.value = GameAudio.GetVolume(GameAudioChannel.Sound);

        MusicSlider.onValueChanged.AddListener(ChangeMusicVolume);
        SoundSlider.onValueChanged.AddListener(ChangeSoundVolume);

        OnLocalization();
    }

    public override void Close()
    {
        base.Close();

        GameAudio.SaveSetting();
    }
}
