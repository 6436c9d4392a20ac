/// <summary>
/// A system's message pool: binds its message ids to their types and handlers. GameClient finds
/// every implementation by reflection and registers it.
/// </summary>
public interface IMessagePool
{
    void Register(XMessagePool pool);
}
