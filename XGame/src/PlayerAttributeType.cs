using UnityEngine;

/// <summary>
/// Attribute ids are negative, so they cannot collide with non-negative ids sharing the same field.
/// </summary>
public enum PlayerAttributeType
{
    MONEY = -1,// 金币
    EXP = -2, // 经验
    VIP_EXP = -3, // VIP经验
    GOLDEN = -4, // 元宝
    CHIP = -5,// 筹码
    BLASTER_TICKET = -6, // 加速卡
    VIP_CARD = -7, // VIP卡
    
}
