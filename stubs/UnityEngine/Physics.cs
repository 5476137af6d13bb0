// Stand-in for the game engine's physics, not the engine: wheel torque drives bodies along their forward
// axis, rays hit box bounds, and contacts come from the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
        public bool isKinematic;
        public float mass = 1;
    }

    public class Collider : Component
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size;

        public override Bounds bounds => new Bounds(transform.position, size);
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
        public float radius;
        public float suspensionDistance;
        public float rpm;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Physics
    {
        // The nearest hit within maxDistance on a box whose bounds do not hold the ray's start.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 unit = direction * (1 / direction.magnitude);
            bool found = false;
            foreach (GameObject o in GameObject.all)
            {
                foreach (Component component in o.components)
                {
                    // Only box colliders are hit, as boxes aligned to the world axes whatever
                    // their rotation; Unity's raycasts hit other shapes too and turn each box with
                    // its object.
                    if (!(component is BoxCollider box) || box.bounds.Contains(origin))
                    {
                        continue;
                    }
                    Vector3 min = box.bounds.min;
                    Vector3 max = box.bounds.max;
                    float near = 0;
                    float far = maxDistance;
                    for (int i = 0; i < 3 && near <= far; i++)
                    {
                        if (unit[i] == 0)
                        {
                            far = origin[i] < min[i] || origin[i] > max[i] ? -1 : far;
                            continue;
                        }
                        float t1 = (min[i] - origin[i]) / unit[i];
                        float t2 = (max[i] - origin[i]) / unit[i];
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                    }
                    if (near <= far)
                    {
                        found = true;
                        maxDistance = near;
                        hitInfo.point = origin + unit * near;
                    }
                }
            }
            return found;
        }

        // One step for each moving body: the motor torque of the wheels in or under it pushes it forward.
        internal static void Step()
        {
            // There is no gravity, collision, friction, brake torque or steering here, while
            // Unity's physics and wheel colliders apply all of them.
            foreach (GameObject o in GameObject.all.ToArray())
            {
                Rigidbody body = o.rigidbody;
                if (!body || body.isKinematic)
                {
                    continue;
                }
                Vector3 forward = body.transform.forward;
                List<WheelCollider> wheels = new List<WheelCollider>();
                foreach (GameObject child in GameObject.all)
                {
                    WheelCollider wheel = child.GetComponent<WheelCollider>();
                    if (wheel && Under(child.transform, body.transform))
                    {
                        wheels.Add(wheel);
                    }
                }
                float force = 0;
                foreach (WheelCollider wheel in wheels)
                {
                    force += wheel.motorTorque / wheel.radius;
                }
                body.velocity = body.velocity + forward * (force / body.mass * Time.deltaTime);
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
                float speed = body.velocity.x * forward.x + body.velocity.y * forward.y + body.velocity.z * forward.z;
                foreach (WheelCollider wheel in wheels)
                {
                    wheel.rpm = speed / (2 * MathF.PI * wheel.radius) * 60;
                }
            }
        }

        private static bool Under(Transform t, Transform root)
        {
            for (; t != null; t = t.parent)
            {
                if (t == root)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
