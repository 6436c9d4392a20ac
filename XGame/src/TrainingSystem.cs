/// <summary>
/// 训练系统
/// </summary>
public class TrainingSystem : KernelSystem
{
    /// <summary>
    /// 获取是否正在训练
    /// </summary>
    public bool IsTraining
    {
        // Training counts as active only while a training object is held; both break and complete
        // clear it.
        get
        {
            return m_nowTraining != null;
        }
    }
    private ITraining m_nowTraining = default;
    #region 基础接口
    /// <summary>
    /// 清除
    /// </summary>
    public override void Clear()
    {
        // Clearing the system breaks any running training, so its coroutine and guide panel do not
        // outlive it. The leave-table message the break queues would reopen the lobby after a restart: dropped.
        BreakTraining();
        GameApp.Client.Clear();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public override bool Init()
    {
        return true;
    }
    /// <summary>
    /// 退出
    /// </summary>
    public override void OnQuit()
    {
    }
    /// <summary>
    /// 逻辑循环
    /// </summary>
    public override void OnUpdate(float timespan)
    {
    }
    /// <summary>
    /// 打断训练
    /// </summary>
    public void BreakTraining()
    {
        if (m_nowTraining != null)
        {
            m_nowTraining.BreakTraining();
        }
        // The field is reset even when it was already null, so the call is harmless to repeat.
        m_nowTraining = default;
    }
    /// <summary>
    /// 完成
    /// </summary>
    public void CompletedTraining()
    {
        if (m_nowTraining != null)
        {
            // The reference is cleared after the callback, so IsTraining is still true inside the
            // training's CompletedTraining.
            m_nowTraining.CompletedTraining();
        }
        m_nowTraining = default;
    }
    /// <summary>
    /// 启动训练
    /// </summary>
    public void StartTraining(ITraining training)
    {
        // Any running training is broken off before the new one starts, so only one can be active
        // at a time.
        BreakTraining();
        m_nowTraining = training.StartTraining();
    }
    #endregion

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void C2GReqReceiveTrainingReward(int stage)
    {
        C2GReqReceiveTrainingRewardMessage msg = new C2GReqReceiveTrainingRewardMessage();
        msg.Stage = stage;
        // Only the request is sent here. The claimed-stage state changes when the server's result
        // arrives.
        GameApp.Client.Send2Game(msg);
    }
    /// <summary>
    /// 返回训练结果结果
    /// </summary>
    public void G2CSendReceiveTrainingRewardResult(G2CSendReceiveTrainingRewardResultMessage msg)
    {
        // The server's received-stage value replaces the local one wholesale; it is not merged.
        GameApp.MainPlayer.TrainingStage = msg.ReceivedStages;
    }
}
