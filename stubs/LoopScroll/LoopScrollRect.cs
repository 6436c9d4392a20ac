// Stand-in for the loop scroll views (LoopScrollRect package, as modified by this game): cells are built from a pooled prefab under content.
using System;
using System.Collections.Generic;
using SG;

namespace UnityEngine.UI
{
    [Serializable]
    public class LoopScrollPrefabSource
    {
        static int blanks;
        public string prefabName;
        public int poolSize = 5;
        GameObject blank;

        // With no prefab named (no prefab file here), a blank placeholder of its own stands in for the cell prefab.
        public virtual void InitPool()
        {
            if (string.IsNullOrEmpty(prefabName))
            {
                prefabName = "LoopScrollCell" + ++blanks;
                blank = new GameObject(prefabName, typeof(RectTransform)) { IsPlaceholder = true };
                blank.SetActive(false);
                blank.transform.SetParent(ResourceManager.Instance.transform, false);
            }
            ResourceManager.Instance.InitPool(prefabName, poolSize, PoolInflationType.INCREMENT, blank);
        }
        public virtual GameObject GetObject()
        {
            if (string.IsNullOrEmpty(prefabName)) InitPool();
            return ResourceManager.Instance.GetObjectFromPool(prefabName, blank);
        }
        public virtual void ReturnObject(Transform go) => ResourceManager.ReturnObjectToPool(go.gameObject);
    }

    [Serializable]
    public class LoopScrollDataSource
    {
        public Action<Transform, int> OnInitializeItem;
        public virtual void ProvideData(Transform transform, int idx) => OnInitializeItem?.Invoke(transform, idx);
    }

    public abstract class LoopScrollRect : ScrollRect
    {
        protected readonly List<Transform> cells = new List<Transform>();
        public LoopScrollPrefabSource prefabSource = new LoopScrollPrefabSource();
        public LoopScrollDataSource itemSource = new LoopScrollDataSource();
        public int totalCount;

        /// <summary>Returns every cell to the pool.</summary>
        public void ClearCells()
        {
            foreach (var t in cells) if (t != null) prefabSource.ReturnObject(t);
            cells.Clear();
        }

        /// <summary>Builds cells 0..totalCount-1 under content, each filled through itemSource; <paramref name="offset"/> is the first shown.</summary>
        public virtual void RefillCells(int offset = 0)
        {
            ClearCells();
            for (int i = 0; i < totalCount; i++)
            {
                var t = prefabSource.GetObject().transform;
                t.SetParent(content, false);
                t.SetAsLastSibling();
                t.gameObject.SetActive(true);
                cells.Add(t);
                itemSource.ProvideData(t, i);
            }
            float at = totalCount > 1 ? Mathf.Clamp01((float)offset / (totalCount - 1)) : 0f;
            if (vertical) verticalNormalizedPosition = 1f - at; else horizontalNormalizedPosition = at;
        }
    }

    public class LoopVerticalScrollRect : LoopScrollRect
    {
        public LoopVerticalScrollRect() { horizontal = false; }
    }

    /// <summary>The carousel: one cell is in the centre; moving to another raises OnStartMove, then OnCenter with the new centre cell.</summary>
    public class LoopHorizontalScrollRect3D : LoopScrollRect
    {
        public LoopHorizontalScrollRect3D() { vertical = false; }
        public Action<GameObject> OnCenter;
        public Action OnStartMove;
        public int centerIndex { get; private set; }

        public override void RefillCells(int offset = 0)
        {
            base.RefillCells(offset);
            centerIndex = -1;
            MoveTo(offset, false);
        }
        public void ToNext() => MoveTo(centerIndex + 1, true);
        public void ToPrevious() => MoveTo(centerIndex - 1, true);

        void MoveTo(int index, bool announce)
        {
            if (cells.Count == 0) return;
            index = Mathf.Clamp(index, 0, cells.Count - 1);
            if (index == centerIndex) return;
            if (announce) OnStartMove?.Invoke();
            centerIndex = index;
            horizontalNormalizedPosition = cells.Count > 1 ? (float)index / (cells.Count - 1) : 0f;
            OnCenter?.Invoke(cells[index].gameObject);
        }
    }
}
