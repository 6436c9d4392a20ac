/*
 * A Dropdown that records each item it creates and removes each one as the base class destroys it,
 * so SetItemEnable can switch an item's toggle by index. The other overrides only pass through to
 * Dropdown.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class XDropdown : Dropdown
{
    List<DropdownItem> list;

    protected override void Awake()
    {
        base.Awake();
        list = new List<DropdownItem>();
    }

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
        var item = base.CreateItem(itemTemplate);
        list.Add(item);
        return item;
    }

    protected override GameObject CreateBlocker(Canvas rootCanvas)
    {
        return base.CreateBlocker(rootCanvas);
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
    }

    public void SetItemEnable(int index, bool enable)
    {
        // Indexes follow creation order, and an index at or beyond the current item count is
        // ignored.
        if (index < list.Count)
        {
            XTransform.IsEnable(list[index].toggle, enable);
        }
    }

}
