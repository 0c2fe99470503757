// Stand-in for the Unity engine's Collider, CapsuleCollider, Rigidbody and RigidbodyConstraints: they
// hold their settings; there is no physics simulation.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64
    }

    public class Collider : Component
    {
        public bool isTrigger = false;
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        /// <summary>
        /// Unlike Unity, setting this leaves constraints unchanged.
        /// </summary>
        public bool freezeRotation = false;
        public RigidbodyConstraints constraints = RigidbodyConstraints.None;
    }
}
