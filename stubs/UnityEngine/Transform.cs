// Stand-in for the game engine's transform hierarchy, not the engine: children follow their parent.
namespace UnityEngine
{
    public class Transform : Component
    {
        /// <summary>
        /// No scale is kept, so a child follows only its parent's position and rotation; Unity's
        /// transforms also apply the parent's scale.
        /// </summary>
        private Transform parentTransform;
        private Vector3 localPosition;
        private Quaternion localRotation = Quaternion.Euler(Vector3.zero);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform = value;
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        // Rotates about the transform's own axes.
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
    }
}
