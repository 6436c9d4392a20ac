/*
 * Helpers that turn loosely typed values into int, float or bool with fallback defaults, parse
 * "[RRGGBB]" hex text into a Unity Color, read a public property by name through reflection, map a
 * PlayerAttributeType to localized text, and parse reward JSON or bracketed integer lists. Parsing
 * failures return a default or null instead of throwing, except that bad hex digits in a color
 * throw.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 通用方法
/// </summary>
static class CommonFunctions
{

    /// <summary>
    /// Object to int
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static int ObjectAsInt(object obj)
    {
        // Only a boxed int, float or double is unboxed directly; any other type, such as a boxed
        // long, goes through its text.
        if (obj == null)
            return 0;
        if (obj is int)
            return (int)obj;
        if (obj is float)
            return (int)(float)obj;
        if (obj is double)
            return (int)(double)obj;

        int result = 0;
        // TryParse leaves result at 0 on failure, so "abc" and "2.5" both give 0.
        int.TryParse(obj.ToString(), out result);
        return result;
    }

    /// <summary>
    /// object to float
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static float ObjectAsFloat(object obj)
    {
        if (obj == null)
            return 0;
        if (obj is int)
            return (int)obj;
        if (obj is float)
            return (float)obj;
        if (obj is double)
            return (float)(double)obj;

        float result = 0;
        // float.TryParse uses the current culture, so the decimal separator it accepts depends on
        // the thread culture.
        float.TryParse(obj.ToString(), out result);
        return result;
    }

    /// <summary>
    /// Object to Boolean 
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static bool ObjectAsBool(object obj)
    {
        if (obj == null)
            return false;
        if (obj is bool)
            return (bool)obj;
        if (obj is int)
            return (int)obj != 0;
        if (obj is float)
            return (float)obj != 0;
        if (obj is double)
            return (double)obj != 0;

        string txt = obj.ToString();
        // Only these three spellings count as true; "1", "yes" or "tRue" give false.
        return txt == "true" || txt == "TRUE" || txt == "True";
    }

    /// <summary>
    /// 根据 -> R G B 字符串，生成Color对象
    /// Format: [RRGGBB]
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public static Color GetColorByString(string color)
    {
        // The default Color has every channel at 0, alpha included, and is returned for input of
        // the wrong length.
        Color ret_color = new Color();
        //去除方括号
        color = color.Replace("[", string.Empty);
        color = color.Replace("]", string.Empty);

        if (color.Length != 6)
            return ret_color;
        //将字符串转化为字符数组
        char[] chars = color.ToCharArray();
        if (chars.Length != 6) return ret_color;

        //取数
        string rStr = new string(chars, 0, 2); //new string(字符数组，startIndex, Length)
        string gStr = new string(chars, 2, 2);
        string bStr = new string(chars, 4, 2);
        // Convert.ToInt32 with base 16 throws FormatException on non-hex digits, and nothing here
        // catches it; "FF" gives 255, which becomes 1.0, and "80" gives 128, about 0.502.
        float r = System.Convert.ToInt32(rStr, 16);
        float g = System.Convert.ToInt32(gStr, 16);
        float b = System.Convert.ToInt32(bStr, 16);

        ret_color.r = r / 255;
        ret_color.g = g / 255;
        ret_color.b = b / 255;
        // Alpha is always opaque, whatever the input.
        ret_color.a = 1;
        return ret_color;
    }


    /// <summary>
    /// 根据属性名获取属性值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="t">传入对象</param>
    /// <param name="propertyname">属性名</param>
    /// <returns>属性值</returns>
    public static object GetObjectPropertyValue<T>(T t, string propertyname)
    {
        // The lookup uses the compile-time T, not the runtime type, so if T is a base type, a
        // property that only the derived type declares is not found and null is returned.
        Type type = typeof(T);
        PropertyInfo property = type.GetProperty(propertyname);
        if (property == null) return null;
        return property.GetValue(t, null);
    }

    /// <summary>
    /// 获取物品名称
    /// </summary>
    public static string GetItemName(int type)
    {
        // The int is cast without validation; undefined values fall through to the default text.
        return GetItemName((PlayerAttributeType)type);
    }
    /// <summary>
    /// 获取物品名称
    /// </summary>
    public static string GetItemName(PlayerAttributeType type)
    {
        switch (type)
        {
            case PlayerAttributeType.MONEY:
                return XLocale.Lan(1073);
            case PlayerAttributeType.EXP:
                return XLocale.Lan(1074);
            case PlayerAttributeType.VIP_EXP:
                return XLocale.Lan(1075);
            case PlayerAttributeType.GOLDEN:
                return XLocale.Lan(1076);
            case PlayerAttributeType.CHIP:
                return XLocale.Lan(1077);
            case PlayerAttributeType.BLASTER_TICKET:
                return XLocale.Lan(1078);
            case PlayerAttributeType.VIP_CARD:
                return XLocale.Lan(1377);
        }
        return XLocale.Lan(1079);
    }

    public static RewardData ParseReward(string data)
    {
        try
        {
            // The input must be a JSON array of arrays, and only the first pair is read:
            // "[[1,100],[2,5]]" gives Type 1 and Num 100.
            JArray jarr = Newtonsoft.Json.JsonConvert.DeserializeObject<JArray>(data);
            RewardData reward = new RewardData();
            reward.Type = (PlayerAttributeType)(int)jarr[0][0];
            reward.Num = (int)jarr[0][1];
            reward.Name = CommonFunctions.GetItemName(reward.Type);
            return reward;
        }
        catch (Exception ex)
        {
            XDebug.LogException(ex);
            XDebug.LogError("Reward format error:" + data);
            // Any parse or cast failure logs the exception and the raw text, then yields
            // default(RewardData).
            return default(RewardData);
        }
    }

    /// <summary>
    /// Like "[1,2,3,4,5]"
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static int[] ParseString(string data)
    {
        try
        {
            // The first and last characters are dropped without checking them: "[1,2,3]" becomes
            // "1,2,3" and then {1,2,3}. int.Parse accepts surrounding spaces, so "[1, 2]" works.
            // "[]" leaves one empty item whose parse throws, so, as with null input, the result is
            // null after logging.
            string[] arr = data.Substring(1, data.Length - 2).Split(',');
            int[] intArr = new int[arr.Length];
            for (int i = 0; i < arr.Length; i++)
            {
                intArr[i] = int.Parse(arr[i]);
            }
            return intArr;
        }
        catch
        {
            XDebug.LogError("ParseString is Error:" + data);
            return null;
        }
    }
}
