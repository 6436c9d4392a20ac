/*
 * Three blocker modes, from animation only to blocking clicks outright.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public enum UIBlockerType
{
    None, // 不阻止点击，只为了做动画
    ClickToClose, // 点击回调并关闭界面
    JustBlockClick, // 阻止点击，不关闭界面，回调由外部实现
}
