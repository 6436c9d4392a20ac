using System;
using UnityEngine;


/// <summary>
/// A struct, so copies do not share changes; a default value has Type zero, which matches no
/// attribute.
/// </summary>
public struct RewardData
{
    /// <summary>
    /// 属性类型
    /// </summary>
    public PlayerAttributeType Type;

    /// <summary>
    /// 属性数量
    /// </summary>
    public long Num;

    /// <summary>
    /// 属性名字
    /// </summary>
    public string Name;
}
