/*
 * One reel column. Only a small window of its SlotItem children is active and stacked vertically;
 * the rest wait inactive in a queue. Start sizes the window from the parent Mask, picks a random
 * run of indexes centred on one item, and lays it out. StartRoll plays a dip tween on the shown
 * items and then sets IsRolling. From then on LateUpdate moves the stack each frame and recycles
 * items that pass the far edge. After a stop is requested, the row ends when the item whose ID
 * equals the target reaches y = 0, and RollEnd is invoked with RowIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]//让编辑模式运行
public class SlotRow : MonoBehaviour
{
    public enum Direction
    {
        UP,
        DOWN
    }

    private List<SlotItem> ItemList = new List<SlotItem>();

    public Direction RollDirection = Direction.DOWN;
    /// <summary>
    /// 每1/100s移动的百分比
    /// </summary>
    public float Speed = 1;

    /// <summary>
    /// 所有格子滚动一圈的时间，如果为0则表示无限长
    /// </summary>
    public float RollTime;
    public bool IsBounce;//回弹
    public bool SpeedUp;
    public int AcceleratedSpeed;
    public float StartSpeed;
    public Action<int> RollEnd;

    private Queue<SlotItem> readyItemQueue;
    private List<SlotItem> showItemList;
    private float itemHeight;
    private float topPosY;
    private float bottomPosY;

    public int RowIndex { get; private set; }
    /// <summary>
    /// 是否正在滚动
    /// </summary>
    public bool IsRolling { get; private set; }
    private bool isStop;
    private int itemId;
    private int[] resetIndexs;
    private SlotItem targetItem;
    private float realSpeed;   //计算出来的速度
    private float rollTime;
    private int tweenCount;

    private void Start()
    {
        // Inactive children are included, because queued items are kept inactive.
        ItemList = transform.GetComponentsInChildren<SlotItem>(true).ToList();

        var mask = transform.GetComponentInParent<Mask>();
        var maskSize = mask.GetComponent<RectTransform>().rect.size.y; //mask的大小
        itemHeight = ItemList[0].GetComponent<RectTransform>().rect.size.y; //每个格子的高度
        // The window is always odd so one item sits at the centre with equal spares on each side:
        // a 300 mask with 100 items gives 3 then 5, and a 400 mask gives 4 then 5.
        int showItemNum = (int)(maskSize / itemHeight);
        int resetItemNum = showItemNum % 2 == 0 ? showItemNum + 1 : showItemNum + 2;
        // An item centred at this y lies just outside the mask edge; bottomPosY mirrors it.
        topPosY = maskSize / 2 + itemHeight / 2;
        bottomPosY = -topPosY;
        showItemList = new List<SlotItem>(resetItemNum);
        // The row needs more items than the window, or this capacity would be negative.
        readyItemQueue = new Queue<SlotItem>(ItemList.Count - resetItemNum);
        //随机初始首尾位置
        var randomIndex = UnityEngine.Random.Range(0, ItemList.Count);
        //选出中心对称的随机数列
        var offset = resetItemNum / 2;
        resetIndexs = new int[resetItemNum];
        for (int i = 0; i < resetItemNum; i++)
        {
            var index = randomIndex + offset;
            if (index >= ItemList.Count) index -= ItemList.Count;
            if (index < 0) index += ItemList.Count;
            resetIndexs[i] = index;
            offset--;
        }
        //赋值
        for (int i = 0; i < ItemList.Count; i++)
        {
            var item = ItemList[i];
            item.SetData(i);
        }
        ResetSlot();
    }

    public void SetData(int rowIndex)
    {
        RowIndex = rowIndex;
    }

    public void ResetSlot()
    {
        ResetQueue();
        ResetPos();
    }

    private void ResetPos()
    {
        // Integer division first: 5 items start at −2 × itemHeight and stack upward (downward for
        // UP, so the first item is the one that leaves first), putting the middle one at y = 0.
        var step = RollDirection == Direction.DOWN ? itemHeight : -itemHeight;
        var posY = -showItemList.Count / 2 * step;
        foreach (var item in showItemList)
        {
            item.transform.localPosition = new Vector3(0, posY, 0);
            posY += step;
            XTransform.ActiveGameobject(item, true);
        }
    }

    private void ResetQueue()
    {
        showItemList.Clear();
        readyItemQueue.Clear();
        if (RollDirection == Direction.DOWN)
        {
            for (int i = 0; i < resetIndexs.Length; i++)
            {
                showItemList.Add(ItemList[resetIndexs[i]]);
            }

            // Spares are queued from the highest index down, so each item entering at the top
            // continues the cyclic order: window 1, 0, 9, 8, 7 from bottom to top leaves the queue
            // 6, 5, 4, 3, 2.
            for (int i = ItemList.Count - 1; i >= 0; i--)
            {
                if (Array.IndexOf(resetIndexs, i) == -1)
                {
                    var item = ItemList[i];
                    XTransform.ActiveGameobject(item, false);
                    readyItemQueue.Enqueue(item);
                }
            }
        }
        else
        {
            // UP lays the same run out reversed and queues spares ascending, so items entering at
            // the bottom continue the order: window 7, 8, 9, 0, 1 from top to bottom, queue 2 to
            // 6.
            for (int i = resetIndexs.Length - 1; i >= 0; i--)
            {
                showItemList.Add(ItemList[resetIndexs[i]]);
            }

            for (int i = 0; i < ItemList.Count; i++)
            {
                if (Array.IndexOf(resetIndexs, i) == -1)
                {
                    var item = ItemList[i];
                    XTransform.ActiveGameobject(item, false);
                    readyItemQueue.Enqueue(item);
                }
            }
        }
    }

    public void StartRoll()
    {
        tweenCount = 0;
        foreach (var item in showItemList)
        {
            // Each shown item dips 150 units over one second with InBack easing. Only the last
            // tween to finish starts rolling, and that step clears isStop, so a StopRoll during
            // the dip is lost. A target from SetAward is kept, because itemId is not cleared.
            item.transform.DOLocalMoveY(item.transform.localPosition.y - 150, 1).SetEase(Ease.InBack).OnComplete(() =>
            {
                tweenCount++;
                if (tweenCount == showItemList.Count)
                {
                    IsRolling = true;
                    isStop = false;
                    targetItem = null;
                    rollTime = 0;
                    realSpeed = 0;

                    GameAudio.Play(GlobalConstValue.AudioConfigID_22);
                }
            }).Play();
        }
    }

    public void StopRoll(int itemId)
    {
        this.itemId = itemId;
        isStop = true;
    }
    public void StopRoll()
    {
        // Without an id, the target is the item whose ID is 0.
        itemId = 0;
        isStop = true;
    }

    public void SetAward(int itemId)
    {
        // This only sets the target; the row then stops only after StopRoll or once rollTime
        // passes a positive RollTime.
        this.itemId = itemId;
    }


    private void LateUpdate()
    {
        if (IsRolling)
        {
            rollTime += Time.unscaledDeltaTime;
            if (SpeedUp)
            {
                // With SpeedUp, the speed is (StartSpeed + AcceleratedSpeed × rollTime) × 100
                // while the last frame's speed was below Speed × 100, and then it is pinned there.
                // For example, StartSpeed 2, AcceleratedSpeed 5 and Speed 10 give 700 per second
                // after one second.
                if (realSpeed < Speed * 100)
                {
                    realSpeed = StartSpeed * 100 + AcceleratedSpeed * 100 * rollTime;
                }
                else
                {
                    realSpeed = Speed * 100;
                }
            }
            else
            {
                realSpeed = Speed * 100;
            }

            var moveY = realSpeed * Time.unscaledDeltaTime;

            if (RollTime > 0 && rollTime >= RollTime)
            {
                isStop = true;
            }

            if (isStop)
            {
                // The target is searched for only among shown items, and the result is kept once
                // found; until the target scrolls into the window, the search repeats every frame.
                if (targetItem == null)
                    targetItem = showItemList.Find((item) =>
                    {
                        return item.ID == itemId;
                    });

                if (targetItem)
                {
                    var pos = targetItem.transform.localPosition;
                    // The row stops only when the target is on the entry side of centre and within
                    // this frame's move. moveY then shrinks to the gap, so y 12 with moveY 20
                    // moves 12 and lands at 0. A target already past centre keeps circling until
                    // it comes round again.
                    if (RollDirection == Direction.DOWN && pos.y >= 0 && pos.y <= moveY || RollDirection == Direction.UP && pos.y <= 0 && pos.y >= -moveY)
                    {
                        moveY = Mathf.Abs(pos.y);
                        IsRolling = false;
                        // Clearing the target keeps the next spin from stopping on this one unless
                        // a new id is set.
                        itemId = -1;
                        RollEnd.Invoke(RowIndex);
                    }
                }
            }

            foreach (var item in showItemList)
            {
                var pos = item.transform.localPosition;
                if (RollDirection == Direction.DOWN)
                {
                    pos.y -= moveY;
                }
                else
                {
                    pos.y += moveY;
                }
                item.transform.localPosition = pos;
            }

            // Each recycle sends the first item to the back of the queue, inactive, and places the
            // queue head (Count − 1) heights beyond the new first item, one height past the last.
            // With 5 items, the new one goes 4 heights from the new first. The loop runs at most
            // once per shown item in a frame.
            for (int i = 0; i < showItemList.Count; i++)
            {
                var first = showItemList[0];
                if (RollDirection == Direction.DOWN && first.transform.localPosition.y <= bottomPosY || RollDirection == Direction.UP && first.transform.localPosition.y >= topPosY)
                {
                    showItemList.RemoveAt(0);
                    readyItemQueue.Enqueue(first);
                    XTransform.ActiveGameobject(first, false);

                    var next = readyItemQueue.Dequeue();
                    showItemList.Add(next);
                    XTransform.ActiveGameobject(next, true);

                    first = showItemList[0];
                    float newPosY;
                    if (RollDirection == Direction.DOWN)
                    {
                        newPosY = first.transform.localPosition.y + (showItemList.Count - 1) * itemHeight;
                    }
                    else
                    {
                        newPosY = first.transform.localPosition.y - (showItemList.Count - 1) * itemHeight;
                    }

                    next.transform.localPosition = new Vector3(0, newPosY, 0);
                }
                else
                {
                    break;
                }
            }
        }
    }
}
