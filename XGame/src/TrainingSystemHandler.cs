/*
 * Casts an incoming datagram to the training-reward result message and hands it to
 * GameApp.TrainingSystem; a mismatched type arrives as null.
 */
using UnityEngine;

public class TrainingSystemHandler
{

    /// <summary>
    /// 返回领取奖励的结果
    /// </summary>
    /// <param name="param"></param>
    public static void G2CSendReceiveTrainingRewardResultHandler(XDatagramMessage param)
    {
        var msg = param as G2CSendReceiveTrainingRewardResultMessage;
        GameApp.TrainingSystem.G2CSendReceiveTrainingRewardResult(msg);
    }
}
