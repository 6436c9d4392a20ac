using System;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

/// <summary>
/// Formats a label with its own authored text as the template. The template is kept on first use,
/// so later calls (a ticking timer) format the template again, not the last result.
/// </summary>
public static class XUIUtility
{
    static readonly ConditionalWeakTable<Text, string> s_templates = new ConditionalWeakTable<Text, string>();

    public static void Format(Text text, params object[] objs)
    {
        if (text == null) return;
        string template = s_templates.GetValue(text, l => l.text ?? string.Empty);
        if (template.Length == 0)
        {
            // A label authored without a template shows the values themselves.
            text.text = string.Join(" ", objs);
            return;
        }
        try { text.text = string.Format(template, objs); }
        catch (FormatException) { text.text = template; }
    }
}
