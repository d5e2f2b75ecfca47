// Stand-in for Unity: the engine's components that the scripts use (no physics simulation, no rendering).
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// Ignores the transform's scale, unlike Unity, whose bounds are scaled to world space.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.position + center, size);
    }

    // Orthographic only: pixel (0, 0) is the bottom left, the centre of the view is at the camera's position.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth, pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - pixelWidth / 2f) * 2f * orthographicSize / pixelHeight,
                at.y + (position.y - pixelHeight / 2f) * 2f * orthographicSize / pixelHeight, at.z + position.z);
        }
    }

    public class ParticleSystem : Component
    {
        public MainModule main;

        public struct MainModule
        {
            public float duration;
            public MinMaxCurve startLifetime;
        }

        public struct MinMaxCurve
        {
            public float constant;
        }
    }

    // Plays until the host stops it.
    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
