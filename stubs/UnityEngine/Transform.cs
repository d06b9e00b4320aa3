// Stand-in for Unity's Transform and RectTransform: the hierarchy (parents, children, Find by
// path), local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
            parentTransform = other.parentTransform;
            children.AddRange(other.children);
            foreach (Transform child in children)
            {
                child.parentTransform = this;
            }
            if (parentTransform != null)
            {
                int index = parentTransform.children.IndexOf(other);
                parentTransform.children[index] = this;
            }
        }

        internal override Component CloneComponent()
        {
            var copy = (Transform)System.Activator.CreateInstance(GetType(), true);
            copy.localPosition = localPosition;
            copy.localRotation = localRotation;
            copy.localScale = localScale;
            copy.name = name;
            var rect = this as RectTransform;
            if (rect != null)
            {
                ((RectTransform)copy).CopyRect(rect);
            }
            return copy;
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parentTransform == newParent)
            {
                return;
            }
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 pos = position;
            Quaternion rot = rotation;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            // Only world position and rotation are restored here. Unity's SetParent with
            // worldPositionStays also keeps the world scale by adjusting localScale.
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            bool nowActive = gameObject.activeInHierarchy;
            if (wasActive != nowActive && !gameObject.destroyed)
            {
                gameObject.PropagateActive(nowActive);
            }
            foreach (Component c in gameObject.components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    MessageInvoker.Invoke(c, "OnTransformParentChanged");
                }
            }
        }

        /// <summary>Finds a descendant by a path of names such as "a/b".</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.gameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(localPosition, localRotation, localScale);
                return parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return localToWorldMatrix.inverse; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.localToWorldMatrix.MultiplyPoint3x4(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.worldToLocalMatrix.MultiplyPoint3x4(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 InverseTransformPoint(Vector3 p) { return worldToLocalMatrix.MultiplyPoint3x4(p); }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        /// <summary>
        /// This stub takes the anchored position as the local x and y. Unity measures it from the
        /// anchor reference point, so the two differ once anchors or the parent's size move that
        /// point.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        /// <summary>The rectangle in local space, from the size and the pivot.</summary>
        public Rect rect
        {
            // Only sizeDelta and pivot shape the rect here. In Unity the size also includes the
            // span between anchorMin and anchorMax in the parent, so stretched anchors give a
            // different rect.
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }

        public enum Axis
        {
            Horizontal,
            Vertical
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 s = sizeDelta;
            if (axis == Axis.Horizontal) s.x = size; else s.y = size;
            sizeDelta = s;
        }

        internal void CopyRect(RectTransform other)
        {
            anchorMin = other.anchorMin;
            anchorMax = other.anchorMax;
            pivot = other.pivot;
            sizeDelta = other.sizeDelta;
        }
    }
}
