// Stand-in for the Unity engine's built-in components and physics (UnityEngine): sound, cameras,
// box colliders in a flat x-y world, the trail and particle components, and the iPhone settings.
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A sound plays for its clip length, then stops by itself.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float pitch = 1f;

		/// <summary>Length of the clip in seconds.</summary>
		public float length = 1f;

		float endTime = -1f;

		public bool isPlaying { get { return Time.time < endTime; } }

		public void Play()
		{
			endTime = Time.time + length;
		}

		public void Stop()
		{
			endTime = -1f;
		}
	}

	public class Camera : Behaviour
	{
	}

	public class TrailRenderer : Behaviour
	{
	}

	public class ParticleAnimator : Component
	{
		public Color[] colorAnimation = new Color[5];
	}

	/// <summary>
	/// Depth is draw order in this game, so colliders meet in x and y only.
	/// </summary>
	public class Collider : Component
	{
		internal virtual Vector3 Centre() { return transform.position; }
		internal virtual Vector3 Half() { return Vector3.zero; }

		/// <summary>
		/// Whether the segment from start to end, widened by radius, crosses the box in x and y.
		/// </summary>
		internal bool Crosses(Vector3 start, Vector3 end, float radius)
		{
			float low = 0f;
			float high = 1f;
			return Clip(start.x, end.x - start.x, Centre().x, Half().x + radius, ref low, ref high)
				&& Clip(start.y, end.y - start.y, Centre().y, Half().y + radius, ref low, ref high);
		}

		static bool Clip(float from, float delta, float centre, float half, ref float low, ref float high)
		{
			if (System.Math.Abs(delta) < 1E-06f)
			{
				return from >= centre - half && from <= centre + half;
			}
			float t1 = (centre - half - from) / delta;
			float t2 = (centre + half - from) / delta;
			low = System.Math.Max(low, System.Math.Min(t1, t2));
			high = System.Math.Min(high, System.Math.Max(t1, t2));
			return low <= high;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size;

		internal override Vector3 Centre() { return transform.position + center; }
		internal override Vector3 Half() { return size * 0.5f; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The colliders of live objects that the segment from point1 along direction for distance
		/// crosses, widened by radius. point2 only gives the capsule's depth, which is flat here.
		/// </summary>
		public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float distance)
		{
			Vector3 end = point1 + direction * distance;
			return Engine.LiveColliders().ToList().Where(c => c.Crosses(point1, end, radius)).Select(c => new RaycastHit { collider = c }).ToArray();
		}
	}

	public static class iPhoneSettings
	{
		public static bool screenCanDarken = true;
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToLandscapeLeft = true;
		public static bool autorotateToLandscapeRight = true;
		public static bool autorotateToPortrait = true;
		public static bool autorotateToPortraitUpsideDown = true;
	}
}
