/// <summary>
/// A pair with a fixed first value and a settable second one.
/// </summary>
public class XTuple<T1, T2>
{
    public T1 Value1 { get; private set; }
    public T2 Value2 { get; set; }

    public XTuple(T1 value1, T2 value2)
    {
        Value1 = value1;
        Value2 = value2;
    }
}
