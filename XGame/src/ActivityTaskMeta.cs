/// <summary>
/// One task of an activity stage: TaskDiscription is a text id formatted with SumProcess.
/// </summary>
public class ActivityTaskMeta : XDatagramBean
{
    public int TaskDiscription;
    public int CurrentProcess;
    public int SumProcess;

    public override void Deserialize(XDatagramReader r)
    {
        r.Read(out TaskDiscription);
        r.Read(out CurrentProcess);
        r.Read(out SumProcess);
    }

    public override void Serialize(XDatagramWriter w)
    {
        w.Write(TaskDiscription);
        w.Write(CurrentProcess);
        w.Write(SumProcess);
    }
}
