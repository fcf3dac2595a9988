// Stand-in for the UnityEngine members that src/ calls: not Unity. It is written from the scripts'
// calls so that they build and run here. It keeps a plain scene of objects, runs one frame at a
// time for a host (Engine.Frame), records what each GUI pass draws and hands it clicks and keys.
// Nothing is rendered, heard or animated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

public enum KeyCode { None, Escape }
public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
public enum RuntimePlatform { WindowsEditor, LinuxPlayer }

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public static Vector3 up => new Vector3(0, 1, 0);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public float magnitude => (float)Math.Sqrt(Dot(this, this));
	public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static Vector3 operator *(float d, Vector3 a) => a * d;
	public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	// Equal within 1e-5, as Unity compares vectors.
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public override bool Equals(object o) => o is Vector3 v && this == v;
	public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
	public override string ToString() => string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
		Vector3 to = target - current;
		float distance = to.magnitude;
		return distance <= maxDistanceDelta || distance == 0 ? target : current + to / distance * maxDistanceDelta;
	}

	// Turns current toward target by at most maxRadiansDelta; its length moves by at most maxMagnitudeDelta.
	public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta) {
		float from = current.magnitude, to = target.magnitude;
		Vector3 a = current.normalized, b = target.normalized;
		float angle = (float)Math.Acos(Math.Clamp(Dot(a, b), -1f, 1f));
		float turn = Math.Min(angle, maxRadiansDelta);
		Vector3 direction = turn <= 0 ? a : turn >= angle ? b : (a * (float)Math.Sin(angle - turn) + b * (float)Math.Sin(turn)) / (float)Math.Sin(angle);
		float length = Math.Abs(to - from) <= maxMagnitudeDelta ? to : from + Math.Sign(to - from) * maxMagnitudeDelta;
		return direction.normalized * length;
	}
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	static Quaternion AngleAxis(float degrees, Vector3 axis) {
		double half = degrees * Math.PI / 360;
		float s = (float)Math.Sin(half);
		return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
	}

	// Degrees about Z, then X, then Y, in Unity's order.
	public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = 2 * Vector3.Cross(u, v);
		return v + q.w * t + Vector3.Cross(u, t);
	}

	public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

	// The rotation whose forward is forward and whose up leans to upwards, from its matrix.
	public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
		Vector3 f = forward.normalized, r = Vector3.Cross(upwards, f).normalized, u = Vector3.Cross(f, r);
		if (f == Vector3.zero || r == Vector3.zero)
			return identity;
		float trace = r.x + u.y + f.z;
		if (trace > 0) {
			float s = (float)Math.Sqrt(trace + 1) * 2;
			return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
		}
		if (r.x > u.y && r.x > f.z) {
			float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
			return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
		}
		if (u.y > f.z) {
			float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
			return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
		}
		float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
		return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Math.Clamp(t, 0f, 1f);
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
		float wa = 1 - t, wb = t;
		if (dot < 0.9995f) {
			double angle = Math.Acos(dot), sin = Math.Sin(angle);
			wa = (float)(Math.Sin((1 - t) * angle) / sin);
			wb = (float)(Math.Sin(t * angle) / sin);
		}
		Quaternion q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
	}
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color red => new Color(1, 0, 0, 1);
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public struct Ray {
	public Vector3 origin, direction;
}

public struct RaycastHit {
	public Vector3 point;
	public Collider collider;
	public float distance;
}

public class Object {
	public string name;
	public override string ToString() => name;

	// A GameObject is cloned with its tag, state and components; the clone is named as Unity names it.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject source = (GameObject)original;
		GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
		clone.SetActive(source.activeSelf);
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		foreach (Component c in source.components)
			if (!(c is Transform))
				clone.Attach(c.Copy());
		return clone;
	}

	// Takes a GameObject out of the scene at the end of the frame that is t scaled seconds away.
	public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((GameObject)obj, Engine.clock + t);
}

public class GameObject : Object {
	public string tag = "Untagged";
	public readonly Transform transform;
	internal readonly List<Component> components = new List<Component>();
	bool active = true;

	public GameObject(string name) {
		this.name = name;
		transform = (Transform)AddComponent(typeof(Transform));
		Engine.objects.Add(this);
	}

