// A plain stand-in for the Unity engine: only the members that the scripts in src/ and the
// example host call. Rotations are held as quaternions; there is no rendering, physics or sound.
using System.Collections.Generic;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		// A destroyed component leaves its GameObject; a destroyed GameObject leaves the scene.
		public static void Destroy(Object obj)
		{
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			else if (obj is GameObject gameObject)
			{
				GameObject.scene.Remove(gameObject);
			}
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		// Looks on this GameObject first, then up its parents.
		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.Find(o => o.CompareTag(tag));
		}

		// Calls the method of that name, public or not, on each component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
				{
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Numerics.Quaternion local = Numerics.Quaternion.Identity;

		// Setting the parent keeps the world rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Quaternion world = rotation;
				parentTransform = value;
				rotation = world;
			}
		}

		public Quaternion rotation
		{
			get { return new Quaternion(parentTransform == null ? local : parentTransform.rotation.value * local); }
			set { local = parentTransform == null ? value.value : Numerics.Quaternion.Inverse(parentTransform.rotation.value) * value.value; }
		}

		public Vector3 localEulerAngles
		{
			get { return Quaternion.ToEuler(local); }
			set { local = Quaternion.Euler(value).value; }
		}

		public Vector3 eulerAngles
		{
			get { return Quaternion.ToEuler(rotation.value); }
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion
	{
		internal readonly Numerics.Quaternion value;

		internal Quaternion(Numerics.Quaternion value)
		{
			this.value = value;
		}

		// Turns z, then x, then y, in degrees.
		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(Radians(euler.y), Radians(euler.x), Radians(euler.z)));
		}

		// Reads the angles back as Unity gives them: x in 0..90 or 270..360, y and z in 0..360.
		internal static Vector3 ToEuler(Numerics.Quaternion q)
		{
			float x = System.MathF.Asin(System.Math.Clamp(-2 * (q.Y * q.Z - q.W * q.X), -1, 1));
			float y = System.MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
			float z = System.MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
			return new Vector3(Degrees(x), Degrees(y), Degrees(z));
		}

		static float Radians(float degrees)
		{
			return degrees * System.MathF.PI / 180;
		}

		static float Degrees(float radians)
		{
			float degrees = radians * 180 / System.MathF.PI;
			return degrees < 0 ? degrees + 360 : degrees;
		}
	}

	public class Rigidbody : Component
	{
		public float mass;
	}

	public class Collider : Component
	{
	}

	// There is no sound device: the source only keeps whether it plays.
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Sprite : Object
	{
	}

	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspectorAttribute : System.Attribute
	{
	}
}
