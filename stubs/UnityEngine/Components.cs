// Stand-in for the Unity engine: cameras, box colliders and the one raycast, and audio that plays
// for its clip's length without sound.
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	/// <summary>
	/// A pixel camera looking along z: a screen point is world x, y.
	/// </summary>
	public class Camera : Component
	{
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, -10000f), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	/// <summary>
	/// The box is the object's position and localScale, unturned.
	/// </summary>
	public class BoxCollider : Component
	{
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the nearest active object whose BoxCollider the ray passes through.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			float nearest = float.MaxValue;
			N.Vector3 origin = ray.origin, direction = ray.direction;
			foreach(GameObject go in Host.world.Where(g => !g.destroyed && g.activeInHierarchy && g.GetComponent<BoxCollider>() != null))
			{
				N.Vector3 half = N.Vector3.Abs(go.transform.localScale) / 2, centre = go.transform.position;
				N.Vector3 t1 = (centre - half - origin) / direction, t2 = (centre + half - origin) / direction;
				N.Vector3 near = N.Vector3.Min(t1, t2), far = N.Vector3.Max(t1, t2);
				float enter = System.Math.Max(System.Math.Max(near.X, near.Y), near.Z);
				float exit = System.Math.Min(System.Math.Min(far.X, far.Y), far.Z);
				if(enter <= exit && exit >= 0 && enter < nearest)
				{
					nearest = enter;
					hit = new RaycastHit { transform = go.transform, point = ray.origin + ray.direction * enter };
				}
			}
			return hit.transform != null;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>
	/// Plays without sound: isPlaying holds from Play until Stop or until the clip's length has passed.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		private float startTime;
		private bool playing;

		public bool isPlaying
		{
			get { return playing && clip != null && Time.time - startTime < clip.length; }
		}

		public void Play()
		{
			playing = true;
			startTime = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}
	}
}