	public GameObject gameObject => this;
	public Animation animation => (Animation)GetComponent(typeof(Animation));
	public bool activeSelf => active;
	public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	public void SetActive(bool value) => active = value;
	public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));
	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	internal Component Attach(Component c) {
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
	public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public Camera camera => (Camera)GetComponent(typeof(Camera));
	public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
	public Animation animation => (Animation)GetComponent(typeof(Animation));
	public Component GetComponent(Type type) => gameObject.GetComponent(type);
	internal Component Copy() => (Component)MemberwiseClone();

	// Calls the method of that name on every behaviour of this object.
	public void SendMessage(string methodName, SendMessageOptions options) {
		bool received = false;
		foreach (Component c in gameObject.components.ToArray())
			if (c is MonoBehaviour b && Engine.Call(b, methodName))
				received = true;
		if (!received && options == SendMessageOptions.RequireReceiver)
			Debug.Log("SendMessage " + methodName + " has no receiver!");
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Transform parent;
	public Vector3 forward => rotation * Vector3.forward;
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class Camera : Behaviour {
	public float fieldOfView = 60;
}

public class Collider : Component {
}

public class SphereCollider : Collider {
	public float radius = 0.5f;
}

public class MonoBehaviour : Behaviour {
	internal bool awoken, started;
	public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);
	public static void print(object message) => Debug.Log(message);
}

public class WaitForSeconds {
	public readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Texture : Object {
}

public class AudioClip : Object {
}

public class AnimationClip : Object {
}

public class AudioSource : Behaviour {
	public AudioClip lastPlayed;
	public static AudioClip lastPlayedAtPoint;
	public static int playsAtPoint;
	public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
		lastPlayedAtPoint = clip;
		playsAtPoint++;
	}
}

public class Animation : Behaviour {
	public string lastPlayed;
	public bool Play(string animation) {
		lastPlayed = animation;
		return true;
	}
}

public static class AudioListener {
	public static float volume = 1;
}

public class GUIStyle {
	public string name = "";
	public int fontSize;
}

public class GUISkin : Object {
	public GUIStyle[] customStyles = new GUIStyle[0];
}

// What a GUI pass drew: "texture", "label" or "button", the texture name, text or style name, and where.
public class GUIItem {
	public string kind, name;
	public Rect rect;
	public override string ToString() => kind + " " + name;
}

public static class GUI {
	public static GUISkin skin;
	public static readonly List<GUIItem> drawn = new List<GUIItem>();
	// The button that took the last click, if one did.
	public static string pressed;

	static void Add(string kind, string name, Rect rect) => drawn.Add(new GUIItem { kind = kind, name = name, rect = rect });
	public static void DrawTexture(Rect position, Texture image) => Add("texture", image?.name, position);
	public static void Label(Rect position, string text, GUIStyle style) => Add("label", text, position);
	public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, image?.name, style);

	// The frame's click goes to the first button drawn under it, and is then used up.
	public static bool Button(Rect position, string text, GUIStyle style) {
		string name = string.IsNullOrEmpty(text) ? style.name : text;
		Add("button", name, position);
		if (Input.click == null || !position.Contains(Input.click.Value))
			return false;
		Input.click = null;
		pressed = name;
		return true;
	}
}

public static class Screen {
	public static int width = 1280, height = 720;
}

public static class Input {
	internal static KeyCode key;
	internal static Vector3? click;
	internal static bool held;
	public static Vector3 mousePosition;

	// The host's input for the next frame: a key, or a click at a point measured from the top-left.
	public static void Press(KeyCode keyCode) => key = keyCode;
	public static void Click(float x, float y) {
		click = new Vector3(x, y, 0);
		GUI.pressed = null;
		mousePosition = new Vector3(x, Screen.height - y, 0);
		held = true;
	}

	public static bool GetKeyDown(KeyCode keyCode) => key == keyCode;
	public static bool GetMouseButton(int button) => button == 0 && held;
}

public static class Time {
	public static float deltaTime, unscaledDeltaTime;
	public static float timeScale = 1;
}

public static class Physics {
	// The nearest sphere collider on the ray within maxDistance, among objects active in hierarchy.
	public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
		hitInfo = new RaycastHit { distance = float.MaxValue };
		Vector3 d = ray.direction.normalized;
		foreach (GameObject o in Engine.objects) {
			SphereCollider sphere = o.GetComponent<SphereCollider>();
			if (sphere == null || !o.activeInHierarchy)
				continue;
			Vector3 toCentre = o.transform.position - ray.origin;
			float along = Vector3.Dot(toCentre, d);
			float apart = Vector3.Dot(toCentre, toCentre) - along * along;
			if (apart > sphere.radius * sphere.radius)
				continue;
			float half = (float)Math.Sqrt(sphere.radius * sphere.radius - apart);
			float distance = along - half >= 0 ? along - half : along + half;
			if (distance >= 0 && distance <= maxDistance && distance < hitInfo.distance)
				hitInfo = new RaycastHit { point = ray.origin + d * distance, collider = sphere, distance = distance };
		}
		return hitInfo.collider != null;
	}
}

