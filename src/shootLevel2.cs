/*
 * Runs a timed sniper level. Update aims a ray along this object's forward axis and flies a
 * spawned bullet onto whatever a counted shot hit. OnGUI draws the HUD, the fire button, the timer
 * and the pause, fail and checkpoint screens on each GUI pass. fire() spends ammo through
 * bulletCount() and starts a bullet flight on a hit. The clearCheck coroutine, started from
 * Update, watches three waves of objects and raises the checkpoint flags that OnGUI turns into
 * "HUNT COMPLETE" screens. Static flags such as move, status, Ispause and IsGameOver link these
 * methods and keep their values across scene loads, so Start resets them; Start also caches the
 * screen size and loads the textures OnGUI draws.
 */
using UnityEngine;
using  System.Collections;

[System.Serializable]
public class shootLevel2:MonoBehaviour { 

/// <summary>
/// The collider object last hit by a counted shot; the bullet flies to it, and its parent is
/// switched off on arrival.
/// </summary>
public GameObject target;

/// <summary>
/// Point the camera turns toward when Next is pressed on the first checkpoint screen.
/// </summary>
public Transform targetCube;

/// <summary>
/// Largest turn, in radians per second, that Vector3.RotateTowards may make in that step.
/// </summary>
public float rotSpeed;


/// <summary>
/// Copied into step by a counted hit, so it sets how far the bullet travels each frame.
/// </summary>
public float speed = (float)0.1F;

/// <summary>
/// Rebuilt on every Update from this object's position and forward axis; fire() casts it up to 100
/// units.
/// </summary>
public Ray ray;

public object step2;

/// <summary>
/// Result of the last raycast in fire().
/// </summary>
public RaycastHit hit;

/// <summary>
/// Custom styles 0 to 5 are used; Start sizes their fonts from the screen height.
/// </summary>
public GUISkin mySkin;

public string textTime;

/// <summary>
/// Counted hits this run, shown as "Body Shot" and in "killed N Big Horn Deer"; Start sets it to 0.
/// </summary>
public int count;


[System.NonSerialized]
public static int bulletsBag = (int)4;

[System.NonSerialized]
public static int totalBullets = (int)6;

[System.NonSerialized]
public static bool status = (bool)true;

[System.NonSerialized]
public static bool showButton = (bool)true;


/// <summary>
/// Raised in fire(), by 10 with each counted hit, so three hits give 30.
/// </summary>
private int score = (int)0;

private int minutes = (int)0;

private int seconds = (int)0;

private int fraction = (int)0;

[System.NonSerialized]
public static int bestScore = (int)0;

[System.NonSerialized]
public static bool IsGameOver = (bool)false;

[System.NonSerialized]
public static bool Ispause = (bool)false;

private float SW = (float)0F;

private float SH = (float)0F;

/// <summary>
/// Seconds left, counted down in Update with scaled time, so it halts while timeScale is 0. The
/// start value 61 shows as "01 : 01".
/// </summary>
private float myTimer = (float)(61F);

public float step = (float)0F;

/// <summary>
/// Stage flags set by clearCheck; OnGUI picks which checkpoint screen to draw from them.
/// </summary>
private bool clearFirstPoint = (bool)false;

private bool clearSecondPoint = (bool)false;

private bool clearThirdPoint = (bool)false;

private bool clearFourthPoint = (bool)false;

private bool weaponChange = (bool)false;

/// <summary>
/// Scope mode: while it is set, OnGUI draws the aimSniper overlay and narrows the field of view to
/// 20.
/// </summary>
private bool sniperView = (bool)false;

private bool normalView = (bool)false;

private bool isRotate = (bool)false;

private bool playCountDownStatus = (bool)false;

[System.NonSerialized]
public static bool move = (bool)false;

[System.NonSerialized]
public static bool nextCheckPoint = (bool)false;

private bool checkhit = (bool)false;


/// <summary>
/// Filled by loadResources() from Start.
/// </summary>
private Texture pointer;

private Texture pauseBg;

private Texture fireBtn;

private Texture fireBtnSlct;

private Texture resumeBtn;

private Texture replayBtn;

private Texture menuBtn;

private Texture texBG;

private Texture popupBg;

private Texture greyRect;

private Texture sniperBtn;

private Texture sniperBtn2;

private Texture aimSniper;

private Texture weaponBtn;

private Texture Bg;

private Texture gameOverBg;

private Texture text;

private Texture deerBg;

private Texture nextBtn;

private Texture texApp;

private Texture moreapps;

public Camera NormalCamera;

public Camera cam2;

private GameObject[] deerLeft;

public GameObject[] levelobject1;

public GameObject[] levelobject2;

public GameObject[] levelobject3;

public GameObject bulletPrefab;

public GameObject bullet;

public GameObject bulletStartPos;

public GameObject bloodPrefab;

public GameObject sparkPrefab;

public GameObject sparkStartPos;

public GameObject sniperGun;

public GameObject Ragdoll45;

public GameObject Ragdoll270;

public GameObject Ragdoll320;

public GameObject bonusBullets;

public GameObject bgMusic;

public GameObject LvlFailSound;

public GameObject timerSound;

public GameObject deer;

public AnimationClip anim;

public AnimationClip reloadanim;

public AudioClip shootSound;

public AudioClip dieSound;

public AudioClip noBulletSound;

public AudioClip powerUpSound;

public AudioClip checkpointClearSound;

public AudioClip countdownAudio;

public AudioClip reloadSound;

public AudioClip btnclickSound;

public AudioClip failSound;

private bool isSound = (bool)false;

private bool isLevelComplete = (bool)false;

private bool clearCheckRunning = false;

private bool fireBullet = (bool)true;

private Vector3 CamNextLocation;

private Vector3 newDir;



private Quaternion CamNextRotation;

private Rect rect;


/// <summary>
/// Runs before Start; it hides the second camera and the fail and timer sound objects so the level
/// opens on the main view.
/// </summary>
public virtual void Awake (){
cam2.gameObject.SetActive((bool)false);
LvlFailSound.gameObject.SetActive((bool)false);
timerSound.gameObject.SetActive((bool)false);
}


/// <summary>
/// Resets the per-level state on every scene load. The static fields keep their values across
/// Application.LoadLevel, so replaying a level would otherwise inherit the previous run's ammo,
/// pause and game-over flags and bullet flight.
/// </summary>
public virtual void Start (){
isLevelComplete = (bool)false;
count = (int)0;
isRotate = (bool)false;
Time.timeScale = (float)1F;
showButton = true;
// The screen size is cached before the font sizes and every GUI rectangle use it.
SW = (float)Screen.width;
SH = (float)Screen.height;
// At a height of 720 pixels, style 0 gets 34 (34.56 truncated), style 1 gets 43, style 2 gets 25,
// style 3 gets 46, and styles 4 and 5 get 72.
mySkin.customStyles[(int)0].fontSize = (int)((float)SH * (float)((float)0.048F));
mySkin.customStyles[(int)1].fontSize = (int)((float)SH * (float)((float)0.06F));
mySkin.customStyles[(int)2].fontSize = (int)((float)SH * (float)((float)0.035F));
mySkin.customStyles[(int)3].fontSize = (int)((float)SH * (float)((float)0.065F));
mySkin.customStyles[(int)4].fontSize = (int)((float)SH * (float)(0.1F));
mySkin.customStyles[(int)5].fontSize = (int)((float)SH * (float)(0.1F));
IsGameOver = (bool)false;
Ispause = (bool)false;
move = false;
status = true;
nextCheckPoint = false;
// Three spare magazines plus a full one of six allow 18 shots, as traced in bulletCount().
bulletsBag = (int)3;
totalBullets = (int)6;
// Writes the current score (0 here) only when the stored "Score" is 0, which includes a missing
// key.
if(((int)PlayerPrefs.GetInt("Score")) == ((int)0)){
PlayerPrefs.SetInt("Score", (int)score);
PlayerPrefs.Save();
}
// "False" stays as it is; any other value, including a missing key, becomes "True".
if((PlayerPrefs.GetString("Fire")) == ((string)"False")){
PlayerPrefs.SetString("Fire", (string)"False");
PlayerPrefs.Save();
}
else{
PlayerPrefs.SetString("Fire", (string)"True");
PlayerPrefs.Save();
}
// The comparison is exact, so music is switched off here only for "false" in lower case; every
// other value turns it on.
if((PlayerPrefs.GetString("MusicOn")) == ((string)"false")){
bgMusic.gameObject.SetActive((bool)false);
}
else{
bgMusic.gameObject.SetActive((bool)true);
}
loadResources();
CamNextLocation = new Vector3((float)5, (float)3.5F, (float)- (int)2);
CamNextRotation = Quaternion.Euler((float)359, (float)87, (float)(5.33F));
}


public virtual void Update (){
// Counts in scaled time, so pause and the frozen first checkpoint screen stop the countdown.
myTimer -= Time.deltaTime;
// Escape opens the pause menu and hides any pending checkpoint screen until Resume.
if(Input.GetKeyDown(KeyCode.Escape)){
Ispause = (bool)true;
nextCheckPoint = (bool)false;
}
if(Ispause && bgMusic.gameObject.activeSelf){
bgMusic.gameObject.SetActive((bool)false);
}
if((PlayerPrefs.GetString("MusicOn")) == ((string)"False")){
bgMusic.gameObject.SetActive((bool)false);
}
// The ray follows this object every frame, because fire() casts it as it stands.
ray.origin = transform.position;
ray.direction = transform.forward;
// move stays true from a hit until the bullet arrives, so the bullet closes on the target by up to
// step units per frame. The distance is per frame, not per second, so the speed depends on frame rate.
if(move){
bullet.transform.position = Vector3.MoveTowards(bullet.transform.position, target.transform.position, step);
}
// On arrival the deer that holds the hit "target" falls, the bullet goes, the Main Camera comes back
// and the next hit can count.
if(move && (bullet.transform.position == target.transform.position)){
target.transform.parent.gameObject.SetActive(false);
Object.Destroy(bullet);
cam2.gameObject.SetActive(false);
NormalCamera.enabled = true;
move = false;
status = true;
}
// This starts a clearCheck coroutine on every frame that the three first-wave objects are inactive
// and none is running. clearCheck waits and re-tests before changing any state, and its flags
// decide which stage it acts on.
if(!levelobject1[0].activeSelf && !levelobject1[1].activeSelf && !levelobject1[2].activeSelf && !clearCheckRunning){
StartCoroutine(clearCheck());
}
}


public virtual void OnGUI (){
// Refreshed on every pass; fire() and the labels read this array.
deerLeft = GameObject.FindGameObjectsWithTag("deer");
GUI.skin = mySkin;
if(((PlayerPrefs.GetString("MusicOn")) == ((string)"True")) && (!bgMusic.gameObject.activeSelf)){
bgMusic.gameObject.SetActive((bool)true);
}
// Both start at 0 on each pass and change only in the countdown branch below, which feeds the
// end-of-time check.
int minutesLeft = 0, secondsLeft = 0;
if(!Ispause){
rect = new Rect((float)SW - (float)((float)SW * (float)0.1F), (float)SH * (float)0.2F, (float)SW * (float)((float)0.12F), (float)((float)SH * (float)((float)0.15F)));
// Holding the mouse inside rect clears checkhit, which picks the fireBtn branch below; otherwise
// the fireBtnSlct button is drawn.
if(rect.Contains(Input.mousePosition) && Input.GetMouseButton((int)0)){
checkhit = (bool)false;
}
else{
checkhit = (bool)true;
}
if((((!Ispause) && (!IsGameOver)) && (sniperView))){
GUI.DrawTexture(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), aimSniper);
// The scope button below returns the field of view to 65.
camera.fieldOfView = (float)20;
if(GUI.Button(new Rect((float)SW * (float)0, (float)SH - (float)((float)SH * (float)0.28F), (float)((float)SW * (float)0.14F), (float)SH * (float)0.22F), sniperBtn, mySkin.customStyles[(int)1])){
sniperView = (bool)false;
camera.fieldOfView = (float)65;
}
}
if((((!Ispause) && (!IsGameOver)) && (!sniperView))){
if(GUI.Button(new Rect((float)SW * (float)0, (float)SH - (float)((float)SH * (float)0.28F), (float)((float)SW * (float)0.14F), (float)SH * (float)0.22F), sniperBtn, mySkin.customStyles[(int)1])){
sniperView = (bool)true;
}
}
if(!IsGameOver){
// minutesLeft and secondsLeft keep their default of 0 unless this branch runs. Once myTimer
// reaches 0 or below, both stay 0, and the check further down ends the game.
if(((myTimer > ((float)0))) && (!Ispause)){
// Example: myTimer 59.7 gives 0 minutes and 59 seconds, shown as "00 : 59"; under one second both
// parts truncate to 0.
minutesLeft = (int)(myTimer / 60);
secondsLeft = (int)(myTimer % 60);
textTime = string.Format("{0:00} : {1:00}", minutesLeft, secondsLeft);
GUI.Label(new Rect((float)SW * (float)((float)0.87F), (float)SH * (float)0.09F, (float)SW * (float)(0.13F), (float)SH * (float)((float)0.1F)), textTime, mySkin.customStyles[(int)2]);
if(((myTimer < 11)) && (!playCountDownStatus)){
playCountDownStatus = (bool)true;
}
}
GUI.Label(new Rect(SW * 0.61F, SH * 0, SW * 0.4F, SH * 0.1F), "kill " + deerLeft.Length + " Big Horn Deer with Body Shot", mySkin.customStyles[2]);
// The score is written to PlayerPrefs on every pass while the game runs.
PlayerPrefs.SetInt("Score", (int)score);
PlayerPrefs.Save();
// Two paths to "BestScore": a larger static bestScore is stored first and then replaced by score;
// otherwise score is stored when the saved "Score" beats the saved best.
if(bestScore > PlayerPrefs.GetInt("BestScore")){
PlayerPrefs.SetInt("BestScore", (int)bestScore);
PlayerPrefs.Save();
bestScore = (int)score;
}
else{
if(((int)PlayerPrefs.GetInt("BestScore")) < ((int)PlayerPrefs.GetInt("Score"))){
PlayerPrefs.SetInt("BestScore", (int)score);
PlayerPrefs.Save();
bestScore = (int)score;
}
}
}
if(((!checkhit) && (fireBullet)) && (!IsGameOver)){
checkhit = (bool)true;
// In this branch the fireBtn button appears only while "Fire" is "False"; pressing it stores
// "True" and calls fire().
if(((PlayerPrefs.GetString("Fire")) == ((string)"False")) && (GUI.Button(new Rect((float)SW * (float)0.89F, (float)SH * (float)0.7F, (float)SW * (float)0.13F, (float)SH * (float)((float)0.22F)), fireBtn, mySkin.customStyles[(int)1]))){
PlayerPrefs.SetString("Fire", (string)"True");
PlayerPrefs.Save();
fire();
}
}
else{
// Pressing this button stores "False" and calls fire().
if(GUI.Button(new Rect((float)SW * (float)0.88F, (float)SH * (float)0.7F, (float)SW * (float)0.13F, (float)SH * (float)((float)0.22F)), fireBtnSlct, mySkin.customStyles[(int)1])){
PlayerPrefs.SetString("Fire", (string)"False");
PlayerPrefs.Save();
fire();
}
}
// Ends the run when the timer reads 00:00 (myTimer under one second), or when no spare magazines
// remain outside pause while showButton is false. With DontRequireReceiver, SendMessage does not
// fail if no component here has gameOver.
if(!IsGameOver && ((minutesLeft == 0 && secondsLeft == 0) || (bulletsBag == 0 && !Ispause && !showButton))){
print(("show button") + (showButton));
Ispause = (bool)false;
IsGameOver = (bool)true;
transform.SendMessage("gameOver", SendMessageOptions.DontRequireReceiver);
}
}
if(IsGameOver){
Ispause = (bool)false;
if(bgMusic.gameObject.activeSelf){
bgMusic.gameObject.SetActive((bool)false);
}
// isSound marks the fail sound as played, so it plays once and not on every GUI pass.
if(PlayerPrefs.GetString("MusicOn") == "True" && !isSound){
AudioSource.PlayClipAtPoint(failSound, NormalCamera.transform.position);
isSound = true;
}
// Time.timeScale is global, so both buttons below set it back to 1 before or after loading.
Time.timeScale = (float)0;
GUI.DrawTexture(new Rect((float)SW * (float)0, (float)SH * (float)0, (float)SW, (float)SH), deerBg);
GUI.DrawTexture(new Rect((float)SW * (float)0.27F, (float)SH * (float)0.05F, (float)SW * (float)0.5F, (float)SH * (float)((float)0.25F)), texBG);
GUI.Label(new Rect((float)SW * (float)0.27F, (float)SH * (float)0.1F, (float)SW * (float)0.5F, (float)SH * (float)((float)0.1F)), "HUNT FAILED", mySkin.customStyles[(int)4]);
GUI.Label(new Rect(SW * 0.38F, SH * 0.2F, SW * 0.1F, SH * 0.1F), "kill " + deerLeft.Length + " Big Horn Deer", mySkin.customStyles[1]);
if(GUI.Button(new Rect((float)SW * (float)0.76F, (float)SH * (float)((float)0.83F), (float)SW * (float)0.24F, (float)SH * (float)(0.12F)), replayBtn, mySkin.customStyles[(int)1])){
Ispause = (bool)false;
if((PlayerPrefs.GetString("MusicOn")) == ((string)"True")){
audio.PlayOneShot(btnclickSound);
}
// This Replay loads the scene named "scene1"; Menu loads build index 0.
Application.LoadLevel((string)"scene1");
Time.timeScale = (float)1;
}
if(GUI.Button(new Rect((float)SW * (float)0.01F, (float)SH * (float)((float)0.83F), (float)SW * (float)0.26F, (float)SH * (float)(0.12F)), menuBtn, mySkin.customStyles[(int)1])){
Ispause = (bool)false;
if((PlayerPrefs.GetString("MusicOn")) == ((string)"True")){
audio.PlayOneShot(btnclickSound);
}
Time.timeScale = (float)1;
Application.LoadLevel((int)0);
}
GUI.DrawTexture(new Rect((float)SW * (float)0.27F, (float)SH * (float)0.39F, (float)SW * (float)((float)0.5F), (float)SH * (float)0.42F), texBG);
GUI.Label(new Rect((float)SW * (float)0.46F, (float)SH * (float)0.45F, (float)SW * (float)((float)0.2F), (float)SH * (float)((float)0.2F)), "RESULT", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.3F, (float)SH * (float)((float)0.55F), (float)SW * (float)0.2F, (float)SH * (float)0.2F), "Head Shot", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.7F, (float)SH * (float)((float)0.55F), (float)SW * (float)0.2F, (float)SH * (float)0.2F), "0", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.3F, (float)SH * (float)0.62F, (float)SW * (float)((float)0.2F), (float)SH * (float)((float)0.2F)), "Body Shot", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.7F, (float)SH * (float)((float)0.62F), (float)SW * (float)0.2F, (float)SH * (float)0.2F), (string)string.Empty + (count), mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.3F, (float)SH * (float)0.7F, (float)SW * (float)((float)0.2F), (float)SH * (float)((float)0.2F)), "Your Score", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.7F, (float)SH * (float)0.7F, (float)SW * (float)((float)0.2F), (float)SH * (float)((float)0.2F)), (string)string.Empty + (score), mySkin.customStyles[(int)1]);
}
if(Ispause){
// timeScale 0 halts myTimer, and the listener volume stays at 0 until a button sets it back to 1.
Time.timeScale = (float)0;
AudioListener.volume = (float)0;
GUI.DrawTexture(new Rect((float)0, (float)0, (float)Screen.width, (float)Screen.height), pauseBg);
GUI.Label(new Rect((float)SW * (float)0.7F, (float)SH * (float)((float)0.23F), (float)SW * (float)((float)0.1F), (float)SH * (float)((float)0.2F)), ((string)"Best Score : ") + (PlayerPrefs.GetInt("BestScore")), mySkin.customStyles[(int)1]);
if(GUI.Button(new Rect((float)SW * (float)0.08F, (float)SH * (float)((float)0.23F), (float)SW * (float)((float)0.18F), (float)SH * (float)((float)0.2F)), resumeBtn, mySkin.customStyles[(int)1])){
Ispause = (bool)false;
// Escape cleared nextCheckPoint; Resume brings back a pending checkpoint screen only when
// showButton and clearFirstPoint are both true.
nextCheckPoint = (showButton && clearFirstPoint);
AudioListener.volume = (float)1;
if((PlayerPrefs.GetString("MusicOn")) == ((string)"True")){
audio.PlayOneShot(btnclickSound);
}
Time.timeScale = (float)1;
}
if(GUI.Button(new Rect((float)SW * (float)0.08F, (float)SH * (float)((float)0.43F), (float)SW * (float)((float)0.18F), (float)SH * (float)(0.2F)), replayBtn, mySkin.customStyles[(int)1])){
Time.timeScale = (float)1;
if((PlayerPrefs.GetString("MusicOn")) == ((string)"True")){
audio.PlayOneShot(btnclickSound);
}
Ispause = (bool)false;
AudioListener.volume = (float)1;
// This Replay loads build index 1, while the fail screen's Replay loads "scene1" by name.
Application.LoadLevel((int)1);
}
if(GUI.Button(new Rect((float)SW * (float)0.08F, (float)SH * (float)((float)0.63F), (float)SW * (float)((float)0.18F), (float)SH * (float)((float)0.2F)), menuBtn, mySkin.customStyles[(int)1])){
Time.timeScale = (float)1;
if((PlayerPrefs.GetString("MusicOn")) == ((string)"True")){
audio.PlayOneShot(btnclickSound);
}
Ispause = (bool)false;
AudioListener.volume = (float)1;
Application.LoadLevel((int)0);
}
}
if(!IsGameOver){
// First checkpoint screen: it shows after clearCheck clears wave one, with time frozen while it is
// up.
if(((((clearFirstPoint) && (!clearSecondPoint))) && (nextCheckPoint))){
if(showButton){
Time.timeScale = (float)0;
IsGameOver = (bool)false;
GUI.DrawTexture(new Rect((float)SW * (float)0, (float)SH * (float)0, (float)SW, (float)SH), deerBg);
GUI.DrawTexture(new Rect((float)SW * (float)0.27F, (float)SH * (float)0.05F, (float)SW * (float)0.5F, (float)SH * (float)((float)0.25F)), texBG);
GUI.Label(new Rect((float)SW * (float)0.27F, (float)SH * (float)0.1F, (float)SW * (float)0.5F, (float)SH * (float)((float)0.1F)), "HUNT COMPLETE", mySkin.customStyles[(int)5]);
GUI.Label(new Rect((float)SW * (float)((float)0.37F), (float)SH * (float)((float)0.2F), (float)SW * (float)((float)0.1F), (float)SH * (float)((float)0.1F)), (("killed ") + (count)) + (" Big Horn Deer"), mySkin.customStyles[(int)1]);
GUI.DrawTexture(new Rect((float)SW * (float)0.27F, (float)SH * (float)((float)0.42F), (float)SW * (float)0.5F, (float)SH * (float)((float)0.42F)), texBG);
GUI.Label(new Rect((float)SW * (float)0.46F, (float)SH * (float)0.45F, (float)SW * (float)((float)0.2F), (float)SH * (float)((float)0.2F)), "RESULT", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.3F, (float)SH * (float)((float)0.55F), (float)SW * (float)0.2F, (float)SH * (float)0.2F), "Head Shot", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.7F, (float)SH * (float)((float)0.55F), (float)SW * (float)0.2F, (float)SH * (float)((float)0.2F)), "0", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.3F, (float)SH * (float)0.62F, (float)SW * (float)((float)0.2F), (float)SH * (float)0.2F), "Body Shot", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.7F, (float)SH * (float)((float)0.62F), (float)SW * (float)((float)0.2F), (float)SH * (float)0.2F), (string)string.Empty + (count), mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.3F, (float)SH * (float)((float)0.7F), (float)SW * (float)0.2F, (float)SH * (float)0.2F), "Your Score", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.7F, (float)SH * (float)((float)0.7F), (float)SW * (float)0.2F, (float)SH * (float)(0.2F)), (string)string.Empty + (score), mySkin.customStyles[(int)1]);
if(GUI.Button(new Rect((float)SW * (float)0.77F, (float)SH * (float)((float)0.84F), (float)(SW * (float)0.23F), (float)SH * (float)((float)0.16F)), nextBtn, mySkin.customStyles[(int)1])){
if((PlayerPrefs.GetString("MusicOn")) == ((string)"True")){
audio.PlayOneShot(btnclickSound);
}
// Next gives 51 seconds for the next wave, resumes time, hides this screen by clearing showButton
// and nextCheckPoint, and moves the camera.
myTimer = (float)((int)51);
Time.timeScale = (float)1;
fireBullet = (bool)true;
showButton = (bool)false;
animation.Play("firstmove");
CamNextLocation = new Vector3((float)3.54571F, (float)0.4420137F, (float)(-14.80656F));
Vector3 TargetDirection = targetCube.position - CamNextLocation;
// The turn is limited to rotSpeed * unscaledDeltaTime radians per press (this screen froze time), so
// the camera only partly turns toward targetCube in this single step.
float MaxDelta = rotSpeed * Time.unscaledDeltaTime;
Vector3 NewDirection = Vector3.RotateTowards(transform.forward, TargetDirection, MaxDelta, 0);
Debug.DrawRay(transform.position, NewDirection, Color.red);
transform.rotation = Quaternion.LookRotation(NewDirection);
transform.position = CamNextLocation;
nextCheckPoint = (bool)false;
}
}
// This Menu button sits outside the showButton check, so it is drawn whenever the stage-one
// condition holds.
if(GUI.Button(new Rect((float)SW * (float)0.01F, (float)SH * (float)((float)0.84F), (float)SW * (float)((float)0.25F), (float)SH * (float)0.13F), menuBtn, mySkin.customStyles[(int)1])){
Ispause = (bool)false;
if((PlayerPrefs.GetString("MusicOn")) == ((string)"True")){
audio.PlayOneShot(btnclickSound);
}
Time.timeScale = (float)1;
Application.LoadLevel((int)0);
}
}
else{
// Second checkpoint screen: time is not frozen here, but myTimer is reset to 21 on every pass, so
// the countdown cannot reach zero while the screen shows.
if(((((clearSecondPoint) && (!clearThirdPoint))) && (nextCheckPoint))){
if(showButton){
myTimer = (float)21F;
IsGameOver = (bool)false;
GUI.DrawTexture(new Rect((float)SW * (float)0, (float)SH * (float)0, (float)SW, (float)SH), deerBg);
GUI.DrawTexture(new Rect((float)SW * (float)0.27F, (float)SH * (float)0.05F, (float)SW * (float)0.5F, (float)SH * (float)((float)0.25F)), texBG);
GUI.Label(new Rect((float)SW * (float)0.27F, (float)SH * (float)0.1F, (float)SW * (float)0.5F, (float)SH * (float)((float)0.1F)), "HUNT COMPLETE", mySkin.customStyles[(int)5]);
GUI.Label(new Rect(SW * 0.37F, SH * 0.2F, SW * 0.1F, SH * 0.1F), "killed " + count + " Big Horn Deer", mySkin.customStyles[1]);
GUI.DrawTexture(new Rect((float)SW * (float)0.27F, (float)SH * (float)((float)0.42F), (float)SW * (float)0.5F, (float)SH * (float)((float)0.42F)), texBG);
GUI.Label(new Rect((float)SW * (float)0.46F, (float)SH * (float)0.45F, (float)SW * (float)((float)0.2F), (float)SH * (float)((float)0.2F)), "RESULT", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.3F, (float)SH * (float)((float)0.55F), (float)SW * (float)0.2F, (float)SH * (float)0.2F), "Head Shot", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.7F, (float)SH * (float)((float)0.55F), (float)SW * (float)0.2F, (float)SH * (float)0.2F), "0", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.3F, (float)SH * (float)0.62F, (float)SW * (float)((float)0.2F), (float)SH * (float)((float)0.2F)), "Body Shot", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.7F, (float)SH * (float)((float)0.62F), (float)SW * (float)((float)0.2F), (float)SH * (float)0.2F), (string)string.Empty + (count), mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.3F, (float)SH * (float)((float)0.7F), (float)SW * (float)0.2F, (float)SH * (float)0.2F), "Your Score", mySkin.customStyles[(int)1]);
GUI.Label(new Rect((float)SW * (float)0.7F, (float)SH * (float)((float)0.7F), (float)SW * (float)0.2F, (float)SH * (float)(0.2F)), (string)string.Empty + (score), mySkin.customStyles[(int)1]);
if(GUI.Button(new Rect((float)SW * (float)0.77F, (float)SH * (float)((float)0.84F), (float)(SW * (float)0.23F), (float)SH * (float)((float)0.16F)), nextBtn, mySkin.customStyles[(int)1])){
// Next gives 41 seconds and puts the camera at a fixed position and rotation.
myTimer = (float)(41F);
Time.timeScale = (float)1;
print((string)"testing");
fireBullet = (bool)true;
showButton = (bool)false;
animation.Play("firstmove");
transform.position = new Vector3((float)3.54571F, (float)0.4420137F, (float)(-31.09644F));
transform.rotation = Quaternion.Euler((float)7.5F, (float)276.25F, (float)0);
nextCheckPoint = (bool)false;
}
}
}
else{
if(((((((clearFirstPoint) && (clearSecondPoint))) && (clearThirdPoint))) && (((!clearFourthPoint) && (nextCheckPoint))))){
}
}
}
}
}


