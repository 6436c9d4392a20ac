/// <summary>
/// Registers the currency-gain message type under id 2048 with its handler on the given pool.
/// </summary>
public class CurrencySystemMessagePool : IMessagePool
{
	public CurrencySystemMessagePool()
	{
	}

	public void Register(XMessagePool pool)
	{
		pool.RegisterMessage<G2CNotifyObtainCurrenciesMessage>(id:2048, action:CurrencySystemHandler.G2CNotifyObtainCurrenciesHandler);
	}

}
