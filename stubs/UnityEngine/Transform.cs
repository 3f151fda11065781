// Stand-in for Unity's Transform and RectTransform: the hierarchy, local and world position,
// rotation and scale, as the game's scripts use them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

    public class Transform : Component, IEnumerable {

        private Vector3 localPositionValue;
        private Quaternion localRotationValue = Quaternion.identity;
        private Vector3 localScaleValue = Vector3.one;
        private Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Quaternion localRotation {
            get { return localRotationValue; }
            set { localRotationValue = value; }
        }

        public Vector3 localScale {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        public Transform parent {
            get { return parentValue; }
            set { SetParent(value); }
        }

        public Transform root {
            get { return parentValue is null ? this : parentValue.root; }
        }

        public Vector3 position {
            get { return parentValue is null ? localPositionValue : parentValue.TransformPoint(localPositionValue); }
            set { localPositionValue = parentValue is null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation {
            get { return parentValue is null ? localRotationValue : parentValue.rotation * localRotationValue; }
            set { localRotationValue = parentValue is null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }

        /// <summary>
        /// Multiplies the local scales up the chain axis by axis and ignores rotation; Unity's
        /// lossyScale also reflects the skew that a rotated, scaled parent gives, so the two differ
        /// there.
        /// </summary>
        public Vector3 lossyScale {
            get { return parentValue is null ? localScaleValue : Vector3.Scale(parentValue.lossyScale, localScaleValue); }
        }

        public Vector3 localEulerAngles {
            get { return localRotationValue.eulerAngles; }
            set { localRotationValue = Quaternion.Euler(value); }
        }

        public Vector3 forward {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 right {
            get { return rotation * Vector3.right; }
        }

        public void Rotate(Vector3 eulers) {
            localRotationValue = localRotationValue * Quaternion.Euler(eulers);
        }

        public void SetParent(Transform newParent) {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays) {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            if (!(parentValue is null)) {
                parentValue.children.Remove(this);
            }
            parentValue = newParent;
            if (!(newParent is null)) {
                newParent.children.Add(this);
            }
            if (worldPositionStays) {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent is null ? Vector3.one : newParent.lossyScale;
                localScaleValue = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
            }
        }

        public Vector3 TransformPoint(Vector3 point) {
            Vector3 local = localPositionValue + localRotationValue * Vector3.Scale(localScaleValue, point);
            return parentValue is null ? local : parentValue.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point) {
            Vector3 inParent = parentValue is null ? point : parentValue.InverseTransformPoint(point);
            Vector3 unrotated = Quaternion.Inverse(localRotationValue) * (inParent - localPositionValue);
            return new Vector3(Divide(unrotated.x, localScaleValue.x), Divide(unrotated.y, localScaleValue.y), Divide(unrotated.z, localScaleValue.z));
        }

        /// <summary>Enumerates the direct children as they are now.</summary>
        public IEnumerator GetEnumerator() {
            return children.ToArray().GetEnumerator();
        }

        private static float Divide(float value, float by) {
            return by == 0f ? 0f : value / by;
        }
    }

    public class RectTransform : Transform {
    }
}
