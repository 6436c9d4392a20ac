/// <summary>
/// Message 2048 carrying a list of Currency entries; the constructor creates the list empty, and
/// Deserialize replaces it with the list it reads through the out parameter.
/// </summary>
public class G2CNotifyObtainCurrenciesMessage : XDatagramMessage
{
	public System.Collections.Generic.List<Currency> Currencies;

	public G2CNotifyObtainCurrenciesMessage()
	{
		this.Currencies = new System.Collections.Generic.List<Currency>();
	}

	public override short MessageId
	{
		get
		{
			return 2048;
		}
	}

	public override void Deserialize(XDatagramReader r)
	{
		r.Read<Currency>(vs:out this.Currencies);
	}

	public override void Serialize(XDatagramWriter w)
	{
		w.Write<Currency>(v:this.Currencies);
	}

}
