// Stand-in for the Unity player loop (not Unity): the host registers scenes, loads one, runs frames,
// holds a key or a touch for one frame and delivers triggers, calling the scripts' messages as
// Unity would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameSeconds = 1f / 30f;

		class Call
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		static readonly SortedDictionary<int, KeyValuePair<string, Action>> scenes = new SortedDictionary<int, KeyValuePair<string, Action>>();
		static readonly List<Call> calls = new List<Call>();
		static double clock;
		static bool building;
		static int pendingLoad = -1;
		internal static KeyCode? key;
		internal static Touch? touch;

		/// <summary>
		/// The loaded scene's objects, inactive ones too.
		/// </summary>
		public static readonly List<GameObject> Objects = new List<GameObject>();

		/// <summary>
		/// Set by Application.Quit, for the host to end on.
		/// </summary>
		public static bool Quitting { get; internal set; }

		public static void Register(int index, string name, Action build)
		{
			scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		internal static int IndexOf(string sceneName)
		{
			return scenes.First(s => s.Value.Key == sceneName).Key;
		}

		/// <summary>
		/// Runs a script's code as Unity does: an exception is logged and the frame goes on.
		/// </summary>
		public static void Guard(string where, Action code)
		{
			try
			{
				code();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + " in " + where + ": " + e.Message);
			}
		}

		internal static void RequestLoad(int index) { pendingLoad = index; }

		/// <summary>
		/// Ends the old scene's objects and pending calls, builds the new one, then Awake and Start.
		/// </summary>
		public static void Load(int index)
		{
			pendingLoad = -1;
			Objects.Clear();
			calls.Clear();
			clock = 0;
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Console.WriteLine("scene " + index + " " + Application.loadedLevelName);
			building = true;
			scenes[index].Value();
			building = false;
			AwakeActive();
			StartLive();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void AwakeActive()
		{
			if (building)
				return;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken && b.gameObject.activeInHierarchy))
			{
				b.awoken = true;
				b.Send("Awake");
			}
		}

		static void StartLive()
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && Live(b)))
			{
				b.started = true;
				b.Send("Start");
			}
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay)
		{
			calls.Add(new Call { target = target, method = method, due = clock + delay });
		}

		public static void Press(KeyCode pressed) { key = pressed; }

		public static void Drag(float dx) { touch = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, 0) }; }

		/// <summary>
		/// One frame: Start where due, Update, due Invokes, LateUpdate; then the input is let go and
		/// a requested scene loads.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = FrameSeconds * Time.timeScale;
			clock += Time.deltaTime;
			StartLive();
			foreach (MonoBehaviour b in Behaviours().Where(Live))
				b.Send("Update");
			Call next;
			while ((next = calls.Where(c => c.due <= clock + 1e-6).OrderBy(c => c.due).FirstOrDefault()) != null)
			{
				calls.Remove(next);
				if (!next.target.gameObject.destroyed)
					next.target.Send(next.method);
			}
			foreach (MonoBehaviour b in Behaviours().Where(Live))
				b.Send("LateUpdate");
			key = null;
			touch = null;
			if (pendingLoad >= 0)
				Load(pendingLoad);
		}

		/// <summary>
		/// The object enters the other's collider: each of its scripts gets OnTriggerEnter. A solid
		/// collider (not a trigger) sends nothing and returns false.
		/// </summary>
		public static bool Trigger(GameObject obj, GameObject other)
		{
			Collider collider = other.GetComponent<Collider>();
			if (collider == null || !collider.isTrigger || !obj.activeInHierarchy || !other.activeInHierarchy)
				return false;
			foreach (MonoBehaviour b in obj.components.OfType<MonoBehaviour>().ToList())
				b.Send("OnTriggerEnter", collider);
			return true;
		}
	}
}
