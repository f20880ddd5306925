// Stand-in for the Unity engine's scripting API (UnityEngine), which no registry serves: only the
// members that the game's scripts call, doing the work they rely on. Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Turning an object off calls no script callback in this stub, unlike Unity, which calls
		/// OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			if (value && activeInHierarchy && !Engine.building)
			{
				Engine.Enable(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (script != null)
			{
				Engine.scripts.Add(script);
				// Waking is put off while Engine.building is set, unlike Unity, which runs Awake
				// inside AddComponent on an active object.
				if (activeInHierarchy && !Engine.building)
				{
					Engine.Wake(script);
				}
			}
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started, destroyed;
		internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();
		internal readonly List<Engine.Call> calls = new List<Engine.Call>();

		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			Engine.Step(this, new Engine.Routine { body = routine });
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			calls.Add(new Engine.Call { method = methodName, at = Engine.now + time, every = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			calls.RemoveAll(call => call.method == methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		bool own;

		// The first read gives this renderer a copy of its shared material, as the engine does.
		public Material material
		{
			get
			{
				if (!own)
				{
					// The copy keeps the source's name, unlike Unity, which appends (Instance).
					sharedMaterial = new Material(sharedMaterial);
					own = true;
				}
				return sharedMaterial;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public readonly int width, height;
		readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[y * width + x] = color;
		}

		public Color GetPixel(int x, int y)
		{
			return pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];
		}
	}

	public class Sprite : Object
	{
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>
		/// Channels are not clamped to 0..1 before scaling, unlike Unity's conversion.
		/// </summary>
		public static implicit operator Color32(Color c)
		{
			return new Color32((byte)Math.Round(c.r * 255), (byte)Math.Round(c.g * 255), (byte)Math.Round(c.b * 255), (byte)Math.Round(c.a * 255));
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class Collider : Component
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	// Saved values, kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		// The values live in memory for the whole run here, so there is no disk to write them to.
		public static void Save()
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Engine.log.Add(line);
			if (Engine.Output != null)
			{
				Engine.Output.WriteLine(line);
			}
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and ignores image, unlike Unity; it only reports whether Engine.click
		/// falls inside position.
		/// </summary>
		public static bool Button(Rect position, Texture image)
		{
			return Engine.click.HasValue && position.Contains(Engine.click.Value);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float time { get { return (float)Engine.now; } }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Application
	{
		/// <summary>
		/// Always false here, unlike Unity, which gives true when running in the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		public static int loadedLevel { get { return Engine.loadedLevel; } }

		// The scene changes at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Random
	{
		public static int Range(int min, int max)
		{
			return Engine.random.Next(min, max);
		}
	}

	public enum KeyCode
	{
		Space = 32
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Engine.keysUp.Contains(key);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}

namespace UnityEngine.SceneManagement
{
	// Only so that the scripts' using directive resolves; the scripts load scenes through Application.
	public static class SceneManager
	{
	}
}
