using System;

/// <summary>
/// Small language helpers.
/// </summary>
public static class XCSharp
{
    /// <summary>
    /// Calls the action for each value of the enum, in declaration (value) order.
    /// </summary>
    public static void TraverseEnum<T>(Action<T> action)
    {
        foreach (T value in Enum.GetValues(typeof(T))) action(value);
    }
}
