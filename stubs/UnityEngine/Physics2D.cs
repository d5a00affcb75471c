// Stand-in for Unity's 2D physics (UnityEngine.dll): colliders hit by a ray along the strip's x axis.
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The hit is the active collider whose horizontal span holds origin.x, or none.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return new RaycastHit2D
            {
                collider = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider2D>())
                    .FirstOrDefault(c => c != null && c.enabled && Holds((RectTransform)c.transform, origin.x))
            };
        }

        static bool Holds(RectTransform rect, float x)
        {
            float left = rect.Left();
            return left <= x && x < left + rect.sizeDelta.x;
        }
    }
}
