// Stand-in for Unity: Transform and RectTransform, with position and scale only (no rotation, no anchors, pivot at the centre).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // As Unity's: setting the parent keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                setParent(value);
                position = worldPosition;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => localToWorldMatrix.MultiplyPoint(Vector3.zero);
            set => localPosition = parent == null ? value : parent.worldToLocalMatrix.MultiplyPoint(value);
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = new Matrix4x4(localScale, localPosition);
                return parent == null ? local : parent.localToWorldMatrix * local;
            }
        }

        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        internal void setParent(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        // Its own-space rectangle, centred on the pivot.
        public Rect rect => new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y);
        /// <summary>
        /// Here this is just the local x and y; Unity measures it from the anchor reference point,
        /// which this stub lacks.
        /// </summary>
        public Vector2 anchoredPosition => new Vector2(localPosition.x, localPosition.y);
    }
}
