// Stand-in for the Unity engine (UnityEngine): the objects, components and frame loop that the
// scripts use. Engine is the player's part: player/ builds a scene, starts it and runs its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies the whole hierarchy, points references inside it at the copies and wakes the copy.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var map = new Dictionary<object, object>();
			GameObject copy = Copy(original as GameObject, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>())
			{
				for (Type t = c.GetType(); t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out object to))
						{
							f.SetValue(c, to);
						}
					}
				}
			}
			Engine.Awake(map.Values.OfType<GameObject>());
			return copy as T;
		}

		static GameObject Copy(GameObject go, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(go.name) { tag = go.tag, active = go.active };
			copy.components.Clear();
			foreach (Component c in go.components)
			{
				// Every field is copied shallowly here, unserialized ones too, so lists and arrays
				// are shared with the original; Unity copies only serialized fields, each list or
				// array anew.
				var clone = (Component)c.MemberwiseClone();
				map[c] = clone;
				copy.components.Add(clone);
			}
			copy.transform = (Transform)map[go.transform];
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			parent?.children.Add(copy.transform);
			map[go] = copy;
			foreach (Transform child in go.transform.children)
			{
				Copy(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		/// <summary>
		/// The object leaves the scene at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			// Only a GameObject is accepted and no OnDestroy is sent here; Unity also destroys
			// single components or assets and sends OnDestroy to the scripts.
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted here; Unity refuses a tag missing from the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		public bool active = true;
		/// <summary>
		/// A prefab and everything under it stay out of the running scene.
		/// </summary>
		public bool prefab;
		public bool destroyed;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject", params Type[] types)
		{
			this.name = name;
			transform = (Transform)Attach(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			foreach (Type t in types.Where(t => t != typeof(RectTransform)))
			{
				AddComponent(t);
			}
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public bool inScene
		{
			get
			{
				Transform root = transform;
				while (root.parent != null)
				{
					root = root.parent;
				}
				return !root.gameObject.prefab && !root.gameObject.destroyed;
			}
		}

		public void SetActive(bool value)
		{
			// No OnEnable or OnDisable is sent here, unlike Unity.
			active = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(r.type.IsInstanceOfType))
				{
					AddComponent(r.type);
				}
			}
			Component c = Attach((Component)Activator.CreateInstance(type));
			if (Engine.running && inScene)
			{
				Engine.Wake(c);
			}
			return c;
		}

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal void Send(string message, object arg)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Send(b, message, arg);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// Returns nothing here, where Unity returns a Coroutine to yield on or stop; any yield but
		/// WaitForSeconds, a nested IEnumerator included, waits just one frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		public List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Parent rotation and scale are ignored here; Unity's world position applies both.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void SetParent(Transform p)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = world;
		}

		public void Translate(Vector3 translation)
		{
			localPosition = localPosition + translation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The player's loop: wakes the scene, then runs each frame's physics, Start and Update,
	/// coroutines, tweens and destroys.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static bool running;
		internal static List<GameObject> destroyed = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static int frameCount;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public int frame;
			public float until;
		}

		/// <summary>
		/// Empties the scene and resets time, ready for a new scene to be built.
		/// </summary>
		public static void Load()
		{
			objects.Clear();
			destroyed.Clear();
			routines.Clear();
			DG.Tweening.Tween.all.Clear();
			running = false;
			Time.timeScale = 1F;
			Time.time = 0F;
			Time.unscaledTime = 0F;
		}

		public static IEnumerable<GameObject> Scene()
		{
			return objects.Where(o => o.inScene).ToList();
		}

		public static void Start()
		{
			running = true;
			Awake(Scene());
		}

		internal static void Awake(IEnumerable<GameObject> gos)
		{
			// Inactive objects are woken too here; Unity sends Awake only once an object is active
			// in the hierarchy.
			foreach (MonoBehaviour b in gos.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			{
				Wake(b);
			}
		}

		internal static void Wake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake", null);
			}
		}

		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += seconds;
			List<GameObject> live = Scene().Where(o => o.activeInHierarchy).ToList();
			// Physics runs once a frame on that frame's deltaTime, before Start and Update; Unity
			// steps it at a fixed interval, 0.02 s by default, beside FixedUpdate, which is never
			// sent here.
			Physics(live);
			List<MonoBehaviour> behaviours = live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started).ToList())
			{
				if (b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					Send(b, "Update", null);
				}
			}
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
				}
				else if (r.frame < frameCount && Time.time >= r.until && !Step(r))
				{
					routines.Remove(r);
				}
			}
			DG.Tweening.Tween.Step(Time.deltaTime);
			foreach (GameObject go in destroyed)
			{
				go.transform.SetParent(null);
				go.destroyed = true;
			}
			destroyed.Clear();
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner, routine = routine };
			if (Step(r))
			{
				routines.Add(r);
			}
		}

		static bool Step(Routine r)
		{
			bool more = false;
			Call(() => more = r.routine.MoveNext());
			r.frame = frameCount;
			r.until = r.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0F;
			return more;
		}

		/// <summary>
		/// Moves each rigidbody by its velocity, stops it on top of solid boxes, and tells its
		/// scripts of new contacts and new trigger overlaps.
		/// </summary>
		static void Physics(List<GameObject> live)
		{
			List<BoxCollider2D> boxes = live.SelectMany(o => o.components).OfType<BoxCollider2D>().Where(c => c.enabled).ToList();
			foreach (Rigidbody2D body in live.SelectMany(o => o.components).OfType<Rigidbody2D>().ToList())
			{
				BoxCollider2D own = body.GetComponent<BoxCollider2D>();
				Vector3 p = body.transform.position;
				float half = own.size.y / 2F;
				float bottom = p.y - half;
				body.velocity.y -= 9.81F * body.gravityScale * Time.deltaTime;
				p.x += body.velocity.x * Time.deltaTime;
				p.y += body.velocity.y * Time.deltaTime;
				var touching = new HashSet<Collider2D>();
				var overlapping = new HashSet<Collider2D>();
				foreach (BoxCollider2D box in boxes.Where(b => b.gameObject != body.gameObject))
				{
					Vector3 c = box.transform.position;
					if (Math.Abs(c.x - p.x) >= (box.size.x + own.size.x) / 2F)
					{
						continue;
					}
					float top = c.y + box.size.y / 2F;
					if (box.isTrigger)
					{
						if (Math.Abs(c.y - p.y) < (box.size.y + own.size.y) / 2F)
						{
							overlapping.Add(box);
						}
						continue;
					}
					// Only landing from above is resolved; side and upward hits pass through,
					// where Unity's 2D physics resolves contacts on every side.
					if (body.velocity.y <= 0F && bottom >= top - 0.01F && p.y - half < top)
					{
						p.y = top + half;
						body.velocity.y = 0F;
					}
					if (Math.Abs(p.y - half - top) < 0.01F)
					{
						touching.Add(box);
					}
				}
				body.transform.position = p;
				// Only the body's own scripts hear of contacts, and no exit message is ever sent;
				// Unity tells both objects and sends OnCollisionExit2D and OnTriggerExit2D.
				foreach (Collider2D box in touching.Except(body.touching))
				{
					body.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = box.gameObject });
				}
				foreach (Collider2D box in overlapping.Except(body.overlapping))
				{
					body.gameObject.Send("OnTriggerEnter2D", box);
				}
				body.touching = touching;
				body.overlapping = overlapping;
			}
		}

		/// <summary>
		/// Calls a script's message by name, private or not, as Unity does.
		/// </summary>
		internal static void Send(MonoBehaviour b, string message, object arg)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				Call(() => m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }));
			}
		}

		/// <summary>
		/// An exception from a script is logged and the frame goes on.
		/// </summary>
		internal static void Call(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.Log(e is TargetInvocationException ? e.InnerException : e);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float timeScale = 1F;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public enum SystemLanguage
	{
		Arabic, Chinese, English, French, German, Japanese, Korean, Russian, Spanish, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool isEditor => false;
		public static bool isShowingSplashScreen => false;

		/// <summary>
		/// Read from the locale that LC_ALL, LC_MESSAGES or LANG names.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string locale = new[] { "LC_ALL", "LC_MESSAGES", "LANG" }.Select(Environment.GetEnvironmentVariable).FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? string.Empty;
				locale = locale.Split('.', '@')[0];
				var languages = new (string, SystemLanguage)[]
				{
					("zh_CN", SystemLanguage.ChineseSimplified), ("zh_SG", SystemLanguage.ChineseSimplified),
					("zh_TW", SystemLanguage.ChineseTraditional), ("zh_HK", SystemLanguage.ChineseTraditional),
					("ja", SystemLanguage.Japanese), ("ko", SystemLanguage.Korean), ("ru", SystemLanguage.Russian),
					("fr", SystemLanguage.French), ("es", SystemLanguage.Spanish), ("de", SystemLanguage.German),
					("ar", SystemLanguage.Arabic), ("en", SystemLanguage.English)
				};
				foreach ((string code, SystemLanguage language) in languages)
				{
					if (locale == code || locale.StartsWith(code + "_"))
					{
						return language;
					}
				}
				return SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// The folder that PERSISTENT_DATA_PATH names, else one under the user's home.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "player");
				}
				return Directory.CreateDirectory(path).FullName;
			}
		}

		public static void OpenURL(string url)
		{
			Debug.Log("open URL " + url);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed here; Unity reports the real screen or window size.
		/// </summary>
		public static int width => 1920;
		public static int height => 1080;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Texture2D : Object
	{
		public int width;
		public int height;
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { name = texture.name };
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// The state last played, for the player to show.
		/// </summary>
		public string state;

		public void Play(string stateName)
		{
			state = stateName;
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>
	/// Plays nothing: each start and stop is logged with the clip's name and volume.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1F;
		public bool playOnAwake = true;
		float end;

		public bool isPlaying => Time.unscaledTime < end;

		public void Play()
		{
			end = Time.unscaledTime + clip.length;
			Debug.Log("music " + clip.name + " plays at volume " + volume);
		}

		public void Stop()
		{
			end = Time.unscaledTime;
			Debug.Log("music " + clip.name + " stops at volume " + volume);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1F)
		{
			end = Math.Max(end, Time.unscaledTime + clip.length);
			Debug.Log("sound " + clip.name + " plays at volume " + volume * volumeScale);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1F;
		public float gravityScale = 1F;
		internal HashSet<Collider2D> touching = new HashSet<Collider2D>();
		internal HashSet<Collider2D> overlapping = new HashSet<Collider2D>();

		/// <summary>
		/// A force acts for one 0.02 s physics step.
		/// </summary>
		public void AddForce(Vector2 force)
		{
			velocity = velocity + force * (0.02F / mass);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1F, 1F);
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	/// <summary>
	/// Answers only the Android calls that Analytics makes: the Wi-Fi MAC address is this
	/// machine's own.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "getMacAddress")
			{
				NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length == 6);
				byte[] mac = nic?.GetPhysicalAddress().GetAddressBytes() ?? new byte[6];
				return (T)(object)string.Join(":", mac.Select(b => b.ToString("x2")));
			}
			return (T)(object)new AndroidJavaObject();
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject();
		}
	}
}
