// A plain stand-in for the Unity engine: what src/ calls, and the part example/ drives (frames, triggers, levels).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2 { public float x, y; public Vector2(float x, float y) => (this.x, this.y) = (x, y); }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Quaternion { }

	public enum KeyCode { Space }

	public class Object
	{
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)", original.tag);
			copy.transform = new Transform { position = position, rotation = rotation };
			copy.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
			copy.components.ForEach(c => c.gameObject = copy);
			Engine.Objects.Add(copy);
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(GameObject obj) => Engine.Doomed.Add(obj);
	}

	public class Transform { public Vector3 position; public Quaternion rotation; }

	public class GameObject : Object
	{
		public string name, tag;
		public bool activeSelf = true;
		internal bool started;
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		/// <summary>
		/// Unlike Unity, creating an object does not put it in the scene: only objects in
		/// Engine.Objects get frames.
		/// </summary>
		public GameObject(string name, string tag = "Untagged") => (this.name, this.tag) = (name, tag);

		public T AddComponent<T>() where T : Component, new()
		{
			components.Add(new T { gameObject = this });
			return (T)components[^1];
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }
	public class Collider2D : Component { public float radius = 0.3f; }
	public class Material { public Vector2 mainTextureOffset; }
	public class Renderer : Component { public Material material = new Material(); }

	// Sends endEvent to its object once clipLength seconds have played.
	public class Animator : Component { public float clipLength, played; public string endEvent; }

	// Orthographic, of size 5 on a 360×600 screen; z is the distance from the camera.
	public class Camera : Component
	{
		public static Camera main => Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c?.tag == "MainCamera");

		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x / 360 - 0.5f) * 6, (p.y / 600 - 0.5f) * 10, p.z);
	}

	public static class Mathf
	{
		public static float Repeat(float t, float length) => Math.Clamp(t - MathF.Floor(t / length) * length, 0, length);
	}

	/// <summary>
	/// deltaTime stays 1/60 s here, where Unity measures each frame.
	/// </summary>
	public static class Time { public static float time, deltaTime = 1 / 60f; }

	public static class Random
	{
		public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Cursor { public static bool visible = true; }

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int level)
		{
			Engine.Objects.Clear();
			// The old objects go and the new ones are built inside the call, where Unity completes
			// a load in a later frame.
			Engine.BuildLevel(loadedLevel = level);
		}

		public static void Quit() => Engine.Quitting = true;
	}

	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static Action<int> BuildLevel;
		public static bool Quitting;
		internal static readonly HashSet<GameObject> Doomed = new HashSet<GameObject>();

		// Starts the program afresh: level 0, which build makes, and its first frame.
		public static void Boot(Action<int> build)
		{
			(BuildLevel, Time.time, Cursor.visible, Quitting) = (build, 0, true, false);
			Application.LoadLevel(0);
			Frame();
		}

		public static void Frame()
		{
			var live = Objects.Where(o => o.activeSelf).ToList();
			foreach (var o in live.Where(o => !o.started))
			{
				o.started = true;
				Send(o, "Start");
			}

			var colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
			foreach (var a in colliders)
				foreach (var b in colliders)
				{
					float dx = a.transform.position.x - b.transform.position.x, dy = a.transform.position.y - b.transform.position.y;
					// Each overlapping pair sends OnTriggerEnter2D to both sides on every frame
					// they overlap, not just on first contact as in Unity.
					if (a != b && dx * dx + dy * dy < (a.radius + b.radius) * (a.radius + b.radius))
						Send(a.gameObject, "OnTriggerEnter2D", b);
				}

			foreach (var o in live) Send(o, "Update");

			foreach (var clip in live.SelectMany(o => o.components.OfType<Animator>()))
				if (clip.played < clip.clipLength && (clip.played += Time.deltaTime) >= clip.clipLength)
					Send(clip.gameObject, clip.endEvent);

			Objects.RemoveAll(Doomed.Contains);
			Doomed.Clear();
			Input.keysDown.Clear();
			Time.time += Time.deltaTime;
		}

		// Messages reach a script's methods by name, private ones too.
		static void Send(GameObject target, string message, params object[] args)
		{
			foreach (var script in target.components.OfType<MonoBehaviour>())
				script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(script, args);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}
