/// <summary>
/// One training-camp part that TrainingSystem runs; each step returns the part itself.
/// </summary>
public interface ITraining
{
    ITraining StartTraining();
    ITraining BreakTraining();
    ITraining CompletedTraining();
}
