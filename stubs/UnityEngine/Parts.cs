// A plain stand-in for the Unity engine (UnityEngine, UnityEngine.UI) and the ad service's namespace:
// maths, physics, input, time, prefs, scene loads, sound and display parts, written from what the
// scripts in src/ call. Not the engine; sound, display and ads are not rendered or served.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n => new N.Vector3(x, y, z);
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.n + b.n);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.n - b.n);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.n);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.n * d);
		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			N.Vector3 d = target.n - current.n;
			float length = d.Length();
			return length <= maxDistanceDelta || length == 0 ? target : new Vector3(current.n + d / length * maxDistanceDelta);
		}

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		Quaternion(N.Quaternion q) => this.q = q;
		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator *(Quaternion a, Vector3 v) => new Vector3(N.Vector3.Transform(v.n, a.q));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
		internal static Quaternion Euler(Vector3 e) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * MathF.PI / 180, e.x * MathF.PI / 180, e.z * MathF.PI / 180));

		// Turns +Z to forward with +Y kept up; a zero vector gives no turn.
		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.n == N.Vector3.Zero)
			{
				return identity;
			}
			N.Vector3 z = N.Vector3.Normalize(forward.n);
			N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
			N.Vector3 y = N.Vector3.Cross(z, x);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public override string ToString() => $"({q.X:0.00}, {q.Y:0.00}, {q.Z:0.00}, {q.W:0.00})";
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
		public Collider collider;
		public Vector3 point;
	}

	// A box of the size the host sets, centred on its object and not turned with it.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other)
		{
			N.Vector3 gap = N.Vector3.Abs(transform.position.n - other.transform.position.n) - (size.n + other.size.n) / 2;
			return gap.X < 0 && gap.Y < 0 && gap.Z < 0;
		}

		// The distance along a unit ray to the box, or null where it misses or starts inside.
		internal float? Cast(Vector3 origin, Vector3 direction)
		{
			N.Vector3 a = (transform.position.n - size.n / 2 - origin.n) / direction.n;
			N.Vector3 b = (transform.position.n + size.n / 2 - origin.n) / direction.n;
			N.Vector3 near = N.Vector3.Min(a, b), far = N.Vector3.Max(a, b);
			float enter = Math.Max(near.X, Math.Max(near.Y, near.Z));
			return enter >= 0 && enter <= Math.Min(far.X, Math.Min(far.Y, far.Z)) ? enter : null;
		}
	}

	public class Collision
	{
		public Collider collider;
		internal Collision(Collider collider) => this.collider = collider;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

		// Finds the nearest collider on the ray within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			direction = new Vector3(N.Vector3.Normalize(direction.n));
			hitInfo = new RaycastHit();
			foreach (Collider c in Host.Live<Collider>())
			{
				float? distance = c.Cast(origin, direction);
				if (distance <= maxDistance)
				{
					maxDistance = distance.Value;
					hitInfo = new RaycastHit { collider = c, point = origin + direction * maxDistance };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// One pixel is one unit across the camera's view; the ray runs along its forward.
		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0), transform.forward);
	}

	// What the host feeds for a frame: the mouse, the button and key down in it, and the movement axes.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static string key;
		public static float horizontal, vertical;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKeyDown(string name) => name == key;
		public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0f;
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1f;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		public static int loadedLevel;
		// The scene is cleared and the new one built at the end of the frame.
		public static void LoadLevel(int index) => Host.levelToLoad = index;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void PlayOneShot(AudioClip clip) { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Animation : Behaviour
	{
		public string playing;
		public bool isPlaying => playing != null;
		public void Play(string animation) => playing = animation;
		public void CrossFade(string animation, float fadeLength) => playing = animation;
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.Advertisements
{
	// Only so that BulletHit's using compiles: no ads are served.
	public static class Advertisement { }
}