/// <summary>
/// Shoots once. It needs fireBullet, no game over, ammo in both counters and at least one tagged
/// deer from the last OnGUI pass. Ammo is spent before the raycast, so a miss also costs a round.
/// </summary>
public virtual void fire (){
if(fireBullet && !IsGameOver && totalBullets > 0 && bulletsBag > 0){
if(deerLeft.Length > 0){
sniperGun.animation.Play("Shoot");
if(PlayerPrefs.GetString("MusicOn") == "True"){
audio.PlayOneShot(shootSound);
}
bulletCount();
// The cast reaches 100 units along the ray Update built this frame.
if(Physics.Raycast(ray, out hit, 100)){
Debug.DrawLine(ray.origin, hit.point);
// status is static and is cleared on a hit. Only one bullet flight is started until the bullet
// arrives in Update and sets it back to true.
if(hit.collider.gameObject.tag == "target" && status){
status = false;
target = hit.collider.gameObject;
print("target = " + target);
step = speed;
print("target position = " + target.transform.position);
cam2.gameObject.SetActive(true);
// The main camera is found by name and disabled while cam2 shows the flight; Update re-enables
// NormalCamera on arrival.
GameObject cam = GameObject.Find("Main Camera");
((Camera)cam.GetComponent(typeof(Camera))).enabled = false;
print(cam + " = " + ((Camera)cam.GetComponent(typeof(Camera))).enabled);
// The bullet spawns at bulletStartPos with a 50-degree yaw; the spark effect is destroyed after 2
// seconds.
bullet = (GameObject)Object.Instantiate(bulletPrefab, bulletStartPos.transform.position, Quaternion.Euler(0, 50, 0));
print(" bullet pos = " + bullet.transform.position);
GameObject spark = (GameObject)Object.Instantiate(sparkPrefab, bulletStartPos.transform.position, Quaternion.identity);
Object.Destroy(spark, 2);
sniperView = false;
camera.fieldOfView = 60;
move = true;
score += 10;
count++;
}
}
}
}
else{
// Reached when the shot is refused; the empty-gun sound plays only with both counters at 0 and
// music on.
if(totalBullets == 0 && bulletsBag == 0 && PlayerPrefs.GetString("MusicOn") == "True"){
audio.PlayOneShot(noBulletSound);
}
}
}


