/*
 * Plays whole hunts through the Hunt host's text commands, then asserts on what the last GUI pass
 * drew, on controller fields read by reflection, and on PlayerPrefs and captured standard output.
 * Begin resets the shared state each test relies on and runs one frame, so Awake and Start have
 * run and the buttons are drawn before any command. The helpers compose commands: Kill aims, fires
 * and waits, and Miss aims at targetCube, which carries no collider. Most tests run for level 1
 * and level 2 and assert where the two controllers differ.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts and the stand-in keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of JOBS.md, played through the example's own scene builder and driver, then the rules the
// jobs rest on.
public class HuntTests {
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// SetOut is process-wide, so this works only because parallel runs are disabled above; errors
	/// go nowhere so logged exceptions and SendMessage notices stay out of the captured text.
	/// </summary>
	public HuntTests() {
		Console.SetOut(output);
		Console.SetError(TextWriter.Null);
	}

	/// <summary>
	/// Job7 adds this to the main camera to check that gameOver is sent to that object.
	/// </summary>
	public class Receiver : MonoBehaviour {
		public int gameOvers;
		public void gameOver() => gameOvers++;
	}

	// A hunt as a new install starts it, with "MusicOn" "True".
	static Hunt Begin(int level) {
		// Only the in-memory values are cleared; the file changes at the next Save whose text
		// differs.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("MusicOn", "True");
		// The best scores are static, so Engine.Clear in Hunt.Load leaves them from the previous
		// test.
		shoot.bestScore = shootLevel2.bestScore = 0;
		Hunt hunt = new Hunt(level);
		// Without this frame there is no drawn fire button for the first press command to find.
		hunt.Frame();
		return hunt;
	}

	/// <summary>
	/// Each command's returned text is dropped; tests check state afterwards.
	/// </summary>
	static void Play(Hunt hunt, params string[] commands) {
		foreach (string command in commands)
			hunt.Command(command);
	}

	/// <summary>
	/// "wait 0.2" runs about 12 frames, long enough that Job2 finds the bullet clone gone before
	/// the next aim.
	/// </summary>
	static void Kill(Hunt hunt, params string[] deer) {
		foreach (string name in deer)
			Play(hunt, "aim " + name, "press fire", "wait 0.2");
	}

	/// <summary>
	/// The camera is turned once; each press fire then shoots along that same aim.
	/// </summary>
	static void Miss(Hunt hunt, int shots) {
		hunt.Command("aim targetCube");
		for (int i = 0; i < shots; i++)
			hunt.Command("press fire");
	}

	/// <summary>
	/// The 1.5 s wait lets the HUNT COMPLETE panel appear (as Job5 asserts) before next starts
	/// stage two.
	/// </summary>
	static void ClearFirstStage(Hunt hunt) {
		Kill(hunt, "deer1", "deer2", "deer3");
		Play(hunt, "wait 1.5", "press next");
	}

	static GameObject Field(Hunt hunt, string name) => (GameObject)hunt.Get(name);
	static GameObject[] Deer(Hunt hunt, int stage) => (GameObject[])hunt.Get("levelobject" + stage);
	/// <summary>
	/// A null target reads a static field, such as the bullet counts the controllers keep.
	/// </summary>
	static object Static(Hunt hunt, string name) => hunt.controller.GetType().GetField(name).GetValue(null);
	/// <summary>
	/// Formatted loaded/bag: the start is "6/3" and one shot gives "5/3".
	/// </summary>
	static string Bullets(Hunt hunt) => Static(hunt, "totalBullets") + "/" + Static(hunt, "bulletsBag");
	/// <summary>
	/// n occurrences split the text into n + 1 pieces.
	/// </summary>
	int Said(string line) => output.ToString().Split(line).Length - 1;

	static void AssertShows(Hunt hunt, params string[] items) {
		foreach (string item in items)
			Assert.True(hunt.Shows(item), item);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Job1_StartAHunt(int level) {
		PlayerPrefs.DeleteAll();
		// Set before the scene is built, so the asserts below show Start puts "Fire" back to
		// "True" and, with music off, leaves the sounds inactive.
		PlayerPrefs.SetString("Fire", "yes");
		PlayerPrefs.SetString("MusicOn", "false");
		Hunt hunt = new Hunt(level);
		Play(hunt, "wait 0.05");
		AssertShows(hunt, "label 01 : 00", "label kill 3 Big Horn Deer with Body Shot", "button scope", "button fire");
		// Level 2 draws no bullet label and no pause button, which is why Job8 pauses it with
		// Escape.
		Assert.Equal(level == 1, hunt.Shows("label Bullets : 6/3"));
		Assert.Equal(level == 1, hunt.Shows("button pause"));
		Assert.False(((Camera)hunt.Get("cam2")).gameObject.activeSelf);
		Assert.False(Field(hunt, "LvlFailSound").activeSelf);
		Assert.False(Field(hunt, "timerSound").activeSelf);
		Assert.False(Field(hunt, "bgMusic").activeSelf);
		Assert.Equal("True", PlayerPrefs.GetString("Fire"));
		Assert.Equal(72, ((GUISkin)hunt.Get("mySkin")).customStyles[4].fontSize);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Job2_ShootADeer(int level) {
		Hunt hunt = Begin(level);
		// Taken before the shot so the assert can show this camera is turned off while cam2
		// follows the bullet.
		Camera main = hunt.controller.camera;
		Play(hunt, "press fire");
		Assert.Equal("5/3", Bullets(hunt));
		Assert.Equal("False", PlayerPrefs.GetString("Fire"));
		Assert.Equal("shootSound", hunt.controller.audio.lastPlayed.name);
		Assert.Equal("Shoot", Field(hunt, "sniperGun").animation.lastPlayed);
		Play(hunt, "aim deer1");
		// The top quarter of the fire button lies under another button; the reply names what took
		// the click.
		Assert.StartsWith("pressed fire_selector", hunt.Command("press fire top"));
		Assert.Equal("True", PlayerPrefs.GetString("Fire"));
		Assert.True(((Camera)hunt.Get("cam2")).gameObject.activeSelf);
		Assert.False(main.enabled);
		Assert.Equal(60, main.fieldOfView);
		Assert.NotNull(GameObject.Find("bulletPrefab(Clone)"));
		Assert.NotNull(GameObject.Find("sparkPrefab(Clone)"));
		Play(hunt, "aim deer2", "press fire");
		Assert.Equal(1, hunt.Get("count"));
		Play(hunt, "wait 0.2");
		Assert.False(Deer(hunt, 1)[0].activeSelf);
		Assert.Null(GameObject.Find("bulletPrefab(Clone)"));
		Assert.True(main.enabled);
		Assert.False(((Camera)hunt.Get("cam2")).gameObject.activeSelf);
		// Each body shot is worth 10: one kill gives 10 here, two give 20, and Job5's three give
		// 30.
		Assert.Equal(10, PlayerPrefs.GetInt("BestScore"));
		Kill(hunt, "deer2");
		Assert.Equal(20, PlayerPrefs.GetInt("Score"));
		Assert.Equal(2, hunt.Get("count"));
		Assert.False(Deer(hunt, 1)[1].activeSelf);
		Assert.True(hunt.Shows("label kill 1 Big Horn Deer with Body Shot"));
		Assert.Equal("2/3", Bullets(hunt));
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Job3_AmmoAndReload(int level) {
		Hunt hunt = Begin(level);
		Animation gun = Field(hunt, "sniperGun").animation;
		// Asserted counts: five misses take 6/3 to 1/3, the sixth reloads to 6/2 with Bolt and
		// reloadSound, and twelve more empty both.
		Miss(hunt, 5);
		Assert.Equal("1/3", Bullets(hunt));
		Miss(hunt, 1);
		Assert.Equal("6/2", Bullets(hunt));
		Assert.Equal("Bolt", gun.lastPlayed);
		Assert.Equal("reloadSound", hunt.controller.audio.lastPlayed.name);
		Miss(hunt, 12);
		Assert.Equal("0/0", Bullets(hunt));
		Assert.Equal("Shoot", gun.lastPlayed);
		// Cleared so the Null assert proves a shot with no bullets plays no animation.
		gun.lastPlayed = null;
		Miss(hunt, 1);
		Assert.Equal("0/0", Bullets(hunt));
		Assert.Null(gun.lastPlayed);
		Assert.Equal("noBulletSound", hunt.controller.audio.lastPlayed.name);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Job4_Scope(int level) {
		Hunt hunt = Begin(level);
		Play(hunt, "press scope", "wait 0.05");
		Assert.True(hunt.Shows("texture aimSniper"));
		// The scope toggles between 20 and 65 degrees along with the aimSniper overlay.
		Assert.Equal(20, hunt.controller.camera.fieldOfView);
		Play(hunt, "press scope", "wait 0.05");
		Assert.False(hunt.Shows("texture aimSniper"));
		Assert.Equal(65, hunt.controller.camera.fieldOfView);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Job5_FirstStageCleared(int level) {
		Hunt hunt = Begin(level);
		Kill(hunt, "deer1", "deer2", "deer3");
		Assert.True(hunt.Shows("label kill 0 Big Horn Deer with Body Shot"));
		Play(hunt, "wait 1.5");
		AssertShows(hunt, "label HUNT COMPLETE", "label killed 3 Big Horn Deer", "label Head Shot", "label 0", "label Body Shot", "label 3", "label Your Score", "label 30", "button next");
		Assert.Equal(level == 2, hunt.Shows("button menu"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Field(hunt, "bonusBullets").activeSelf);
		Assert.All(Deer(hunt, 2), deer => Assert.True(deer.activeSelf));
		// Taken before next so the angle turned by the following frame can be measured.
		Vector3 forward = hunt.mainCamera.transform.forward;
		Play(hunt, "press next", "wait 0.05");
		Assert.True(hunt.Shows("label 00 : 50"));
		Assert.Equal(new Vector3(3.54571f, 0.4420137f, -14.80656f), hunt.mainCamera.transform.position);
		// A turn of rotSpeed (1) times the frame's 1/60 s toward targetCube, though the panel froze time.
		Assert.Equal(1f / 60, Math.Acos(Vector3.Dot(forward, hunt.mainCamera.transform.forward)), 3);
		Assert.Equal("firstmove", hunt.controller.animation.lastPlayed);
		// Level 1 loads one display ad per next; level 2 loads none.
		Assert.Equal(level == 1 ? 1 : 0, Said("ad: display ad loaded"));
		// The first stage's check ran once: a stage-2 deer felled now stays down.
		Kill(hunt, "deer4");
		Play(hunt, "wait 1.6");
		Assert.False(Deer(hunt, 2)[0].activeSelf);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Job6_SecondStageCleared(int level) {
		Hunt hunt = Begin(level);
		ClearFirstStage(hunt);
		Kill(hunt, "deer4", "deer5", "deer6", "deer7");
		Play(hunt, "wait 1.5");
		AssertShows(hunt, "label HUNT COMPLETE", "label Your Score", "label 70", "button next");
		Assert.All(Deer(hunt, 3), deer => Assert.True(deer.activeSelf));
		// Two more seconds while the panel shows leave the label at 00 : 20.
		Play(hunt, "wait 2");
		Assert.True(hunt.Shows("label 00 : 20"));
		Play(hunt, "press next", "wait 0.05");
		Assert.True(hunt.Shows("label 00 : 40"));
		Assert.Equal(new Vector3(3.54571f, 0.4420137f, -31.09644f), hunt.mainCamera.transform.position);
		Assert.Equal(Quaternion.Euler(7.5f, 276.25f, 0) * Vector3.forward, hunt.mainCamera.transform.forward);
		Assert.Equal(level == 1 ? 2 : 0, Said("ad: display ad loaded"));
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Job7_HuntFailed(int level) {
		Hunt hunt = Begin(level);
		Receiver receiver = hunt.mainCamera.AddComponent<Receiver>();
		// The counter is static and would carry plays from earlier tests.
		AudioSource.playsAtPoint = 0;
		// The timer starts at 01 : 00, so 59.5 s leaves music on and one more second passes the
		// limit.
		Play(hunt, "wait 59.5");
		Assert.True(Field(hunt, "bgMusic").activeSelf);
		Play(hunt, "wait 1");
		AssertShows(hunt, "label HUNT FAILED", "label kill 3 Big Horn Deer", "label RESULT", "label Your Score", "button replayBtn", "button menu");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Field(hunt, "bgMusic").activeSelf);
		Assert.Equal("failSound", AudioSource.lastPlayedAtPoint.name);
		Assert.True(receiver.gameOvers > 0);
		// A further second while the failed panel keeps drawing shows failSound is played only
		// once.
		Play(hunt, "wait 1");
		Assert.Equal(1, AudioSource.playsAtPoint);
		Assert.Equal(level == 1 ? 1 : 0, Said("ad: Heyzap interstitial shown"));
		if (level == 1) {
			Play(hunt, "press moreapps");
			Assert.Equal(1, Said("open https://play.google.com/store/search?q=examplegamesstudio&hl=en"));
		}
		Play(hunt, "press menu");
		Assert.True(hunt.menuAsked);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Job8_Pause(int level) {
		Hunt hunt = Begin(level);
		PlayerPrefs.SetInt("BestScore", 40);
		// Level 2 has no pause button, so Escape stands in for it.
		string pause = level == 1 ? "press pause" : "key escape";
		Play(hunt, pause);
		Assert.True(hunt.Shows("label Best Score : 40"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Play(hunt, "press resumeBtn");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		// After two pause and resume rounds, level 1 has shown exactly one Chartboost
		// interstitial.
		Play(hunt, pause, "press resumeBtn");
		Assert.Equal(level == 1 ? 1 : 0, Said("ad: Chartboost interstitial shown"));
		Play(hunt, "key escape");
		Assert.True(hunt.Shows("button resumeBtn"));
		// Replay asks for index 1 or "scene1", which Hunt.Frame rebuilds as level 1 even from
		// level 2.
		Play(hunt, "press replayBtn");
		Assert.Equal(1, hunt.level);
		Assert.True(hunt.Shows("label Bullets : 6/3"));
		Play(hunt, "key escape", "press menu");
		Assert.True(hunt.menuAsked);
	}

	[Theory, InlineData(1), InlineData(2)]
	public void Job9_ReplayAfterABulletInFlight(int level) {
		Hunt hunt = Begin(level);
		// With these misses, the shot at deer4 ends in HUNT FAILED, the case the test's name
		// describes.
		Miss(hunt, 14);
		ClearFirstStage(hunt);
		Play(hunt, "aim deer4", "press fire");
		Assert.True(hunt.Shows("label HUNT FAILED"));
		Play(hunt, "press replayBtn");
		Assert.Equal(1, hunt.level);
		AssertShows(hunt, "label 01 : 00", "label Bullets : 6/3");
		Kill(hunt, "deer1");
		Assert.False(Deer(hunt, 1)[0].activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("Score"));
		// The 30 from the first run stays, since rebuilding the scene leaves PlayerPrefs as they
		// were.
		Assert.Equal(30, PlayerPrefs.GetInt("BestScore"));
	}

	[Theory, InlineData(1), InlineData(2)]
	public void OutOfAmmoLosesOnlyAfterTheFirstNext(int level) {
		Hunt hunt = Begin(level);
		// Fifteen misses and three kills empty both counts, yet the failure waits for the first
		// next.
		Miss(hunt, 15);
		Kill(hunt, "deer1", "deer2", "deer3");
		Assert.Equal("0/0", Bullets(hunt));
		Play(hunt, "wait 1.5");
		Assert.True(hunt.Shows("label HUNT COMPLETE"));
		Assert.False(hunt.Shows("label HUNT FAILED"));
		Play(hunt, "press next", "wait 0.05");
		AssertShows(hunt, "label HUNT FAILED", "label kill 4 Big Horn Deer");
	}

	[Theory, InlineData(1), InlineData(2)]
	public void EscapeOnACheckpointPanelPausesAndHidesItUntilResume(int level) {
		Hunt hunt = Begin(level);
		Kill(hunt, "deer1", "deer2", "deer3");
		// Escape on the checkpoint panel shows the pause panel in its place; after resume, next
		// still starts stage two at 00 : 50.
		Play(hunt, "wait 1.5", "key escape");
		Assert.True(hunt.Shows("button resumeBtn"));
		Assert.False(hunt.Shows("label HUNT COMPLETE"));
		Play(hunt, "press resumeBtn", "press next", "wait 0.05");
		Assert.True(hunt.Shows("label 00 : 50"));
	}
}
