using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The language lines by id and the current language; setting Language raises OnLanguageChanged
/// (ConfigSystem reloads the lines and stores the choice).
/// </summary>
public static class XLocale
{
    static readonly Dictionary<int, string> s_lines = new Dictionary<int, string>();
    static SystemLanguage s_language = SystemLanguage.English;

    public static event Action<SystemLanguage> OnLanguageChanged;

    public static SystemLanguage Language
    {
        get { return s_language; }
        set
        {
            s_language = value;
            if (OnLanguageChanged != null) OnLanguageChanged(value);
        }
    }

    /// <summary>
    /// The stored choice, or the system language the first time.
    /// </summary>
    public static void LoadSetting()
    {
        Language = (SystemLanguage)PlayerPrefs.GetInt(CommonSettings.GetPlayerPrefsKey("Language"), (int)Application.systemLanguage);
    }

    /// <summary>
    /// A later line with the same id replaces the earlier one.
    /// </summary>
    public static void AddLan(int id, string text)
    {
        s_lines[id] = text;
    }

    public static void Clear()
    {
        s_lines.Clear();
    }

    /// <summary>
    /// An unknown id gives "#id", so a missing line shows which one it is.
    /// </summary>
    public static string Lan(int id)
    {
        string text;
        return s_lines.TryGetValue(id, out text) ? text : "#" + id;
    }

    public static string Lan(ELang id)
    {
        return Lan((int)id);
    }

    public static string Format(int id, params object[] args)
    {
        string format = Lan(id);
        try { return string.Format(format, args); }
        catch (FormatException) { return format; }
    }

    public static string Format(ELang id, params object[] args)
    {
        return Format((int)id, args);
    }
}