// Saved as key=value lines in PlayerPrefs.txt beside the build, read back by the next run.
public static class PlayerPrefs {
	static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
	static Dictionary<string, string> values;
	static string saved;

	static Dictionary<string, string> Values() {
		if (values == null) {
			values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					if (line.Contains('='))
						values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}
		return values;
	}

	public static int GetInt(string key) => Values().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
	public static string GetString(string key) => Values().TryGetValue(key, out string v) ? v : "";
	public static void SetInt(string key, int value) => Values()[key] = value.ToString();
	public static void SetString(string key, string value) => Values()[key] = value;
	public static void DeleteAll() => Values().Clear();
	// The scripts save on every GUI pass; the file is written only when what it holds would change.
	public static void Save() {
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in Values())
			lines.Add(pair.Key + "=" + pair.Value);
		string text = string.Join("\n", lines) + "\n";
		if (text != saved)
			File.WriteAllText(file, saved = text);
	}
}

public static class Resources {
	// A Texture named after Resources/<path>.png beside the build, else null.
	public static Object Load(string path, Type systemTypeInstance) =>
		File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture { name = path } : null;
}

public static class Application {
	// The level that a script asked for, a build index or a scene name, for the host to load.
	public static object levelRequested;
	public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
	public static void LoadLevel(int index) => levelRequested = index;
	public static void LoadLevel(string name) => levelRequested = name;
	public static void OpenURL(string url) => Console.WriteLine("open " + url);
}

public static class Debug {
	// Editor gizmos: nothing to draw here.
	public static void DrawLine(Vector3 start, Vector3 end) { }
	public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	public static void Log(object message) => Console.Error.WriteLine(message);
}

// The engine's loop, for the host: one call runs one frame of the scene.
public static class Engine {
	public static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
	static readonly List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();
	internal static float clock;

	// Unloads the scene: its objects, coroutines and pending destroys. Static fields keep their values.
	public static void Clear() {
		objects.Clear();
		destroys.Clear();
		routines.Clear();
	}

	// Awake for all, Start once, Update, the coroutines in scaled time, one OnGUI pass, then destroys.
	public static void Frame(float seconds) {
		Time.unscaledDeltaTime = seconds;
		Time.deltaTime = seconds * Time.timeScale;
		clock += Time.deltaTime;
		List<MonoBehaviour> live = new List<MonoBehaviour>();
		foreach (GameObject o in objects.ToArray())
			if (o.activeInHierarchy)
				foreach (Component c in o.components)
					if (c is MonoBehaviour b && b.enabled)
						live.Add(b);
		foreach (MonoBehaviour b in live)
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
		foreach (MonoBehaviour b in live)
			if (!b.started) { b.started = true; Call(b, "Start"); }
		foreach (MonoBehaviour b in live)
			Call(b, "Update");
		foreach (KeyValuePair<IEnumerator, float> r in routines.ToArray())
			if (clock >= r.Value) {
				routines.Remove(r);
				Resume(r.Key);
			}
		GUI.drawn.Clear();
		foreach (MonoBehaviour b in live)
			Call(b, "OnGUI");
		foreach (KeyValuePair<GameObject, float> d in new List<KeyValuePair<GameObject, float>>(destroys))
			if (clock >= d.Value) {
				destroys.Remove(d.Key);
				objects.Remove(d.Key);
			}
		Input.key = KeyCode.None;
		Input.click = null;
		Input.held = false;
	}

	internal static void StartCoroutine(IEnumerator routine) => Resume(routine);

	// Runs a coroutine to its next yield; a WaitForSeconds puts it back that many scaled seconds on.
	static void Resume(IEnumerator routine) {
		if (routine.MoveNext())
			routines.Add(new KeyValuePair<IEnumerator, float>(routine, clock + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
	}

	// Calls a message by name, as Unity does; an exception is logged and the frame goes on.
	internal static bool Call(MonoBehaviour b, string message) {
		MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
		if (method == null)
			return false;
		try {
			method.Invoke(b, null);
		} catch (TargetInvocationException e) {
			Debug.Log(e.InnerException);
		}
		return true;
	}
}
}
