/*
 * Runs one deer-hunt level in Unity. It tracks a countdown, ammo, score and three waves of target
 * objects, and draws every HUD, pause, result and game-over screen with immediate-mode GUI. Fire
 * buttons in OnGUI call fire(), which casts a ray along this object's forward. A hit on a "target"
 * collider spawns a bullet and switches to cam2, and Update moves the bullet and restores the main
 * camera when it lands. Update also starts clearCheck once wave one is down, which marks
 * checkpoints and wakes the next wave. OnGUI then shows a result panel whose Next button moves the
 * view. Public static flags carry this state between methods, and Start resets them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shoot : MonoBehaviour {

	/// <summary>
	/// The collider object of the last counted hit. Update moves the bullet toward it and
	/// deactivates its parent when the bullet lands.
	/// </summary>
	public GameObject				target;
	public Transform 				targetCube;
	/// <summary>
	/// Limit on the turn per second applied by the first checkpoint's Next button. It is multiplied
	/// by Time.unscaledDeltaTime there.
	/// </summary>
	public float 					rotSpeed;
	/// <summary>
	/// Scaled by the firing frame's deltaTime into step. With 0.1 and a 0.02 s frame, the bullet
	/// moves 0.002 units per Update.
	/// </summary>
	public float 					speed = 0.1f;
	/// <summary>
	/// Rebuilt in every Update from this object's position and forward, so fire() casts from the
	/// current pose.
	/// </summary>
	public Ray 						ray;
	public object 					step2;
	public RaycastHit 				hit;
	public GUISkin 					mySkin;
	public string 					textTime;
	/// <summary>
	/// Counted hits in this scene, shown as both "Body Shot" and "killed". score rises by 10 with
	/// each one.
	/// </summary>
	public int 						count;
	private int						score;
	private int						minutes;
	private int						seconds;
	private int						fraction;
	[System.NonSerialized]
	public static int 				bestScore;
	/// <summary>
	/// Screen size is cached once in Start. Every GUI rect is a fraction of SW and SH, so a resize
	/// after Start is not picked up.
	/// </summary>
	private float 					SW;
	private float 					SH;
	/// <summary>
	/// Seconds left, reduced by scaled deltaTime in Update, so it stops whenever timeScale is 0.
	/// The checkpoint panels set it to 51, 41 or 21.
	/// </summary>
	private float 					myTimer  = 61;
	public float 					step;

	private	Texture	pointer;
	private	Texture	pauseBg;
	private	Texture	fireBtn;
	private	Texture	fireBtnSlct;
	private	Texture	resumeBtn;
	private	Texture	replayBtn;
	private	Texture	menuBtn;
	private	Texture	texBG;
	private	Texture	popupBg;
	private	Texture	greyRect;
	private	Texture	sniperBtn;
	private	Texture	sniperBtn2;
	private	Texture	aimSniper;
	private	Texture	weaponBtn;
	private	Texture	Bg;
	private	Texture	gameOverBg;
	private	Texture	text;
	private Texture deerBg;
	private Texture nextBtn;
	private Texture texApp;
	private Texture moreapps;

	public Camera	NormalCamera;
	public Camera 	cam2;
	/// <summary>
	/// Refreshed on each OnGUI call from the "deer" tag. Its Length feeds the labels, and fire()
	/// will not shoot when it is 0.
	/// </summary>
	private	GameObject[]	deerLeft;
	/// <summary>
	/// The first wave needs indices 0 to 2, and the second and third waves need 0 to 3. Shorter
	/// arrays throw when Update or clearCheck reads them.
	/// </summary>
	public 	GameObject[]	levelobject1;
	public 	GameObject[]	levelobject2;
	public	GameObject[]	levelobject3;
	public	GameObject[]	levelobject4;
	public 	GameObject		bulletPrefab;
	/// <summary>
	/// The bullet instance in flight. It is destroyed when it reaches target.
	/// </summary>
	public	GameObject		bullet;
	public	GameObject		bulletStartPos;
	public  GameObject 		bloodPrefab;
	public	GameObject		sparkPrefab;
	public	GameObject		sparkStartPos;
	public	GameObject 		pistol;
	public	GameObject 		sniperGun;
	public	GameObject 		Ragdoll45;
	public	GameObject 		Ragdoll270;
	public	GameObject 		Ragdoll320;
	public	GameObject 		bonusBullets;
	public	GameObject 		bgMusic;
	public	GameObject 		LvlFailSound;
	public 	GameObject		timerSound;
	public 	GameObject 		deer;
	public 	AnimationClip 	anim;
	public	AnimationClip 	reloadanim;
	public 	AudioClip 		shootSound;
	public 	AudioClip 		dieSound;
	public 	AudioClip 		noBulletSound;
	public	AudioClip 		powerUpSound;
	public	AudioClip 		checkpointClearSound;
	public 	AudioClip 		countdownAudio;
	public 	AudioClip 		reloadSound;
	public 	AudioClip 		btnclickSound;
	public 	AudioClip 		failSound;
	public 	GameObject 		waterFall;

	[System.NonSerialized]
	public static  			bool IsGameOver;
	[System.NonSerialized]
	public static  			bool Ispause;
	/// <summary>
	/// Checkpoint progress, set in order by clearCheck. OnGUI chooses which result panel to draw
	/// from these flags.
	/// </summary>
	private				  	bool clearFirstPoint;
	private				  	bool clearSecondPoint;
	private				  	bool clearThirdPoint;
	private				  	bool clearFourthPoint;
	private					bool weaponChange;
	private					bool sniperView;
	private					bool normalView;
	private					bool isRotate;
	private 				bool playCountDownStatus;
	/// <summary>
	/// fire() does nothing while this is false. Start and each Next button set it to true.
	/// </summary>
	private					bool fireBullet = true;
	[System.NonSerialized]
	public static bool		move;
	[System.NonSerialized]
	public static bool		nextCheckPoint;
	/// <summary>
	/// False only while the left mouse button is held inside OnGUI's right-edge rect. This chooses
	/// which fire button texture is drawn.
	/// </summary>
	private 				bool checkhit;
	private 				bool isSound;
	private 				bool isLevelComplete;
	/// <summary>
	/// Stops Update from starting a new clearCheck on every frame of a 1.5 s wait.
	/// </summary>
	private 				bool clearCheckRunning;
	[System.NonSerialized]
	public static int		bulletsBag = 4;
	[System.NonSerialized]
	public static int		totalBullets = 6;
	[System.NonSerialized]
	public static bool		status = true;
	[System.NonSerialized]
	public static bool 		showButton = true;

	private	Vector3 			CamNextLocation;
	private Vector3 			newDir;
	private Quaternion 			CamNextRotation;

	private Rect				rect;
	/// <summary>
	/// One-shot flags, so each interstitial shows at most once per scene load.
	/// </summary>
	public bool isDeathAds = true;
	public bool showHzp = true;
	
	public virtual void Awake() {
	 // Hides the shot camera and both sound objects before Start, so the level opens on the main
	 // camera only.
	 this.cam2.gameObject.SetActive(false);
	 this.LvlFailSound.gameObject.SetActive(false);
	 this.timerSound.gameObject.SetActive(false);
}
	
	/// <summary>
	/// The statics below outlive a scene load, so every replay or menu return must reset them here.
	/// Otherwise a new hunt would start paused, over, with the old ammo or a bullet in flight.
	/// </summary>
	public virtual void Start() {
	 this.isLevelComplete = false;
	 this.fireBullet = true;
	 this.count = 0;
	 this.isRotate = false;
	 // Game over, pause and the first result panel leave timeScale at 0, so it is set back to 1
	 // here.
	 Time.timeScale = 1f;
	 shoot.showButton = true;
	 this.SW = Screen.width;
	 this.SH = Screen.height;
	 // Font sizes follow screen height. At SH 1080, style 0 gets (int)51.84 = 51. OnGUI also uses
	 // customStyles[6], so the skin needs at least seven custom styles.
	 this.mySkin.customStyles[0].fontSize = ((int)((this.SH * 0.048f)));
	 this.mySkin.customStyles[1].fontSize = ((int)((this.SH * 0.06f)));
	 this.mySkin.customStyles[2].fontSize = ((int)((this.SH * 0.035f)));
	 this.mySkin.customStyles[3].fontSize = ((int)((this.SH * 0.065f)));
	 this.mySkin.customStyles[4].fontSize = ((int)((this.SH * 0.1f)));
	 this.mySkin.customStyles[5].fontSize = ((int)((this.SH * 0.1f)));
	 shoot.IsGameOver = false;
	 shoot.Ispause = false;
	 shoot.move = false;
	 shoot.status = true;
	 shoot.bulletsBag = 3;
	 shoot.totalBullets = 6;
	// GetInt also returns 0 for a missing key, so this seeds "Score" with the starting score of 0.
	if(PlayerPrefs.GetInt("Score")==0){
		PlayerPrefs.SetInt("Score",this.score);
		PlayerPrefs.Save();
	}	
	// Every value other than "False", including a missing key, is stored as "True". This string
	// decides which fire button OnGUI draws.
	if(PlayerPrefs.GetString("Fire")=="False"){
		PlayerPrefs.SetString("Fire","False");
		PlayerPrefs.Save();
	}	
	else {
		PlayerPrefs.SetString("Fire","True");
		PlayerPrefs.Save();	
	}
	// Start turns music off only for a lowercase "false". Update reacts to "False" and OnGUI to
	// "True", so the case of the stored string decides which check applies.
	if(PlayerPrefs.GetString("MusicOn")=="false")
		this.bgMusic.gameObject.SetActive(false);
	else
		this.bgMusic.gameObject.SetActive(true);
		// This line and the two after it are outside the else, despite the indentation. They run
		// whatever the music setting is.
		this.loadResources();
		this.CamNextLocation = new Vector3(5,3.5f,-2f);
		this.CamNextRotation = Quaternion.Euler(359, 87, 5.33f);
		
}
		

	public virtual void Update() {
	// Update keeps running while timeScale is 0, but deltaTime is then 0, so the clock holds. The
	// value can go below 0.
	this.myTimer -= Time.deltaTime;
	// The Escape key (the Android back button) only opens the pause screen. Clearing
	// nextCheckPoint hides any checkpoint result panel that was showing, so the two screens never
	// draw together. Resume shows it again.
	if(Input.GetKeyDown(KeyCode.Escape)){
		shoot.Ispause = true;
		shoot.nextCheckPoint = false;
	}
	if((shoot.Ispause && this.bgMusic.gameObject.activeSelf))
		this.bgMusic.gameObject.SetActive(false);
	if((PlayerPrefs.GetString("MusicOn") == "False"))
		this.bgMusic.gameObject.SetActive(false);
	// The ray is refreshed every frame so that fire(), which runs from OnGUI, uses the latest
	// pose.
	this.ray.origin = transform.position;
	this.ray.direction = transform.forward;
	// Only the bullet move and its arrival below depend on move. step was fixed when the shot was
	// fired, so the bullet covers the same distance every frame, whatever the frame rate.
	if((shoot.move == true))
		this.bullet.transform.position = Vector3.MoveTowards(this.bullet.transform.position, this.target.transform.position, this.step);
	// On arrival the deer that holds the hit "target" falls, the bullet goes, the Main Camera comes
	// back and the next hit can count.
	if(shoot.move && (this.bullet.transform.position == this.target.transform.position)) {
		// The whole parent is deactivated with all its children, so the hit collider cannot be hit
		// again.
		this.target.transform.parent.gameObject.SetActive(false);
		Destroy(this.bullet);
		this.cam2.gameObject.SetActive(false);
		this.NormalCamera.enabled = true;
		shoot.move = false;
		shoot.status = true;
	}
		// This check runs every frame whatever move is. Once all three first-stage objects are
		// inactive, a clearCheck coroutine starts whenever none is running, and the flags inside
		// clearCheck decide what each one does.
		if(!(this.levelobject1[0].activeSelf)  && !(this.levelobject1[1].activeSelf) && !(this.levelobject1[2].activeSelf) && !(this.clearCheckRunning))
				StartCoroutine(clearCheck());
	}
	   

	 
	public virtual void OnGUI() {
				// FindGameObjectsWithTag returns only active objects, so deer deactivated in
				// Update drop out of the count.
				this.deerLeft = GameObject.FindGameObjectsWithTag("deer");
				GUI.skin = this.mySkin;
				if((PlayerPrefs.GetString("MusicOn") == "True") && !(this.bgMusic.gameObject.activeSelf))
					this.bgMusic.gameObject.SetActive(true);
				int minutesLeft = 0;
				int secondsLeft = 0;
				// minutesLeft and secondsLeft stay 0 unless the timer label is drawn this call. The
				// end-of-hunt test below relies on that.
				if(!(shoot.Ispause)) {
					// Input.mousePosition measures y from the bottom, while GUI rects measure from
					// the top. At SH 1000, this area spans y 200 to 350 from the bottom, which is
					// 650 to 800 from the top. That overlaps the fire button below.
					rect = new Rect((this.SW - (this.SW * 0.1f)), (this.SH * 0.2f), (this.SW * 0.12f), (this.SH * 0.15f));
					if((rect.Contains(Input.mousePosition) && Input.GetMouseButton(0))){
							this.checkhit = false;
							}
					else {
						this.checkhit = true;
						}
					if(!(shoot.Ispause) && !(shoot.IsGameOver )) {
						// While in sniper view, the scope overlay covers the screen and field of
						// view is forced to 20 on every call. The button at the same place turns
						// the view off.
						if(this.sniperView) {
							GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.aimSniper);
							this.camera.fieldOfView = 20;
								if(GUI.Button(new Rect((this.SW * 0), (this.SH - (this.SH * 0.28f)), (this.SW * 0.14f), (this.SH * 0.22f)), this.sniperBtn, this.mySkin.customStyles[1])) {
										this.sniperView = false;
										this.camera.fieldOfView = 65;
								}
						}
						// This button is drawn in both views and turns sniper view on.
						if(GUI.Button(new Rect((this.SW * 0), (this.SH - (this.SH * 0.28f)), (this.SW * 0.14f), (this.SH * 0.22f)), this.sniperBtn, this.mySkin.customStyles[1])){
							this.sniperView = true;
						}
				}
				if(!(shoot.IsGameOver)){
						if(!((this.myTimer <= 0)) && !(shoot.Ispause)) {
								// For example, 75.4 seconds gives (int)1.26 = 1 and (int)15.4 =
								// 15, shown as "01 : 15".
								minutesLeft = ((int)((this.myTimer / 60)));
								secondsLeft = ((int)((this.myTimer % 60)));
								this.textTime = string.Format("{0:00} : {1:00}", minutesLeft, secondsLeft);
								GUI.Label(new Rect((this.SW * 0.87f), (this.SH * 0.09f), (this.SW * 0.13f), (this.SH * 0.1f)), this.textTime, this.mySkin.customStyles[2]);
								if(!((this.myTimer >= 11)) && !(this.playCountDownStatus))
									this.playCountDownStatus = true;
							}
						GUI.Label(new Rect((this.SW * 0.61f), (this.SH * 0), (this.SW * 0.4f), (this.SH * 0.1f)), (("kill "+this.deerLeft.Length)+" Big Horn Deer with Body Shot"), this.mySkin.customStyles[2]);
							// The score is written to PlayerPrefs on every GUI call. The stored
							// BestScore is then compared with bestScore and with this stored value.
							PlayerPrefs.SetInt("Score",this.score);
							PlayerPrefs.Save();
						// bestScore is static and is not reset in Start. Example: stored BestScore
						// 30, static 0, score 40. The first test fails, the second writes 40 and
						// sets bestScore to 40, and later calls match neither.
						if((shoot.bestScore > PlayerPrefs.GetInt("BestScore"))) {
								PlayerPrefs.SetInt("BestScore",shoot.bestScore);
								PlayerPrefs.Save();
								shoot.bestScore = this.score;
							}
							else if((PlayerPrefs.GetInt("BestScore") < PlayerPrefs.GetInt("Score"))) {
							PlayerPrefs.SetInt("BestScore",this.score);
							PlayerPrefs.Save();
							shoot.bestScore = this.score;
						}
				}
				// Shows rounds in the current magazine, then spare magazines.
				GUI.Label(new Rect((this.SW * 0), (this.SH * 0), (this.SW * 0.16f), (this.SH * 0.1f)), (("Bullets : "+ shoot.totalBullets)+ "/"+ shoot.bulletsBag), this.mySkin.customStyles[2]);
				// While the button is held in rect, this branch runs. The plain texture is drawn
				// only when Fire is "False"; otherwise no fire button is drawn on that call. Every
				// other case draws the selected texture. Each press flips Fire before it fires.
				if((!(this.checkhit) && this.fireBullet && !(shoot.IsGameOver ))) {
						this.checkhit = true;
						if((PlayerPrefs.GetString("Fire") == "False"))
							{
								if(GUI.Button(new Rect((this.SW * 0.89f), (this.SH * 0.7f), (this.SW * 0.13f), (this.SH * 0.22f)), this.fireBtn, this.mySkin.customStyles[1])){
                                    PlayerPrefs.SetString("Fire", "True");
                                    PlayerPrefs.Save();
                                fire();
                            }
							}
					}
				else{
					if(GUI.Button(new Rect((this.SW * 0.88f), (this.SH * 0.7f), (this.SW * 0.13f), (this.SH * 0.22f)), this.fireBtnSlct, this.mySkin.customStyles[1])) {
                        PlayerPrefs.SetString("Fire", "False");
                        PlayerPrefs.Save();
						fire();
					}
				}
				// The timer half is true once the label was skipped or truncated to 00 : 00. A
				// clock at 0.7 s gives 0 and 0, so the hunt ends there. Running out of magazines
				// ends it only when not paused and with showButton false.
				if(!(shoot.IsGameOver) && (((minutesLeft == 0)  && (secondsLeft == 0)) || (((( shoot.bulletsBag == 0) && !(shoot.Ispause )) && !(shoot.showButton)))))
					{
						print("show button" + shoot.showButton);
						shoot.Ispause = false;
						shoot.IsGameOver = true;
						// Calls any gameOver method on components of this object. With no
						// receiver, nothing happens.
						this.transform.SendMessage("gameOver", SendMessageOptions.DontRequireReceiver);
						// The interstitial is skipped in the Windows editor and shown once per
						// scene.
						if(showHzp && Application.platform != RuntimePlatform.WindowsEditor){
							HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
							HZInterstitialAd.show("");
							showHzp = false;
							}
					}
						// Top-left pause button. It also shows a different interstitial once per
						// scene.
						if((GUI.Button(new Rect((Screen.width * 0), (Screen.height * 0.1f), (Screen.width * 0.1f), (Screen.height * 0.12f)), "", this.mySkin.customStyles[6]))) {
							shoot.Ispause = true;
							if(isDeathAds){
							Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID","YOUR_CHARTBOOST_APP_SIGNATURE");    
							Chartboost.CBBinding.showInterstitial("Default");
							isDeathAds = false;
							}
				}

				}
					
				if((shoot.IsGameOver )){
					// Ispause is forced off so the pause screen never draws over the failure
					// screen. Time stays frozen on each call.
					shoot.Ispause = false;
						if(this.bgMusic.gameObject.activeSelf)
							this.bgMusic.gameObject.SetActive(false);
						// isSound marks the fail sound as played, so it plays once and not on every GUI call.
						if((PlayerPrefs.GetString("MusicOn")=="True") && !(this.isSound)) {
							AudioSource.PlayClipAtPoint(this.failSound,this.NormalCamera.transform.position);
							this.isSound = true;
						}
						Time.timeScale = 0f;
						GUI.DrawTexture(new Rect((this.SW * 0), (this.SH * 0), this.SW, this.SH), this.deerBg);
						GUI.DrawTexture(new Rect((this.SW * 0.01f), (this.SH * 0.05f), (this.SW * 0.5f), (this.SH * 0.25f)), this.texBG);
						GUI.Label(new Rect((this.SW * 0.005f), (this.SH * 0.1f), (this.SW * 0.5f), (this.SH * 0.1f)), "HUNT FAILED", this.mySkin.customStyles[4]);
						GUI.Label(new Rect((this.SW * 0.09f), (this.SH * 0.2f), (this.SW * 0.1f), (this.SH * 0.1f)), (("kill "+this.deerLeft.Length)+" Big Horn Deer"), this.mySkin.customStyles[1]);
					// Replay here loads the scene named "scene1", while Menu loads build index 0.
					if((GUI.Button(new Rect((this.SW * 0.78f), (this.SH * 0.83f), (this.SW * 0.24f), (this.SH * 0.12f)), this.replayBtn, this.mySkin.customStyles[1]))) {
							shoot.Ispause = false;
							shoot.nextCheckPoint = false;
							if(PlayerPrefs.GetString("MusicOn")=="True")
									this.audio.PlayOneShot(this.btnclickSound);
							Time.timeScale = 1f;
							Application.LoadLevel("scene1");
						}
					if((GUI.Button(new Rect((this.SW * 0.78f), (this.SH * 0.62f), (this.SW * 0.28f), (this.SH * 0.12f)), this.menuBtn, this.mySkin.customStyles[1]))) {
							shoot.Ispause = false;
							if(PlayerPrefs.GetString("MusicOn")=="True")
									this.audio.PlayOneShot(this.btnclickSound);
							Time.timeScale = 1f;
							Application.LoadLevel(0);
						}
							
					// more app button
					if((GUI.Button(new Rect((this.SW * 0.78f), (this.SH * 0.42f), (this.SW * 0.26f), (this.SH * 0.12f)), this.moreapps, this.mySkin.customStyles[1]))) {
							 if(PlayerPrefs.GetString("MusicOn")=="True")
									this.audio.PlayOneShot(this.btnclickSound);
							Application.OpenURL("https://play.google.com/store/search?q=examplegamesstudio&hl=en");
						}
					GUI.DrawTexture(new Rect((this.SW * 0.01f), (this.SH * 0.39f), (this.SW * 0.5f), (this.SH * 0.42f)), this.texBG);
					GUI.Label(new Rect((this.SW * 0.16f), (this.SH * 0.45f), (this.SW * 0.2f), (this.SH * 0.2f)), "RESULT", this.mySkin.customStyles[1]);
					GUI.Label(new Rect((this.SW * 0.03f), (this.SH * 0.55f), (this.SW * 0.2f), (this.SH * 0.2f)), "Head Shot", this.mySkin.customStyles[1]);
					// Head shots are always shown as 0, and every counted hit is listed as a body
					// shot.
					GUI.Label(new Rect((this.SW * 0.4f), (this.SH * 0.55f), (this.SW * 0.2f), (this.SH * 0.2f)), "0", this.mySkin.customStyles[1]);
					GUI.Label(new Rect((this.SW * 0.03f), (this.SH * 0.62f), (this.SW * 0.2f), (this.SH * 0.2f)), "Body Shot", this.mySkin.customStyles[1]);
					GUI.Label(new Rect((this.SW * 0.4f), (this.SH * 0.62f), (this.SW * 0.2f), (this.SH * 0.2f)), ("" + count), this.mySkin.customStyles[1]);
					GUI.Label(new Rect((this.SW * 0.03f), (this.SH * 0.7f), (this.SW * 0.2f), (this.SH * 0.2f)), "Your Score", this.mySkin.customStyles[1]);
					GUI.Label(new Rect((this.SW * 0.4f), (this.SH * 0.7f), (this.SW * 0.2f), (this.SH * 0.2f)), ("" + score), this.mySkin.customStyles[1]);
				}
				if((shoot.Ispause )){
					// Both are reapplied on every call while paused. Resume, Replay and Menu
					// restore them.
					Time.timeScale = 0f;
					AudioListener.volume = 0f;
					GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.pauseBg);
					GUI.Label(new Rect((this.SW * 0.7f), (this.SH * 0.23f), (this.SW * 0.1f), (this.SH * 0.2f)), ("Best Score : " + PlayerPrefs.GetInt("BestScore")), this.mySkin.customStyles[1]);
							if(GUI.Button(new Rect((this.SW * 0.08f), (this.SH * 0.23f), (this.SW * 0.18f), (this.SH * 0.2f)), this.resumeBtn, this.mySkin.customStyles[1]))
							{
								shoot.Ispause = false;
								// The panel returns only if showButton is still true and the first
								// checkpoint is cleared, so resuming during a wave brings up no
								// panel.
								shoot.nextCheckPoint = (shoot.showButton && this.clearFirstPoint);
								AudioListener.volume = 1f;
								if(PlayerPrefs.GetString("MusicOn")=="True")
									this.audio.PlayOneShot(this.btnclickSound);
								Time.timeScale = 1f;
							}
					if((GUI.Button(new Rect((this.SW * 0.08f), (this.SH * 0.43f), (this.SW * 0.18f), (this.SH * 0.2f)), this.replayBtn, this.mySkin.customStyles[1])))
						{
							Time.timeScale = 1f;
								if(PlayerPrefs.GetString("MusicOn")=="True")
									this.audio.PlayOneShot(this.btnclickSound);
							shoot.Ispause = false;
							shoot.nextCheckPoint = false;
							AudioListener.volume = 1f;
							// code for the replay button
 							Application.LoadLevel(1);
						}
							if(GUI.Button(new Rect((this.SW * 0.08f), (this.SH * 0.63f), (this.SW * 0.18f), (this.SH * 0.2f)), this.menuBtn, this.mySkin.customStyles[1]))
							{
								Time.timeScale = 1f;
									if(PlayerPrefs.GetString("MusicOn")=="True")
									this.audio.PlayOneShot(this.btnclickSound);
								shoot.Ispause = false;
								AudioListener.volume = 1f;
								Application.LoadLevel(0);
							}
				}
					if(!(shoot.IsGameOver ))
							if(this.clearFirstPoint && !(this.clearSecondPoint) && shoot.nextCheckPoint) {
									if(shoot.showButton) {
											Time.timeScale = 0;
											shoot.IsGameOver = false;
											print("first checkpoint clear");
											GUI.DrawTexture(new Rect(this.SW * 0, this.SH * 0, this.SW, this.SH), this.deerBg);
											GUI.DrawTexture(new Rect(this.SW * 0.27f, this.SH * 0.05f, this.SW * 0.5f, this.SH * 0.25f), this.texBG);
												GUI.Label(new Rect(this.SW * 0.27f, (this.SH * 0.1f), (this.SW * 0.5f), (this.SH * 0.1f)), "HUNT COMPLETE", this.mySkin.customStyles[5]);
											GUI.Label(new Rect(this.SW * 0.37f, (this.SH * 0.2f), (this.SW * 0.1f), (this.SH * 0.1f)), ("killed " + count + " Big Horn Deer"), this.mySkin.customStyles[1]);
											GUI.DrawTexture(new Rect(this.SW * 0.27f, this.SH * 0.42f, this.SW * 0.5f, this.SH * 0.42f), this.texBG);
											GUI.Label(new Rect(this.SW * 0.46f, this.SH * 0.45f, this.SW * 0.2f, this.SH * 0.2f), "RESULT", this.mySkin.customStyles[1]);
											GUI.Label(new Rect(this.SW * 0.3f, this.SH * 0.55f, this.SW * 0.2f, this.SH * 0.2f), "Head Shot", this.mySkin.customStyles[1]);
											GUI.Label(new Rect(this.SW * 0.7f, this.SH * 0.55f, this.SW * 0.2f, this.SH * 0.2f), "0", this.mySkin.customStyles[1]);
											GUI.Label(new Rect(this.SW * 0.3f, this.SH * 0.62f, this.SW * 0.2f, this.SH * 0.2f), "Body Shot", this.mySkin.customStyles[1]);
											GUI.Label(new Rect(this.SW * 0.7f, this.SH * 0.62f, this.SW * 0.2f, this.SH * 0.2f), ("" + count), this.mySkin.customStyles[1]);
											GUI.Label(new Rect(this.SW * 0.3f, this.SH * 0.7f, this.SW * 0.2f, this.SH * 0.2f), "Your Score", this.mySkin.customStyles[1]);
											GUI.Label(new Rect(this.SW * 0.7f, this.SH * 0.7f, this.SW * 0.2f, this.SH * 0.2f), ("" + score), this.mySkin.customStyles[1]);
											if(GUI.Button(new Rect(this.SW * 0.77f, this.SH * 0.84f, this.SW * 0.23f, this.SH * 0.16f), this.nextBtn, this.mySkin.customStyles[1]))
												{
													if(PlayerPrefs.GetString("MusicOn")=="True")
									this.audio.PlayOneShot(this.btnclickSound);
													// Gives the second wave 51 seconds. Clearing
													// showButton keeps this panel hidden until
													// clearCheck sets it again, and "firstmove" plays on
													// this object.
													this.myTimer = 51f;
							 						Time.timeScale = 1;
							 						this.fireBullet = true;
											 
							 						shoot.showButton = false;
							 						this.animation.Play("firstmove");
													CamNextLocation = new Vector3( 3.54571f, 0.4420137f, -14.80656f);
													// The look direction is turned by at most rotSpeed *
													// unscaledDeltaTime radians, as this panel froze
													// time. It is from this frame, so the camera makes
													// only a partial turn toward targetCube.
													Vector3 TargetDirection = targetCube.position - CamNextLocation;
													float MaxDelta = rotSpeed* Time.unscaledDeltaTime ;
													Vector3 NewDirection = Vector3.RotateTowards(transform.forward , TargetDirection ,MaxDelta , 0 );
													Debug.DrawRay(transform.position , NewDirection , Color.red);
													transform.rotation = Quaternion.LookRotation(NewDirection);
													// The rotation is computed from the old position and
													// forward, before the camera is moved to the new
													// spot.
													transform.position = CamNextLocation;
							 						shoot.nextCheckPoint = false;
											 
													// Requests a display ad after every Next press.
													loadDisplayAd();
												}
								}
			}
			else if(this.clearSecondPoint && !(this.clearThirdPoint)  && shoot.nextCheckPoint  ){
				// third challenge start it will appear when first and second challenge will be cleared
				if(shoot.showButton) {
					// This panel does not freeze time. Resetting the clock to 21 on every call
					// holds it there, and keeps the timeout test clear, until Next sets 41.
					this.myTimer = 21f;
					shoot.IsGameOver = false;
					 GUI.DrawTexture(new Rect(this.SW * 0, this.SH * 0, this.SW, this.SH), this.deerBg);
					GUI.DrawTexture(new Rect(this.SW * 0.27f, this.SH * 0.05f, this.SW * 0.5f, this.SH * 0.25f), this.texBG);
						GUI.Label(new Rect(this.SW * 0.27f, (this.SH * 0.1f), (this.SW * 0.5f), (this.SH * 0.1f)), "HUNT COMPLETE", this.mySkin.customStyles[5]);
					GUI.Label(new Rect(this.SW * 0.37f, (this.SH * 0.2f), (this.SW * 0.1f), (this.SH * 0.1f)), ("killed " + count + " Big Horn Deer"), this.mySkin.customStyles[1]);
					GUI.DrawTexture(new Rect(this.SW * 0.27f, this.SH * 0.42f, this.SW * 0.5f, this.SH * 0.42f), this.texBG);
					GUI.Label(new Rect(this.SW * 0.46f, this.SH * 0.45f, this.SW * 0.2f, this.SH * 0.2f), "RESULT", this.mySkin.customStyles[1]);
					GUI.Label(new Rect(this.SW * 0.3f, this.SH * 0.55f, this.SW * 0.2f, this.SH * 0.2f), "Head Shot", this.mySkin.customStyles[1]);
					GUI.Label(new Rect(this.SW * 0.7f, this.SH * 0.55f, this.SW * 0.2f, this.SH * 0.2f), "0", this.mySkin.customStyles[1]);
					GUI.Label(new Rect(this.SW * 0.3f, this.SH * 0.62f, this.SW * 0.2f, this.SH * 0.2f), "Body Shot", this.mySkin.customStyles[1]);
					GUI.Label(new Rect(this.SW * 0.7f, this.SH * 0.62f, this.SW * 0.2f, this.SH * 0.2f), ("" + count), this.mySkin.customStyles[1]);
					GUI.Label(new Rect(this.SW * 0.3f, this.SH * 0.7f, this.SW * 0.2f, this.SH * 0.2f), "Your Score", this.mySkin.customStyles[1]);
					GUI.Label(new Rect(this.SW * 0.7f, this.SH * 0.7f, this.SW * 0.2f, this.SH * 0.2f), ("" + score), this.mySkin.customStyles[1]);
					if(GUI.Button(new Rect(this.SW * 0.77f, this.SH * 0.84f, this.SW * 0.23f, this.SH * 0.16f), this.nextBtn, this.mySkin.customStyles[1]))
						{
							this.myTimer = 41f;
			 				Time.timeScale = 1;
			 				print("testing");
			 				this.fireBullet = true;
					 
			 				shoot.showButton = false;
			 				this.animation.Play("firstmove");
							// The third stage uses a fixed camera pose instead of the first
							// panel's partial turn.
							this.transform.position =  new Vector3(3.54571f,0.4420137f,-31.09644f);
							this.transform.rotation = Quaternion.Euler(7.5f,276.25f,0);
			 				shoot.nextCheckPoint = false;
					 
							loadDisplayAd();
						}
				}
			}
			else if(this.clearFirstPoint && this.clearSecondPoint && this.clearThirdPoint && !(this.clearFourthPoint) && shoot.nextCheckPoint) {
			}
	 }
	 
	/// <summary>
	/// One shot needs a loaded round, a spare magazine and at least one deer left. The out-of-ammo
	/// sound plays when fire is pressed with both counts at 0.
	/// </summary>
	public virtual void fire() {
			// Example: with 0 rounds and 0 magazines this fails and the else plays the empty
			// sound. Any other blocked case, such as fireBullet being false, is silent.
			if(this.fireBullet && !(shoot.IsGameOver ) && (shoot.totalBullets > 0) && (shoot.bulletsBag > 0)){
				// With no active "deer" left, pressing fire uses no ammo and plays nothing.
				if((this.deerLeft.Length > 0)) {
						this.sniperGun.animation.Play("Shoot");
						if(PlayerPrefs.GetString("MusicOn")=="True")
							this.audio.PlayOneShot(this.shootSound);
						// A round is spent before the ray is cast, so misses and hits on other
						// tags cost ammo too.
						this.bulletCount();
						// The ray reaches 100 units. Hits on colliders not tagged "target" score
						// nothing.
						if(Physics.Raycast(this.ray, out this.hit, 100f))
						{
								Debug.DrawLine(this.ray.origin, this.hit.point);
								// status is static and is cleared on a hit. Later hits on
								// "target" objects are ignored until the bullet arrives in Update
								// and sets it back to true.
								if((this.hit.collider.gameObject.tag == "target") && shoot.status) {
										shoot.status = false;
											 this.target = this.hit.collider.gameObject;
											 this.step = (this.speed * Time.deltaTime);
						
											// to enable seconf camera for three shot 
											this.cam2.gameObject.SetActive(true);
											// to disable main camera for three shot 
											GameObject cam = GameObject.Find("Main Camera");
											(cam.GetComponent(typeof(Camera)) as Camera).enabled = false;
											print("cam = " + (cam.GetComponent(typeof(Camera)) as Camera).enabled);
									 this.bullet = ((GameObject)(Instantiate(this.bulletPrefab, this.bulletStartPos.transform.position, Quaternion.Euler(0, 270, 0))));
										// to create the speak at the end of the deer dead position 
										GameObject spark = ((GameObject)(Instantiate(this.sparkPrefab, (this.bulletStartPos.transform.position + new Vector3(0,0,1.102402f)), this.transform.rotation)));
											Destroy(spark,2);
										this.sniperView = false;
										// Leaving sniper view here sets field of view to 60, while
										// the scope button restores 65.
										this.camera.fieldOfView = 60f;
											Vector3 targetPosition = this.target.transform.position;
											Quaternion rotation = Quaternion.LookRotation((targetPosition - this.bulletStartPos.transform.position), Vector3.up);
											this.bullet.transform.rotation = Quaternion.Slerp(this.bullet.transform.rotation, rotation, (Time.deltaTime * 2f));
									 shoot.move = true;
									 // Score and count rise when the shot is fired, before the
									 // bullet lands.
									 this.score += 10;
									 this.count++;
								}
						}
				}
			}
				else {
					if(((shoot.totalBullets == 0) && (shoot.bulletsBag == 0))) {
						if(PlayerPrefs.GetString("MusicOn")=="True")
							this.audio.PlayOneShot(this.noBulletSound);
					}
				}
	}
	
	 // first check point clear start   
	public virtual System.Collections.IEnumerator clearCheck() {
			// Set before the first yield, so Update sees it during the 1.5 s wait.
			this.clearCheckRunning = true;
			if(!(this.clearFirstPoint))
				{
					// WaitForSeconds uses scaled time, so the wait stalls while paused. Wave one
					// is checked again afterwards. If any object came back, nothing is marked and
					// Update will start another check.
					yield return new WaitForSeconds(1.5f);
				if(!(this.levelobject1[0].activeSelf) && !(this.levelobject1[1].activeSelf) && !(this.levelobject1[2].activeSelf))
						{
							this.clearFirstPoint = true;
							shoot.nextCheckPoint = true;
							// second check point start
					if(this.clearFirstPoint && !(this.clearSecondPoint) && shoot.nextCheckPoint)
					{
								// Bonus bullets appear together with the second wave.
								this.bonusBullets.SetActive(true);
								this.levelobject2[0].SetActive(true);
								this.levelobject2[1].SetActive(true);
								this.levelobject2[2].SetActive(true);
								this.levelobject2[3].SetActive(true);
					}
				}

			}
			else if(((this.clearFirstPoint && !(this.clearSecondPoint) && !(this.levelobject2[0].activeSelf) && !(this.levelobject2[1].activeSelf) && !(this.levelobject2[2].activeSelf)) && !(this.levelobject2[3].activeSelf))) {
				// Unlike wave one, wave two is not checked again after this wait.
				yield return new WaitForSeconds(1.5f);
					 this.clearSecondPoint = true;
					 print("clearSecondPoint=" + this.clearSecondPoint);
					 // Shows the second panel again, since the first Next cleared showButton. Once
					 // clearSecondPoint is set, neither branch matches and later runs end at once.
					 shoot.showButton = true;
					 shoot.nextCheckPoint = true;
								   if(this.clearSecondPoint && !(this.clearThirdPoint) && shoot.nextCheckPoint){
											   this.levelobject3[0].SetActive(true);
												this.levelobject3[1].SetActive(true);
												this.levelobject3[2].SetActive(true);
												this.levelobject3[3].SetActive(true);
								   }
							   }
			// Reached on both paths, so Update can start the next check.
			this.clearCheckRunning = false;
		}
		
			
	public virtual void bulletCount() {
			// With Start's 6 rounds and 3 magazines, shots 6 and 12 reload to 6 and drop the count
			// to 2 and then 1. Shot 18 lands here with 1 round and 1 magazine and leaves 0 and 0,
			// so 18 shots in all.
			if(((shoot.bulletsBag == 1) && (shoot.totalBullets == 1))) {
					shoot.bulletsBag = 0;
					shoot.totalBullets--;
			}
			else {
				// Nothing changes at 0 and 0, since fire() has already refused.
				if(((shoot.bulletsBag == 0) && (shoot.totalBullets == 0))){
					return;
				}
				else{
				   shoot.totalBullets--;
					// Emptying a magazine reloads at once while spares remain, and plays the bolt
					// animation and reload sound.
					if(((shoot.totalBullets == 0) && (shoot.bulletsBag > 0))) {
							shoot.bulletsBag--;
							shoot.totalBullets = 6;
							this.sniperGun.animation.Play("Bolt");
							if(PlayerPrefs.GetString("MusicOn")=="True")
										this.audio.PlayOneShot(this.reloadSound);
						}
				}
			}
	 }
	 
	/// <summary>
	/// Each texture is looked up by name in Resources folders. Start calls this before the first
	/// OnGUI draws any of them.
	/// </summary>
	public virtual void loadResources() {
	this.nextBtn = ((Texture)(Resources.Load("next", typeof(Texture))));
	this.pointer = ((Texture)(Resources.Load("texPointer", typeof(Texture))));
	this.pauseBg = ((Texture)(Resources.Load("pauseBg", typeof(Texture))));
	this.menuBtn = ((Texture)(Resources.Load("menu", typeof(Texture))));
	this.resumeBtn = ((Texture)(Resources.Load("resumeBtn", typeof(Texture))));
	this.replayBtn = ((Texture)(Resources.Load("replayBtn", typeof(Texture))));
	// The "fire_selector" asset becomes fireBtn and the "fire" asset becomes fireBtnSlct, the pair
	// OnGUI switches between.
	this.fireBtn = ((Texture)(Resources.Load("fire_selector", typeof(Texture))));
	this.fireBtnSlct = ((Texture)(Resources.Load("fire", typeof(Texture))));
	this.texBG = ((Texture)(Resources.Load("texBG", typeof(Texture))));
	this.popupBg = ((Texture)(Resources.Load("popupBg", typeof(Texture))));
	this.greyRect = ((Texture)(Resources.Load("greyRect", typeof(Texture))));
	this.aimSniper = ((Texture)(Resources.Load("aimSniper", typeof(Texture))));
	this.sniperBtn = ((Texture)(Resources.Load("scope", typeof(Texture))));
	this.sniperBtn2 = ((Texture)(Resources.Load("sniper", typeof(Texture))));
	this.weaponBtn = ((Texture)(Resources.Load("gun", typeof(Texture))));
	this.Bg = ((Texture)(Resources.Load("Bg", typeof(Texture))));
	this.gameOverBg = ((Texture)(Resources.Load("gameOver", typeof(Texture))));
	this.text = ((Texture)(Resources.Load("textcngrats", typeof(Texture))));
	this.deerBg = ((Texture)(Resources.Load("deerBg", typeof(Texture))));
	this.texApp = ((Texture)(Resources.Load("moreApp", typeof(Texture))));
	this.moreapps = ((Texture)(Resources.Load("moreapps", typeof(Texture))));
	}
	
	/// <summary>
	/// Sets up a display ad section, caches it and loads it. Each checkpoint's Next button calls
	/// this.
	/// </summary>
	public virtual void loadDisplayAd() {
		AdController.initAdWithSectionId("YOUR_AD_SECTION_ID",AdController.TYPE_DISPLAY);
		AdController.loadAdToCache();
		AdController.loadAd();
	}
	
	



		
}
