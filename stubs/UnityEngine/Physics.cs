// Plain stand-in for Unity's engine, not the engine: no physics engine. Colliders are boxes along the world axes,
// the floor is flat at y = 0, and bodies move by their velocities; a plain drive stands in for vehicle physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;

        /// <summary>The box the collider fills, if it fills one.</summary>
        internal virtual bool Box(out Vector3 min, out Vector3 max)
        {
            min = max = Vector3.zero;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override bool Box(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.position + center;
            min = c - size / 2;
            max = c + size / 2;
            return true;
        }
    }

    /// <summary>A 1 x 2 x 1 box standing on its position.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded;

        internal override bool Box(out Vector3 min, out Vector3 max)
        {
            min = transform.position + new Vector3(-0.5f, 0, -0.5f);
            max = transform.position + new Vector3(0.5f, 2, 0.5f);
            return true;
        }

        /// <summary>Moves by motion and stops on the floor, which makes it grounded.</summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public class WheelCollider : Collider
    {
        public float steerAngle;
        public float motorTorque;

        /// <summary>The wheel's position, and its rotation turned by steerAngle about its up axis.</summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
        }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float maxAngularVelocity = 7;

        /// <summary>Adds torque, in the body's own axes, times the step time to the angular velocity.</summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity = angularVelocity + transform.rotation * torque * Time.deltaTime;
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }

        /// <summary>
        /// Moves the body by its velocities. No vehicle physics: a body whose children hold WheelColliders is driven
        /// along its forward at their mean motorTorque / 200 units a second (15 at 3000, backwards when negative),
        /// turning about its up axis by their mean steerAngle times that speed / 5 degrees a second.
        /// </summary>
        internal void Step()
        {
            var wheels = Engine.Tree(gameObject).Skip(1).SelectMany(o => o.components.OfType<WheelCollider>()).ToList();
            if (wheels.Count > 0)
            {
                float speed = wheels.Average(w => w.motorTorque) / 200;
                transform.rotation = transform.rotation * Quaternion.Euler(0, wheels.Average(w => w.steerAngle) * speed / 5 * Time.deltaTime, 0);
                velocity = transform.forward * speed;
            }
            transform.position = transform.position + velocity * Time.deltaTime;
            float degrees = angularVelocity.magnitude * Time.deltaTime * Mathf.Rad2Deg;
            if (degrees > 0) transform.rotation = Quaternion.AngleAxis(degrees, angularVelocity) * transform.rotation;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static IEnumerable<(Collider c, Vector3 min, Vector3 max)> Boxes() =>
            Engine.Live<Collider>()
                .Select(c => c.Box(out Vector3 min, out Vector3 max) ? (c, min, max) : (null, min, max))
                .Where(b => b.c != null);

        /// <summary>The nearest active collider the ray meets, leaving out layer 2 and colliders the ray starts inside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (var (c, min, max) in Boxes().Where(b => b.c.gameObject.layer != 2))
            {
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(d[i]) < 1e-6f)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) near = float.MaxValue;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                bool inside = origin.x >= min.x && origin.x <= max.x && origin.y >= min.y && origin.y <= max.y && origin.z >= min.z && origin.z <= max.z;
                if (inside || near > far || near > best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Boxes().Where(b =>
            {
                var p = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
                return Vector3.Distance(p, position) <= radius;
            }).Select(b => b.c).ToArray();

        /// <summary>Moves the bodies, then sends OnTriggerEnter to both sides of each overlap with a trigger that has just begun.</summary>
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.Live<Rigidbody>()) body.Step();
            var boxes = Boxes().ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var mover in boxes.Where(b => b.c.GetComponent<CharacterController>() != null || b.c.GetComponent<Rigidbody>() != null))
                foreach (var trigger in boxes.Where(b => b.c.isTrigger && b.c != mover.c))
                    if (mover.min.x < trigger.max.x && mover.max.x > trigger.min.x && mover.min.y < trigger.max.y &&
                        mover.max.y > trigger.min.y && mover.min.z < trigger.max.z && mover.max.z > trigger.min.z)
                        now.Add((mover.c, trigger.c));
            foreach (var (mover, trigger) in now.Where(p => !touching.Contains(p)).ToList())
            {
                Engine.Send(trigger.gameObject, "OnTriggerEnter", mover, true, false);
                Engine.Send(mover.gameObject, "OnTriggerEnter", trigger, true, false);
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }
}
