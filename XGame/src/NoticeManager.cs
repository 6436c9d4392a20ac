using UnityEngine;

/// <summary>
/// Display modes for notices; values are implicit from declaration order, so reordering changes
/// them.
/// </summary>
public enum NoticeShowType
{
    DropDown, // 下拉
    Scroll, // 滚动
    Panel, // 界面
}

public enum RemoteName
{
    ForeverStrong,//汽车   
    InnerServer,//直连服64009
    OutterServer,//直连服56009
    JinXiao,// 安全线
    UltraHands,// 玩家测试连接线代码
}
