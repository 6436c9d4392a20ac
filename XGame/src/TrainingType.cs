/// <summary>
/// Four training kinds, numbered 0 through 3 by declaration order.
/// </summary>
public enum TrainingType
{
    Answer,
    Part1,
    Part2,
    Part3
}
