/*
 * Groups the SlotRow children under Content into one machine. Awake collects the rows, numbers
 * them and points each row's end callback at SlotRollEnd. StartRolls starts every row, and
 * SetAward or StopRoll hands each row its target symbol. As rows stop, SlotRollEnd plays a sound
 * chosen by stop order and raises RollEnd; it raises AllRollEnd once the count of stopped rows
 * equals the row count. The counter is reset only in StartRoll, so a spin has to begin there for
 * the count to be right.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class SlotMachine : MonoBehaviour
{
    public GameObject Content;
    public Action AllRollEnd;
    public Action RollEnd;

    private SlotRow[] slotRows;
    private int[] AudioIDs = new int[] { GlobalConstValue.AudioConfigID_23, GlobalConstValue.AudioConfigID_24, GlobalConstValue.AudioConfigID_25 };
    private int[] awardArr;
    private int rollEndNum;



    public int SlotRowNum
    {
        get
        {
            return slotRows.Length;
        }
    }

    public bool IsRolling
    {
        get
        {
            for (int i = 0; i < slotRows.Length; i++)
            {
                if (slotRows[i].IsRolling)
                {
                    return true;
                }
            }

            return false;
        }
    }

    private void Awake()
    {
        slotRows = Content.GetComponentsInChildren<SlotRow>();
        for (int i = 0; i < slotRows.Length; i++)
        {
            slotRows[i].SetData(i);
            slotRows[i].RollEnd = SlotRollEnd;
        }
        awardArr = new int[slotRows.Length];

    }

    private void SlotRollEnd(int index)
    {

        // The first three stops play the three sounds in order, and any later stop repeats the
        // last one.
        GameAudio.Play(rollEndNum < AudioIDs.Length ? AudioIDs[rollEndNum] : AudioIDs[AudioIDs.Length - 1]);
        rollEndNum++;
        RollEnd?.Invoke();
        // Equality rather than >= means AllRollEnd fires once per spin: with three rows, on the
        // third stop only.
        if (rollEndNum == SlotRowNum)
        {
            AllRollEnd?.Invoke();
        }
    }

    public void ResetSlots()
    {
        for (int i = 0; i < slotRows.Length; i++)
        {
            slotRows[i].ResetSlot();
        }
    }

    public void StartRolls()
    {
        for (int i = 0; i < slotRows.Length; i++)
        {
            StartRoll(i);
        }
    }

    public void StartRoll(int rowIndex)
    {
        // Every row start clears the shared counter, so starting a single row mid-spin restarts
        // the count.
        rollEndNum = 0;
        slotRows[rowIndex].StartRoll();
    }

    /// <summary>
    /// ids needs at least one entry per row, read in row order.
    /// </summary>
    public void StopRolls(List<int> ids)
    {
        for (int i = 0; i < slotRows.Length; i++)
        {
            slotRows[i].StopRoll(ids[i]);
        }
    }

    public void StopRoll(int index, int result)
    {
        if (index < slotRows.Length)
        {
            slotRows[index].StopRoll(result);
        }
    }

    public void StopRolls()
    {
        for (int i = 0; i < slotRows.Length; i++)
        {
            slotRows[i].StopRoll();
        }
    }
    public void SetAward(int[] award)
    {
        // award needs at least as many entries as there are rows.
        awardArr = award;

        for (int i = 0; i < slotRows.Length; i++)
        {
            slotRows[i].SetAward(award[i]);
        }
    }
}
