/*
 * A Dropdown that disables its second item each time the list opens. CreateItem and DestroyItem
 * keep the list in step with the created items. Unity's Dropdown.Show calls CreateBlocker after
 * creating the items, so SetItemEnable(1, false) there finds them. Index 1 is the second item
 * created, which follows the option order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 文件名称：XDropdownSecondItemDisabled.cs
/// 功能描述：Dropdown扩展
/// 创建时间：2018/10/26
/// </summary>
public class XDropdownSecondItemDisabled : UnityEngine.UI.Dropdown
{
    protected override void Awake()
    {
        base.Awake();
        list = new List<DropdownItem>();
    }

    List<DropdownItem> list;
    protected override void DestroyItem(DropdownItem item)
    {
        list.Remove(item);
        base.DestroyItem(item);
    }

    protected override GameObject CreateDropdownList(GameObject template)
    {
        return base.CreateDropdownList(template);
    }


    protected override DropdownItem CreateItem(DropdownItem itemTemplate)
    {
        DropdownItem dropdownItem = base.CreateItem(itemTemplate);
        list.Add(dropdownItem);
        return dropdownItem;
    }

    protected override GameObject CreateBlocker(Canvas rootCanvas)
    {
        SetItemEnable(1, false);
        return base.CreateBlocker(rootCanvas);
    }


    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
    }

    public void SetItemEnable(int index, bool enable)
    {
        XTransform.IsEnable(list[index].toggle, enable);
    }
}
