/*
 * Rebuilds a row of activity icons from ActivitySystem.ActivityDic. It clears earlier children,
 * clones IconObj for each activity except BigCard ones, hands each its activity, then shifts the
 * row left by its width.
 */
using UnityEngine;
using System.Collections.Generic;

public class Widget_ActivityTableIconContent : Widget_ActivityTableIconContentVw
{
    public Widget_ActivityTableIcon IconObj;
    private List<Widget_ActivityTableIcon> icons;

    public void Init()
    {
        XTransform.DestroyChildren(Content.transform);
        icons = new List<Widget_ActivityTableIcon>();
        var dic = GameApp.ActivitySystem.ActivityDic;
        var width = 0f;
        foreach (var vo in dic.Values)
        {
            if (vo.ActivityPanelType == ActivityVo.EActivityPanelType.BigCard)
            {
                continue;
            }
            var item = XTransform.AddChild<Widget_ActivityTableIcon>(Content.gameObject, IconObj.gameObject);
            item.SetData(vo);
            // Keeps only the last icon's width, so all icons are taken to be the same size.
            width = item.GetComponent<RectTransform>().rect.size.x;
            icons.Add(item);
        }

        // With three children 100 wide, x = -(300 - 50) = -250; with no icons the width stays 0
        // and x is 0.
        XTransform.SetLocalX(transform, -(width * Content.transform.childCount - width / 2));
    }
}
