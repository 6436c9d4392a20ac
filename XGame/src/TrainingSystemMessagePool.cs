/// <summary>
/// Binds message id 5889 to TrainingSystemHandler so training-reward results reach the training
/// system.
/// </summary>
public class TrainingSystemMessagePool : IMessagePool
{
    public void Register(XMessagePool pool)
    {
        pool.RegisterMessage<G2CSendReceiveTrainingRewardResultMessage>(5889, TrainingSystemHandler.G2CSendReceiveTrainingRewardResultHandler);
    }
}
