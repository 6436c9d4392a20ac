/**
 * 场景元素枚举
 */
public enum SceneElementType
{
    /** 假人(路人) */
    Dummy = 1,
    /** NPC*/
    Npc = 2,
    /** 怪 */
    Monster = 3,
    /** 牌桌 */
    Board = 4,
    /** 产蛋屋 */
    Ovary = 5,
    /** 宠物蛋 */
    Pet = 6,
    /** 汽车 */
    Motor = 7,
    /**转盘*/
    TurnTable = 8
}
