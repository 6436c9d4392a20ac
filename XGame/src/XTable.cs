using System;
using System.Collections.Generic;

/// <summary>
/// A property bag by key: the parameters a panel is opened with, and the gate's answer.
/// The typed getters convert what is stored and give the default when the key is missing or the
/// value does not convert.
/// </summary>
public class XTable
{
    readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

    public object this[string key]
    {
        get { object value; return m_values.TryGetValue(key, out value) ? value : null; }
        set { m_values[key] = value; }
    }

    public int Count { get { return m_values.Count; } }

    public IEnumerable<string> Keys { get { return m_values.Keys; } }

    public bool Contains(string key)
    {
        return m_values.ContainsKey(key);
    }

    public int Int(string key, int defaultValue = 0)
    {
        return (int)Long(key, defaultValue);
    }

    public long Long(string key, long defaultValue = 0)
    {
        object value;
        if (!m_values.TryGetValue(key, out value) || value == null) return defaultValue;
        try { return Convert.ToInt64(value); }
        catch (Exception) { return defaultValue; }
    }

    public string String(string key, string defaultValue = null)
    {
        object value;
        if (!m_values.TryGetValue(key, out value) || value == null) return defaultValue;
        return value.ToString();
    }
}
