using UnityEngine;

/// <summary>
/// Puts an effect above the UI it is shown on: Sort gives every canvas of the effect the sorting
/// order of the nearest canvas above it plus Offset.
/// </summary>
public class XEffctAutoSortingOrder : MonoBehaviour
{
    public int Offset = 1;

    public void Sort()
    {
        int order = 0;
        foreach (Canvas above in transform.root.GetComponentsInChildren<Canvas>(true))
        {
            if (above.transform != transform && transform.IsChildOf(above.transform))
                order = Mathf.Max(order, above.sortingOrder);
        }
        foreach (Canvas canvas in GetComponentsInChildren<Canvas>(true))
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = order + Offset;
        }
    }
}
