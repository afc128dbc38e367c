// Stand-in for the Unity engine's colliders: a disabled one takes no touches.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }
}
