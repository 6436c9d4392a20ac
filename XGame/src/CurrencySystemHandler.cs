/// <summary>
/// Forwards a currency-gain notification to GameApp.RewardsSystem; a message of any other type is
/// dropped without a call.
/// </summary>
public class CurrencySystemHandler
{
	public CurrencySystemHandler()
	{
	}

	public static void G2CNotifyObtainCurrenciesHandler(XDatagramMessage param)
	{
		G2CNotifyObtainCurrenciesMessage message = (param as G2CNotifyObtainCurrenciesMessage);
		if(message != null)
		{
			GameApp.RewardsSystem.G2CNotifyObtainCurrencies(message);
		}
	}

}
