// Plain stand-in for the Unity engine: time, input, camera, animation, sound, particles, materials,
// assets, saved preferences and the immediate-mode GUI, as records the host can read or set.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float deltaTime { get { return fixedDeltaTime; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class Gyroscope
	{
		public bool enabled;

		/// <summary>
		/// Set by the host, as the device would report it.
		/// </summary>
		public Vector3 userAcceleration;
	}

	public static class Input
	{
		public static readonly Gyroscope gyro = new Gyroscope();

		/// <summary>
		/// Set by the host, as the device would report it.
		/// </summary>
		public static Vector3 acceleration;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in EngineHost.activeComponents<Camera>())
					if (c.tag == "MainCamera")
						return c;
				return null;
			}
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public readonly List<string> triggers = new List<string>();

		internal override void copied()
		{
			bools = new Dictionary<string, bool>(bools);
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool v) && v;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}
	}

	/// <summary>
	/// Alive from its start for its duration while it plays, as an effect with no looping.
	/// </summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool enableEmission = true;
		float startedAt;

		internal override void wake()
		{
			base.wake();
			startedAt = Time.time;
		}

		public void Play(bool withChildren)
		{
			startedAt = Time.time;
		}

		public bool IsAlive()
		{
			return Time.time - startedAt < duration;
		}

		public bool IsAlive(bool withChildren)
		{
			if (IsAlive())
				return true;
			if (withChildren)
				foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
					if (ps != this && ps.IsAlive())
						return true;
			return false;
		}
	}

	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material()
		{
		}

		public Material(Material source)
		{
			offsets = new Dictionary<string, Vector2>(source.offsets);
			floats = new Dictionary<string, float>(source.floats);
			textures = new Dictionary<string, Texture>(source.textures);
		}

		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
		public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(); }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0; }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
	}

	public class Renderer : Component
	{
		Material _material;
		bool own;

		internal override void copied()
		{
			own = false;
		}

		/// <summary>
		/// This renderer's own copy of its material, made on first use.
		/// </summary>
		public Material material
		{
			get
			{
				if (!own)
				{
					_material = _material == null ? new Material() : new Material(_material);
					own = true;
				}
				return _material;
			}
			set
			{
				_material = value;
				own = true;
			}
		}
	}

	/// <summary>
	/// Kept in the host's file, so values survive a restart of the program.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static Dictionary<string, string> store
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(EngineHost.playerPrefsPath))
						foreach (string line in File.ReadAllLines(EngineHost.playerPrefsPath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								values[unescape(line.Substring(0, tab))] = unescape(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}

		internal static void reload()
		{
			values = null;
		}

		static string escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t");
		}

		static string unescape(string s)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
				}
				else
					sb.Append(s[i]);
			}
			return sb.ToString();
		}

		public static string GetString(string key, string defaultValue)
		{
			return store.TryGetValue(key, out string v) ? v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			store[key] = value;
		}

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in store)
				lines.Add(escape(pair.Key) + "\t" + escape(pair.Value));
			File.WriteAllLines(EngineHost.playerPrefsPath, lines);
		}
	}

	/// <summary>
	/// Loads from the host's Resources folder: images as textures, text files as text assets.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.GetDirectoryName(Path.Combine(EngineHost.resourcesPath, path));
			string file = Path.GetFileName(path);
			if (!Directory.Exists(dir))
				return null;
			foreach (string f in Directory.GetFiles(dir, file + ".*"))
			{
				string ext = Path.GetExtension(f).ToLowerInvariant();
				if (ext == ".png" || ext == ".jpg")
					return new Texture(file);
				if (ext == ".txt" || ext == ".csv")
					return new TextAsset(File.ReadAllText(f));
			}
			return null;
		}
	}

	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
			EngineHost.guiLabels.Add(text);
		}
	}

	public sealed class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		/// <summary>
		/// True in the frame after the host pressed the button of this texture's name.
		/// </summary>
		public static bool Button(Texture image, params GUILayoutOption[] options)
		{
			EngineHost.guiButtons.Add(image.name);
			return EngineHost.guiPressed.Contains(image.name);
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}
}

namespace UnityEngine.Assertions
{
	public static class Assert
	{
		public static void IsTrue(bool condition)
		{
			if (!condition)
				throw new Exception("Assertion failed");
		}
	}
}
