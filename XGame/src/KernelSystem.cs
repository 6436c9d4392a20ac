/// <summary>
/// Base contract for game systems; KernelSystemMgr forwards Init, OnUpdate, Clear, OnQuit and
/// OnEnterGame to each registered one.
/// </summary>
public abstract class KernelSystem
{
	public abstract bool Init();
	public abstract void OnQuit();

	public abstract void Clear();
    public abstract void OnUpdate(float timespan);

    public virtual void OnEnterLevel(string levelName)
    {
    }
    public virtual void OnExitLevel(string levelName)
    {
    }
    public virtual void OnEnterGame()
    {

    }
}
