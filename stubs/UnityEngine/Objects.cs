// Stands in for Unity's game objects and components, assets, physics and vectors: only what the
// game's scripts call. Transforms are not rotated, and colliders are spheres.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture2D : Object { }

	public class GUIStyle : Object { }

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class AudioClip : Object { }

	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Collider collider => GetComponent<Collider>();

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		/// <summary>
		/// Unlike Unity's default, no error comes when no component has the method.
		/// </summary>
		public void SendMessage(string method) => components.ForEach(c => Engine.Call(c, method));
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => gameObject.collider;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void SendMessage(string method) => gameObject.SendMessage(method);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		/// <summary>
		/// Always world +z, because transforms here carry no rotation; in Unity it follows the
		/// transform's rotation.
		/// </summary>
		public Vector3 forward => new Vector3(0, 0, 1);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();

		public static void print(object message) => Debug.Log(message);

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal void Resume()
		{
			foreach (var r in routines.Where(r => Time.time >= r.until).ToList())
			{
				routines.Remove(r);
				StartCoroutine(r.routine);
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
		/// <summary>
		/// Takes the first camera on any active object, where Unity takes the first enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("Sound " + clip.name);
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit();
			direction = direction * (1 / direction.magnitude);
			float nearest = float.MaxValue;
			foreach (var o in Engine.objects.Where(o => o.activeInHierarchy && o.collider != null && o.collider.enabled))
			{
				var to = o.transform.position - origin;
				float along = Vector3.Dot(to, direction);
				if (along > 0 && along < nearest && (to - direction * along).magnitude <= o.collider.radius)
				{
					nearest = along;
					hit.collider = o.collider;
				}
			}
			return hit.collider != null;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)Math.Sqrt(Dot(this, this));

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var to = target - current;
			float distance = to.magnitude;
			return distance <= maxDistanceDelta ? target : current + to * (maxDistanceDelta / distance);
		}
	}
}
