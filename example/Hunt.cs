// The engine's and the player's part, and nothing of the game: builds a hunt's scene in code (the
// objects and the values the Inspector would give the controller), runs its frames at 60 a second,
// turns typed commands into aim, clicks and keys, and loads the level that a script asks for.
using System;
using System.Globalization;
using UnityEngine;

public class Hunt {
	public int level;
	public MonoBehaviour controller;
	public GameObject mainCamera;
	public bool menuAsked;
	string note = "";

	public Hunt(int level) {
		Load(level);
	}

	// Build index 1, scene "scene1", is the first hunt; the second is started from the command line.
	public void Load(int level) {
		this.level = level;
		Engine.Clear();
		Screen.width = 1280;
		Screen.height = 720;
		mainCamera = new GameObject("Main Camera");
		mainCamera.transform.position = new Vector3(0, 1, 0);
		Camera normal = mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AudioSource>();
		mainCamera.AddComponent<Animation>();
		controller = (MonoBehaviour)mainCamera.AddComponent(level == 1 ? typeof(shoot) : typeof(shootLevel2));
		Set("NormalCamera", normal);
		Set("cam2", new GameObject("cam2").AddComponent<Camera>());
		foreach (string name in new[] { "bgMusic", "LvlFailSound", "timerSound", "bonusBullets", "bulletPrefab", "sparkPrefab", "bulletStartPos", "sparkStartPos" })
			Set(name, new GameObject(name));
		Set("sniperGun", new GameObject("sniperGun"));
		((GameObject)Get("sniperGun")).AddComponent<Animation>();
		((GameObject)Get("bonusBullets")).SetActive(false);
		((GameObject)Get("bulletStartPos")).transform.position = new Vector3(0, 0.8f, 0.5f);
		GameObject cube = new GameObject("targetCube");
		cube.transform.position = new Vector3(20, 60, 0);
		Set("targetCube", cube.transform);
		// Level 1 moves the bullet speed * deltaTime a frame and level 2 speed a frame: 10 units either way.
		Set("speed", level == 1 ? 600f : 10f);
		Set("rotSpeed", 1f);
		foreach (string name in new[] { "shootSound", "dieSound", "noBulletSound", "powerUpSound", "checkpointClearSound", "countdownAudio", "reloadSound", "btnclickSound", "failSound" })
			Set(name, new AudioClip { name = name });
		Set("anim", new AnimationClip { name = "Shoot" });
		Set("reloadanim", new AnimationClip { name = "Bolt" });
		GUISkin skin = new GUISkin { name = "skin", customStyles = new GUIStyle[7] };
		for (int i = 0; i < 7; i++)
			skin.customStyles[i] = new GUIStyle { name = i == 6 ? "pause" : "style" + i };
		Set("mySkin", skin);
		Vector3[] places = {
			new Vector3(-15, 1, 30), new Vector3(-5, 1, 38), new Vector3(10, 1, 30),
			new Vector3(-10, 1, -45), new Vector3(0, 1, -50), new Vector3(10, 1, -50), new Vector3(20, 1, -45),
			new Vector3(-30, 1, -20), new Vector3(-35, 1, -30), new Vector3(-30, 1, -42), new Vector3(-25, 1, -55) };
		GameObject[] deer = new GameObject[places.Length];
		for (int i = 0; i < deer.Length; i++) {
			deer[i] = new GameObject("deer" + (i + 1)) { tag = "deer" };
			GameObject body = new GameObject("deer" + (i + 1) + " body") { tag = "target" };
			body.AddComponent<SphereCollider>().radius = 1;
			body.transform.parent = deer[i].transform;
			deer[i].transform.position = body.transform.position = places[i];
			deer[i].SetActive(i < 3);
		}
		Set("levelobject1", deer[0..3]);
		Set("levelobject2", deer[3..7]);
		Set("levelobject3", deer[7..11]);
	}

	public object Get(string field) => controller.GetType().GetField(field).GetValue(controller);
	void Set(string field, object value) => controller.GetType().GetField(field).SetValue(controller, value);

	// One frame; then the level a script asked for: 1 or "scene1" is built anew, 0 is the main menu.
	public void Frame() {
		Engine.Frame(1f / 60);
		object asked = Application.levelRequested;
		Application.levelRequested = null;
		if (asked is 0)
			menuAsked = true;
		else if (asked is 1 || "scene1".Equals(asked)) {
			Load(1);
			note = "scene1, the first hunt, is loaded anew\n";
			Frame();
		}
	}

	public string Shown() => string.Join("\n", GUI.drawn);

	public bool Shows(string item) => GUI.drawn.Exists(i => i.ToString() == item);

	public string Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "", name = words.Length > 1 ? words[1] : "";
		note = "";
		if (verb == "aim") {
			GameObject target = GameObject.Find(name);
			if (target == null)
				return "nothing named " + name + " is in sight";
			mainCamera.transform.rotation = Quaternion.LookRotation(target.transform.position - mainCamera.transform.position);
		} else if (verb == "press") {
			GUIItem button = GUI.drawn.Find(i => i.kind == "button" && i.name == name);
			if (button == null)
				return "no button " + name + " on the screen";
			Vector3 spot = Spot(button, words.Length > 2 && words[2] == "top");
			Input.Click(spot.x, spot.y);
			Frame();
			note = "pressed " + (GUI.pressed ?? "nothing") + "\n" + note;
			if (!menuAsked)
				Frame();
		} else if (verb == "key" && name == "escape") {
			Input.Press(KeyCode.Escape);
			Frame();
		} else if (verb == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			for (int i = 0; i < seconds * 60 && !menuAsked; i++)
				Frame();
		} else
			return "commands: aim NAME, press NAME [top], key escape, wait SECONDS";
		return menuAsked ? note + "the main menu (level 0) was asked for: it is not part of this code, so the example ends" : note + Shown();
	}

	// Where a player taps: the middle, or a quarter from the top with "top" (the fire button's top
	// part). A click goes to the first button drawn under it, so where one drawn earlier covers the
	// middle, the first point of this button that none covers.
	static Vector3 Spot(GUIItem button, bool top) {
		Rect r = button.rect;
		if (top)
			return new Vector3(r.x + r.width / 2, r.y + r.height / 4, 0);
		float[] parts = { 0.5f, 0.25f, 0.75f };
		foreach (float v in parts)
			foreach (float u in parts) {
				Vector3 spot = new Vector3(r.x + r.width * u, r.y + r.height * v, 0);
				if (GUI.drawn.Find(i => i.kind == "button" && i.rect.Contains(spot)) == button)
					return spot;
			}
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
	}

	public static void Main(string[] args) {
		Hunt hunt = new Hunt(args.Length > 0 && args[0] == "2" ? 2 : 1);
		hunt.Frame();
		Console.WriteLine(hunt.Shown() + "\n");
		for (string line; !hunt.menuAsked && (line = Console.ReadLine()) != null; )
			Console.WriteLine(hunt.Command(line) + "\n");
	}
}
