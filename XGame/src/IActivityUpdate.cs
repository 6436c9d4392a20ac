/// <summary>
/// An activity panel that ActivitySystem redraws when its activity's detail arrives.
/// </summary>
public interface IActivityUpdate
{
    void UpdateData();
}
