/*
 * Fills one statistic row, showing the best hand as small card sprites and every other statistic
 * as plain text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Widget_PlayerInfo_Info : Widget_PlayerInfo_InfoVw
{
    public List<Image> PokerImgList;

    public void SetData(PlayerStatisticsData.PlayerStatisticsVo vo, bool showBg)
    {
        InfoName.text = vo.StatisticsName;
        GetComponent<Image>().enabled = showBg;
        if (vo.Type == PlayerStatisticsData.EStatisticsType.MaxCards)
        {
            XTransform.ActiveGameobject(Poker, true);
            XTransform.ActiveGameobject(InfoValue, false);
            long code = 0;
            // A value that does not parse leaves the card area shown with its old sprites.
            if (!long.TryParse(vo.Value, out code))
                return;
            var pokers = TexasPoker.ParsePoker(code);
            // PokerImgList needs at least as many images as parsed cards, or indexing fails.
            for (var i = 0; i < pokers.Count; i++)
                PokerImgList[i].sprite = GameApp.Gui.PokerNChipAtlas.GetSprite(pokers[i].GetSpriteName(true));
        }
        else
        {
            XTransform.ActiveGameobject(Poker, false);
            XTransform.ActiveGameobject(InfoValue, true);
            InfoValue.text = vo.Value;
        }
    }
}
