/*
 * An empty UI controller, opened by the champion table panel's help button.
 */
using UnityEngine;

public class Panel_ChampionMatchRule : XUIController
{
}
