/*
 * ID is matched against a row's stop target; Index is the child order.
 */
using UnityEngine;

public class SlotItem : MonoBehaviour
{
    public int ID;
    public int Index { get; private set; }

    public void SetData(int index)
    {
        Index = index;
    }
}
