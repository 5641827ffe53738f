// Plain stand-in for the Unity engine: the host's side of it. The host program steps the frame
// loop, registers the builder that makes a scene's objects, sets input and sends pointer events.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> allObjects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroys = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static string pendingScene;
		internal static readonly List<string> guiPressed = new List<string>();

		/// <summary>
		/// Makes the objects of the scene of that name; scenes are host data.
		/// </summary>
		public static Action<string> sceneBuilder;

		public static string sceneName { get; private set; }

		/// <summary>
		/// The texts GUI.Label drew and the buttons GUILayout.Button drew in the last frame.
		/// </summary>
		public static readonly List<string> guiLabels = new List<string>();
		public static readonly List<string> guiButtons = new List<string>();

		public static string playerPrefsPath = "game.playerprefs";
		public static string resourcesPath = "Resources";

		internal static IEnumerable<GameObject> liveObjects()
		{
			foreach (GameObject go in allObjects.ToArray())
				if (!go.destroyed && !go.isPrefab)
					yield return go;
		}

		/// <summary>
		/// Components of type T on active scene objects, in scene order.
		/// </summary>
		internal static IEnumerable<T> activeComponents<T>() where T : class
		{
			foreach (GameObject go in liveObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t && !c.destroyed)
							yield return t;
		}

		/// <summary>
		/// Active scene objects, for the host's renderer.
		/// </summary>
		public static List<GameObject> sceneObjects()
		{
			var list = new List<GameObject>();
			foreach (GameObject go in liveObjects())
				if (go.activeInHierarchy)
					list.Add(go);
			return list;
		}

		/// <summary>
		/// Turns a tree the host built (inactive, so nothing woke) into a prefab: kept out of the
		/// scene, woken only in its clones.
		/// </summary>
		public static GameObject makePrefab(GameObject root)
		{
			markPrefab(root);
			root.keepOnLoad = true;
			root.SetActive(true);
			return root;
		}

		static void markPrefab(GameObject go)
		{
			go.isPrefab = true;
			foreach (Transform child in go.transform.children)
				markPrefab(child.gameObject);
		}

		/// <summary>
		/// Clears every object and restarts the clock, as a fresh start of the program.
		/// </summary>
		public static void reset()
		{
			foreach (GameObject go in allObjects.ToArray())
				if (!go.destroyed && go.transform.parent == null)
					go.destroyNow();
			allObjects.Clear();
			pendingDestroys.Clear();
			routines.Clear();
			guiLabels.Clear();
			guiButtons.Clear();
			guiPressed.Clear();
			pendingScene = null;
			sceneName = null;
			Time.time = 0;
			PlayerPrefs.reload();
		}

		public static void loadScene(string name)
		{
			pendingScene = name;
			finishSceneLoad();
		}

		static void finishSceneLoad()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in liveObjects())
				if (go.transform.parent == null && !go.keepOnLoad)
					go.destroyNow();
			sceneName = name;
			sceneBuilder?.Invoke(name);
		}

		/// <summary>
		/// Sends an event to every enabled handler of type T on the object, as the event system
		/// does for a pointer on it.
		/// </summary>
		public static void send<T>(GameObject target, Action<T> call) where T : class
		{
			foreach (Component c in target.components.ToArray())
				if (c is T handler && !c.destroyed && (!(c is Behaviour b) || b.enabled))
					call(handler);
		}

		public static void pressGuiButton(string name)
		{
			guiPressed.Add(name);
		}

		public static void run(float seconds)
		{
			int frames = Mathf.Max(1, (int)Math.Ceiling(seconds / Time.fixedDeltaTime - 0.0001));
			for (int i = 0; i < frames; i++)
				step();
		}

		static List<MonoBehaviour> behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (MonoBehaviour m in activeComponents<MonoBehaviour>())
				if (m.enabled && m.awoken)
					list.Add(m);
			return list;
		}

		static void each(List<MonoBehaviour> list, string message)
		{
			foreach (MonoBehaviour m in list)
				if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy)
					m.send(message);
		}

		/// <summary>
		/// One frame: Start, FixedUpdate, physics and triggers, Update, coroutines, OnGUI, pending
		/// destroys, then a pending scene load.
		/// </summary>
		public static void step()
		{
			Time.time += Time.fixedDeltaTime;
			List<MonoBehaviour> list;
			do
			{
				list = behaviours().FindAll(m => !m.started);
				foreach (MonoBehaviour m in list)
				{
					m.started = true;
					m.send("Start");
				}
			} while (list.Count > 0);

			each(behaviours(), "FixedUpdate");
			Physics.step();
			each(behaviours(), "Update");

			foreach (Routine r in routines.ToArray())
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (Time.time >= r.wakeAt)
					r.advance();

			guiLabels.Clear();
			guiButtons.Clear();
			each(behaviours(), "OnGUI");
			guiPressed.Clear();

			while (pendingDestroys.Count > 0)
			{
				Object o = pendingDestroys[0];
				pendingDestroys.RemoveAt(0);
				if (o is GameObject go)
					go.destroyNow();
				else if (o is Component c)
					c.destroyNow();
			}

			if (pendingScene != null)
				finishSceneLoad();
		}

		internal class Routine
		{
			internal readonly MonoBehaviour owner;
			readonly IEnumerator body;
			internal float wakeAt;

			internal Routine(MonoBehaviour owner, IEnumerator body)
			{
				this.owner = owner;
				this.body = body;
			}

			internal void advance()
			{
				if (!body.MoveNext())
				{
					routines.Remove(this);
					return;
				}
				WaitForSeconds wait = body.Current as WaitForSeconds;
				wakeAt = Time.time + (wait == null ? Time.fixedDeltaTime : wait.seconds) - 0.0001f;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// The load happens at the end of the frame.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			EngineHost.pendingScene = sceneName;
		}
	}
}
