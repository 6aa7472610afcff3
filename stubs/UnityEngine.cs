// A plain stand-in for the Unity engine: only the members that src/ and the example call. It renders nothing.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null gives false here; in Unity a destroyed object also gives false.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The copy takes only name, tag and position, no components; Unity clones every
			// component and names the copy with (Clone) appended.
			var copy = new GameObject(original.name) { tag = ((GameObject)original).tag };
			copy.transform.position = position;
			return copy;
		}

		// Of the scene's active GameObjects only.
		public static T[] FindObjectsOfType<T>() => GameObject.scene.Where(o => o.activeSelf).OfType<T>().ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		// No hierarchy here.
		public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }
	public class Transform : Component { public Vector3 position; }
	public class Collider : Component { }
	public class Light : Component { public Color color; }
	public class SkinnedMeshRenderer : Component { public Material material; }
	public class Material : Object { }

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();
		public string tag;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value) => activeSelf = value;
		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => FindObjectsOfType<GameObject>().Where(o => o.tag == tag).ToArray();
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		// Calls each component's method of that name, private or not; an inactive object gets none.
		public void SendMessage(string methodName, params object[] value)
		{
			foreach (var component in activeSelf ? components.ToArray() : new Component[0])
			{
				// A message no component has is silently skipped here, while Unity by default logs
				// an error.
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, value);
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float distance = (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz), k = maxDistanceDelta / distance;
			return distance <= maxDistanceDelta ? target : new Vector3(current.x + dx * k, current.y + dy * k, current.z + dz * k);
		}

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red = new Color(1, 0, 0, 1), green = new Color(0, 1, 0, 1), blue = new Color(0, 0, 1, 1), yellow = new Color(1, 0.92f, 0.016f, 1), white = new Color(1, 1, 1, 1);
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public struct Rect { public Rect(float x, float y, float width, float height) { } }
	public enum KeyCode { None, Escape }
	public static class Time { public static float deltaTime; }
	public static class Screen { public static bool showCursor = true; }
	public static class Debug { public static void Log(object message) => System.Console.WriteLine(message); }

	public static class Input
	{
		public static KeyCode pressedKey;
		public static bool GetKeyDown(KeyCode key) => key == pressedKey;
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			GameObject.scene.Clear();
		}
	}

	public static class GUI
	{
		// What the screen shows.
		public static string screenText;
		public static void Label(Rect position, string text) => screenText += text;
	}

	public class Camera
	{
		public static Camera main = new Camera();
		public int cullingMask;
	}

	// No layers are named here: every name is unknown (-1).
	public static class LayerMask { public static int NameToLayer(string layerName) => -1; }
}