/// <summary>
/// Advances the wave stages after a delay. In the first stage it waits 1.5 seconds, re-checks that
/// wave one is still inactive, then marks it cleared, asks for the checkpoint screen and switches
/// on bonusBullets and wave two. In the second stage it tests wave two before the wait, then marks
/// it cleared, sets showButton and nextCheckPoint, and switches on wave three. WaitForSeconds uses
/// scaled time, so a frozen timeScale holds the wait. Update keeps starting new copies, which do
/// nothing until wave two is gone, and change nothing once clearSecondPoint is set.
/// </summary>
public virtual IEnumerator clearCheck (){
clearCheckRunning = true;
if(!clearFirstPoint){
yield return new WaitForSeconds(1.5F);
if(!levelobject1[0].activeSelf && !levelobject1[1].activeSelf && !levelobject1[2].activeSelf){
clearFirstPoint = true;
nextCheckPoint = true;
if(clearFirstPoint && !clearSecondPoint && nextCheckPoint){
bonusBullets.SetActive(true);
levelobject2[0].SetActive(true);
levelobject2[1].SetActive(true);
levelobject2[2].SetActive(true);
levelobject2[3].SetActive(true);
}
}
}
else{
if(clearFirstPoint && !clearSecondPoint && !levelobject2[0].activeSelf && !levelobject2[1].activeSelf && !levelobject2[2].activeSelf && !levelobject2[3].activeSelf){
yield return new WaitForSeconds(1.5F);
clearSecondPoint = true;
print("clearSecondPoint=" + clearSecondPoint);
showButton = true;
nextCheckPoint = true;
if(clearSecondPoint && !clearThirdPoint && nextCheckPoint){
levelobject3[0].SetActive(true);
levelobject3[1].SetActive(true);
levelobject3[2].SetActive(true);
levelobject3[3].SetActive(true);
}
}
}
clearCheckRunning = false;
}


/// <summary>
/// Spends one round. From Start's 3 spares and 6 loaded, every sixth shot empties the magazine,
/// takes a spare and reloads to 6 with the "Bolt" animation. With one spare and one round left, the
/// next shot sets both counters to 0 with no reload, so the level allows 18 shots.
/// </summary>
public virtual void bulletCount (){
if(((bulletsBag == (int)1)) && ((totalBullets == (int)1))){
bulletsBag = (int)0;
totalBullets--;
}
else{
// When both counters are 0, there is nothing to spend.
if(((bulletsBag == (int)0)) && ((totalBullets == (int)0))){
return;
}
totalBullets--;
if(((totalBullets == (int)0)) && ((bulletsBag > (int)0))){
bulletsBag--;
totalBullets = (int)6;
sniperGun.animation.Play((string)"Bolt");
if((PlayerPrefs.GetString("MusicOn")) == ((string)"True")){
audio.PlayOneShot(reloadSound);
}
}
}
}


/// <summary>
/// Loads each HUD texture by name from a Resources folder; a name that is not found leaves its
/// field null. Some names differ from the field, e.g. fireBtn uses "fire_selector" and fireBtnSlct
/// uses "fire".
/// </summary>
public virtual void loadResources (){
nextBtn = (Texture)Resources.Load((string)("next"), typeof(Texture));
pointer = (Texture)Resources.Load((string)("texPointer"), typeof(Texture));
pauseBg = (Texture)Resources.Load((string)("pauseBg"), typeof(Texture));
menuBtn = (Texture)Resources.Load((string)("menu"), typeof(Texture));
resumeBtn = (Texture)Resources.Load((string)("resumeBtn"), typeof(Texture));
replayBtn = (Texture)Resources.Load((string)("replayBtn"), typeof(Texture));
fireBtn = (Texture)Resources.Load((string)("fire_selector"), typeof(Texture));
fireBtnSlct = (Texture)Resources.Load((string)("fire"), typeof(Texture));
texBG = (Texture)Resources.Load((string)("texBG"), typeof(Texture));
popupBg = (Texture)Resources.Load((string)("popupBg"), typeof(Texture));
greyRect = (Texture)Resources.Load((string)("greyRect"), typeof(Texture));
aimSniper = (Texture)Resources.Load((string)("aimSniper"), typeof(Texture));
sniperBtn = (Texture)Resources.Load((string)("scope"), typeof(Texture));
sniperBtn2 = (Texture)Resources.Load((string)("sniper"), typeof(Texture));
weaponBtn = (Texture)Resources.Load((string)("gun"), typeof(Texture));
Bg = (Texture)Resources.Load((string)("Bg"), typeof(Texture));
gameOverBg = (Texture)Resources.Load((string)("gameOver"), typeof(Texture));
text = (Texture)Resources.Load((string)("textcngrats"), typeof(Texture));
deerBg = (Texture)Resources.Load((string)("deerBg"), typeof(Texture));
texApp = (Texture)Resources.Load((string)("moreApp"), typeof(Texture));
moreapps = (Texture)Resources.Load((string)("moreapps"), typeof(Texture));
}
}
