/*
 * Runs the main, pause, options and credits panels and the in-game HUD with immediate-mode GUI,
 * and also drives a custom cursor and the minimap camera viewport. Buttons and the Escape key only
 * set mode flags. Each Update, MovementFunction turns the first true flag into target offsets and
 * eases every panel's current offset toward its target. OnGUI then draws each group at its current
 * offset, so a hidden panel is simply slid away. Pausing and resuming reach other scripts, and
 * this one, through Pause and Resume messages broadcast to every active GameObject.
 */
using UnityEngine;
using System.Collections;

public class myGUI : MonoBehaviour 
{
	public Light targetLight;
	/// <summary>
	/// These are scale factors against the 1920x1080 base, and Update overwrites them, so inspector
	/// values don't last. At 1280x720 both are about 0.667, which shrinks a 512-unit panel to about
	/// 341 pixels.
	/// </summary>
	public float CUR_WIDTH, CUR_HEIGHT;
	float BASE_WIDTH = 1920f, BASE_HEIGHT = 1080f;

	/// <summary>
	/// moveY and moveToY are the current and target vertical offsets of the main panel. Hidden
	/// states park panels at 750, a pixel offset that CUR_HEIGHT does not scale.
	/// </summary>
	float moveX = 0.0f, moveY = 0.0f, moveToX = 0.0f, moveToY = 0.0f, baseX = 0.0f, baseY = 0.0f;
	float moveToPlayerHudX = 0.0f, moveToPlayerHudY = 0.0f, basePlayerHudX = 0,basePlayerHudY = 0.0f, movePlayerHudX = 0.0f, movePlayerHudY = 0.0f;
	/// <summary>
	/// This is added to the minimap camera's normalized viewport y. At -5 the viewport sits far
	/// below the screen, and during play 0.0099 puts it near 0.06.
	/// </summary>
	float minimapCamMoveY = -5f, minimapCamMoveToY = -5f;

	/// <summary>
	/// Mode flags. MovementFunction acts on the first true one in the order play, main, options,
	/// paused, credits, so a flag left set lower in that order has no effect while a higher one is
	/// set.
	/// </summary>
	bool playSwitch = false;

	float optionsMoveToX = 0.0f, optionsMoveToY = 0.0f , optionsMoveX = 0.0f, optionsMoveY = 0.0f;

	bool optionSwitch = false;

	bool pausedSwitch = false;

	bool creditSwitch = false;

	bool mainSwitch = true;
	float mainTime = 0.090f;
	/// <summary>
	/// This and the other speed fields are passed by ref to SmoothDamp, which stores its current
	/// velocity in them, so 25 is only a starting velocity. The time fields are smooth times in
	/// seconds.
	/// </summary>
	float speed = 25.0f;
	/// <summary>
	/// The cursor size is in pixels and is not scaled by CUR_WIDTH or CUR_HEIGHT.
	/// </summary>
	int cursorW = 96, cursorH = 96;

	float playerHudSpeed = 25.0f;
	float playTime = 0.318f;

	float optionsSpeed = 25.0f;
	float optionTime = 0.090f;

	float pauseScreenMoveToY = 750.0f, pauseScreenMoveY = 750.0f;
	float pauseSpeed = 25.0f;
	float pauseTime = 0.090f;


	float creditsMoveY = 750f;
	float creditsMoveToY = 750f;
	float creditsSpeed = 25f;
	float creditTime = 0.090f;

	public float moveMapY = 750f;
	public float moveMapToY = 750f;
	float minimapSpeed = 25f;
	float minimapCamSpeed = 5f;

	/// <summary>
	/// inGame is set true by Play, and nothing in this class sets it back. After that, Escape opens
	/// the pause panel instead of the main menu, and options Back returns to pause.
	/// </summary>
	bool inGame = false;

	CharBehavior behavior;



	public AudioClip hudOpen;
	public AudioClip hudClose;

	/// <summary>
	/// Values 0 to 3 pick a portrait in OnGUI; any other value draws no portrait.
	/// </summary>
	public int currentType = 0;

	bool isPaused = false;
	/// <summary>
	/// The ring rotation is in degrees and grows by 2 per second while not paused.
	/// </summary>
	public float angle = 0;

	/// <summary>
	/// OnGUI and Start index these arrays directly: aTexture needs indices 0 to 8, while aPortrait
	/// and groupBG each need 0 to 3.
	/// </summary>
	public Texture[] aTexture;
	public Texture[] aPortrait;
	public Texture[] groupBG;
	
	Texture currentWeaponText;

	public GUISkin customSkin;

	public GameObject minimapCamera;
	public GameObject pausedBlur;

	public Texture2D swordCursor;
	public Texture2D swordCursorDown;
	Texture2D currentCursor;
	Vector2 mousePos;

	GameObject player;



	// Use this for initialization
	void Awake () 
	{
		Screen.showCursor = false;
		// OnGUI reads the Player component from this object on every pass, so it must exist when
		// the scene starts.
		player = GameObject.FindGameObjectWithTag ("Player");

	}


	void Start()
	{
		//Resets GUI when game is exectued.
		moveY = 750.0f;
		optionsMoveY = 750.0f;
		// The HUD starts 800 pixels above its place. Play targets 5, and the other states target
		// -300.
		movePlayerHudY = -800.0f;
		moveToPlayerHudY = -800;

		//Sets up cursor
		Screen.showCursor = false;

		//Sets up UI Type
		currentType = 0;

		//Sets up default Accesories
		currentCursor = swordCursor;
		// This is the default weapon icon; OnGUI replaces it from the player's switchWeapon on
		// each pass.
		currentWeaponText = aTexture[3];
	}


	void OnGUI ()
	{
		GUI.skin = customSkin;

		//Main Group.
		GUI.BeginGroup ( new Rect (Screen.width / 1.76f + moveX, Screen.height / 2.8f + moveY, CUR_WIDTH * 512, CUR_HEIGHT * 512));

		//Background
		GUI.DrawTexture (new Rect (0, -12, CUR_WIDTH * 512, CUR_HEIGHT * 512), groupBG [0]);

		//Main Buttons

		if (GUI.Button(new Rect(CUR_WIDTH * 512 / 2 - CUR_WIDTH * 250 / 2, CUR_HEIGHT * 512 * 15 / 100, CUR_WIDTH * 250, CUR_HEIGHT * 60), "Play"))
		{
			// Play hides every menu through the flags, marks the game as started and broadcasts
			// Resume, so Bullet, BulletEnemy and this script move again.
			audio.PlayOneShot(hudClose, 1f);
			playSwitch = true; optionSwitch = false; mainSwitch = false;
			inGame = true;
			creditSwitch = false;
			GameObject[] allObjects = GameObject.FindObjectsOfType<GameObject>();
			foreach(GameObject go in allObjects)
			{
				go.SendMessage("Resume", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		// Buttons are 250 base units wide and centered in the 512-unit panel. At 1920 wide, x =
		// 256 - 125 = 131, and the rows sit at 15, 35, 55 and 75 percent of panel height.
		if (GUI.Button(new Rect(CUR_WIDTH * 512 / 2 - CUR_WIDTH * 250 / 2, CUR_HEIGHT * 512 * 35 / 100, CUR_WIDTH * 250, CUR_HEIGHT * 60), "Options"))
		{
			playSwitch = false; optionSwitch = true; mainSwitch = false;
			creditSwitch = false;
			audio.PlayOneShot(hudOpen, 1f);
		}
		if (GUI.Button(new Rect(CUR_WIDTH * 512 / 2 - CUR_WIDTH * 250 / 2, CUR_HEIGHT * 512 * 55 / 100, CUR_WIDTH * 250, CUR_HEIGHT * 60), "Credits"))
		{
			playSwitch = false; optionSwitch = false; mainSwitch = false;
			creditSwitch = true;
			audio.PlayOneShot(hudOpen, 1f);
		}
		
		if (GUI.Button(new Rect(CUR_WIDTH * 512 / 2 - CUR_WIDTH * 250 / 2, CUR_HEIGHT * 512 * 75 / 100, CUR_WIDTH * 250, CUR_HEIGHT * 60), "Exit"))
		{
			audio.PlayOneShot(hudOpen, 1f);
			Application.Quit();
		}


		//Main Group End.
		GUI.EndGroup ();

		//Pause Group
		GUI.BeginGroup ( new Rect (Screen.width / 1.76f, Screen.height / 2.8f + pauseScreenMoveY, CUR_WIDTH * 512, CUR_HEIGHT * 512));

		//Background
		GUI.DrawTexture (new Rect (0, -12, CUR_WIDTH * 512, CUR_HEIGHT * 512), groupBG [2]);

		//Pause Buttons
		if (GUI.Button(new Rect(CUR_WIDTH * 512 / 2 - CUR_WIDTH * 250 / 2, CUR_HEIGHT * 512 * 15 / 100, CUR_WIDTH * 250, CUR_HEIGHT * 60), "Resume"))
		{
			audio.PlayOneShot(hudClose);
			// Clearing pausedSwitch matters only together with playSwitch, which outranks it in
			// MovementFunction.
			playSwitch = true; optionSwitch = false; mainSwitch = false; pausedSwitch = false;
			creditSwitch = false;
			GameObject[] allObjects = GameObject.FindObjectsOfType<GameObject>();
			foreach(GameObject go in allObjects)
			{
				go.SendMessage("Resume", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		if (GUI.Button(new Rect(CUR_WIDTH * 512 / 2 - CUR_WIDTH * 250 / 2, CUR_HEIGHT * 512 * 35 / 100, CUR_WIDTH * 250, CUR_HEIGHT * 60), "Options"))
		{
			playSwitch = false; optionSwitch = true; mainSwitch = false;
			creditSwitch = false;
			audio.PlayOneShot(hudOpen, 1f);
		}
		
		if (GUI.Button(new Rect(CUR_WIDTH * 512 / 2 - CUR_WIDTH * 250 / 2, CUR_HEIGHT * 512 * 55 / 100, CUR_WIDTH * 250, CUR_HEIGHT * 60), "Exit"))
		{
			audio.PlayOneShot(hudOpen, 1f);
			Application.Quit();
		}
		
		//Pause Group End.
		GUI.EndGroup ();

		// The whole HUD slides vertically with movePlayerHudY.
		GUI.BeginGroup (new Rect (0, 0 + movePlayerHudY, Screen.width, Screen.height));
		//HP and Stam Text.
		GUI.DrawTexture (new Rect ((int)(Screen.width*11f/100f), (int)(Screen.height*5f/100f), (int)(CUR_WIDTH * 450)* CharBehavior.hp / 100, (int)(CUR_HEIGHT * 40)), aTexture [7]);
		// The stamina fill works the same way on a 300-unit base.
		GUI.DrawTexture (new Rect ((Screen.width*12f/100f), (Screen.height*8f/100f), (int)(CUR_WIDTH * 300) * CharBehavior.stamina / 100, (int)(CUR_HEIGHT * 35)), aTexture [8]);
		//HP and Stam Bar.
		GUI.DrawTexture (new Rect ((int)(Screen.width*11f/100f), (int)(Screen.height*5f/100f), (int)(CUR_WIDTH * 450), (int)(CUR_HEIGHT * 40)), aTexture [0]);
		GUI.DrawTexture (new Rect ((Screen.width*12f/100f), (Screen.height*8f/100f), (int)(CUR_WIDTH * 300), (int)(CUR_HEIGHT * 35)), aTexture [1]);

		
		//HUD Being Controlled by Player
		switch (currentType) 
		{
			case 0:
				GUI.DrawTexture (new Rect (Screen.width / 40f, Screen.height / 45f, CUR_WIDTH * 200, CUR_HEIGHT * 200), aPortrait [0]);
				break;
			case 1:
				GUI.DrawTexture (new Rect (Screen.width / 40f, Screen.height / 45f, CUR_WIDTH * 200, CUR_HEIGHT * 200), aPortrait [1]);
				break;
			case 2:
				GUI.DrawTexture (new Rect (Screen.width / 40f, Screen.height / 45f, CUR_WIDTH * 200, CUR_HEIGHT * 200), aPortrait [2]);
				break;
			case 3:
				GUI.DrawTexture (new Rect (Screen.width / 40f, Screen.height / 45f, CUR_WIDTH * 200, CUR_HEIGHT * 200), aPortrait [3]);
				break;
		}
		
		
		//Element and Accesory
		GUI.DrawTexture (new Rect (Screen.width * 50f/100f - CUR_WIDTH * 150 / 2, Screen.height * 2f/100f, CUR_WIDTH * 150, CUR_HEIGHT * 150), aTexture [2]);

		//Rotator
		Matrix4x4 matrixBackup=GUI.matrix;
		// Rotates the GUI matrix around the ring's centre (horizontal middle, 2 percent down plus
		// half the ring height) so that only the next texture spins. Restoring the backup keeps
		// later draws unrotated.
		GUIUtility.RotateAroundPivot (angle, new Vector2 (Screen.width * 50f/100f, Screen.height * 2f/100f + CUR_HEIGHT* 150/2));
		GUI.DrawTexture (new Rect (Screen.width * 50f/100f - CUR_WIDTH * 150 / 2, Screen.height * 2f/100f, CUR_WIDTH * 150, CUR_HEIGHT * 150), aTexture [6]);
		GUI.matrix=matrixBackup;


		//Weapon
		GUI.DrawTexture (new Rect (Screen.width * 82f/100f, Screen.height * 2f/100f, CUR_WIDTH * 300, CUR_HEIGHT * 300), currentWeaponText);
		// The icon is chosen after it is drawn, so a weapon change appears on the next OnGUI pass.
		if (player.GetComponent<Player> ().switchWeapon) 
		{
			currentWeaponText = aTexture[3];
		}
		if (!player.GetComponent<Player> ().switchWeapon)
		{
			currentWeaponText = aTexture[5];
		}


		GUI.EndGroup();

		//Minimap
		GUI.Box(new Rect(Screen.width * 3.5f / 100, Screen.height * 60f / 100 + moveMapY * CUR_HEIGHT * 0.9f, CUR_WIDTH * 350, CUR_HEIGHT * 350), aTexture[4]);

		//Options Group
		GUI.BeginGroup ( new Rect (Screen.width / 1.76f + optionsMoveX, Screen.height / 2.8f + optionsMoveY, CUR_WIDTH * 512, CUR_HEIGHT * 512));
		
		//Background
		GUI.DrawTexture (new Rect (0, 0, CUR_WIDTH * 512, CUR_HEIGHT * 512), groupBG [1]);

		if (GUI.Button(new Rect(CUR_WIDTH * 512 / 2 - CUR_WIDTH * 250 / 2, CUR_HEIGHT * 512 * 75f / 100, CUR_WIDTH * 250, CUR_HEIGHT * 60), "Back"))
		{
			// Back leads to the main menu before the game has started, and to the pause panel
			// after it.
			if(!inGame)
			{
				optionSwitch = false; mainSwitch = true; playSwitch = false;
				creditSwitch = false;
				audio.PlayOneShot(hudOpen);
			}
			else if(inGame)
			{
				optionSwitch = false; mainSwitch = false; playSwitch = false; pausedSwitch = true;
				creditSwitch = false;
				audio.PlayOneShot(hudOpen);
			}

		}
		
		//Options Group End.
		GUI.EndGroup ();

		//Credits Group
		GUI.BeginGroup ( new Rect (Screen.width / 1.76f , Screen.height / 2.8f + creditsMoveY, CUR_WIDTH * 512, CUR_HEIGHT * 512));
		
		//Background
		GUI.DrawTexture (new Rect (0, 0, CUR_WIDTH * 512, CUR_HEIGHT * 512), groupBG[3]);

		//Back Button
		if (GUI.Button(new Rect(CUR_WIDTH * 512 / 2 - CUR_WIDTH * 250 / 2, CUR_HEIGHT * 512 * 75f / 100, CUR_WIDTH * 250, CUR_HEIGHT * 60), "Back"))
		{
			// Credits Back always returns to the main menu.
			optionSwitch = false; mainSwitch = true; playSwitch = false;
			creditSwitch = false;
			audio.PlayOneShot(hudOpen);
		}
		
		//Credits Group End.
		GUI.EndGroup ();

		//Custom Cursor
		GUI.DrawTexture(new Rect(mousePos.x - cursorW / 2, mousePos.y - cursorH / 2, cursorW, cursorH), currentCursor);

	}
	IEnumerator WaitASec(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
	}

	void Update ()
	{
		// The system cursor is hidden every frame because OnGUI draws its own cursor last, on top
		// of everything.
		Screen.showCursor = false;
		
		//Apply values to CUR_WIDTH, CUR_HEIGHT.
		CUR_WIDTH = Screen.width / BASE_WIDTH;
		CUR_HEIGHT = Screen.height / BASE_HEIGHT;

		// Runs before this frame's OnGUI calls, so the draws use the freshly eased offsets and the
		// new mouse position.
		MovementFunction ();

		if (!isPaused)
		{
			angle = angle + Time.deltaTime * 2;
		}

		// The light keeps turning 2 degrees per second about its x axis even while paused.
		targetLight.transform.Rotate (Vector3.right * Time.deltaTime * 2);


		//Main Screen minimap Camera changer;
		minimapCamera.GetComponent<Camera>().rect = new Rect(.04f, 0.06f + minimapCamMoveY * CUR_HEIGHT, .175f, .3f);
		// Eases the viewport offset toward its target, with minimapCamSpeed holding the velocity
		// between frames.
		minimapCamMoveY = Mathf.SmoothDamp (minimapCamMoveY, minimapCamMoveToY, ref minimapCamSpeed, .218f);


		//Custom Cursor Changer
		if (Input.GetMouseButtonDown (0))
		{
			// The cursor texture swaps on left-button press and back on release.
			currentCursor = swordCursorDown;
		}
		
		if (Input.GetMouseButtonUp (0))
		{
			currentCursor = swordCursor;
		}
	}


	void MovementFunction()
	{
		// Input.mousePosition counts y from the bottom, while GUI counts from the top. At 1080
		// high, a mouse y of 100 becomes 980.
		mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);


		//Main Screen
		moveY = Mathf.SmoothDamp (moveY, moveToY, ref speed, mainTime);

		//Options Group
		optionsMoveY = Mathf.SmoothDamp (optionsMoveY, optionsMoveToY, ref optionsSpeed, optionTime);

		//Player Hud
		movePlayerHudY = Mathf.SmoothDamp (movePlayerHudY, moveToPlayerHudY, ref playerHudSpeed, playTime);

		//Pause Screen
		pauseScreenMoveY = Mathf.SmoothDamp (pauseScreenMoveY, pauseScreenMoveToY, ref pauseSpeed, pauseTime);

		//Credits Group
		creditsMoveY = Mathf.SmoothDamp (creditsMoveY, creditsMoveToY, ref creditsSpeed, creditTime);

		//Minimap
		moveMapY = Mathf.SmoothDamp (moveMapY, moveMapToY, ref minimapSpeed, playTime);

		// Escape before the game starts returns to the main menu and broadcasts Resume. Once the
		// game is in progress, it opens the pause panel and broadcasts Pause.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!inGame)
			{
				playSwitch = false;
				optionSwitch = false;
				mainSwitch = true;
				pausedSwitch = false;
				creditSwitch = false;
				GameObject[] allObjects = GameObject.FindObjectsOfType<GameObject>();
				foreach(GameObject go in allObjects)
				{
					go.SendMessage("Resume", SendMessageOptions.DontRequireReceiver);
				}
			}
			// The first block does not change inGame, so only one of these two blocks runs per key
			// press.
			if (inGame)
			{
				audio.PlayOneShot(hudOpen);
				playSwitch = false;
				optionSwitch = false;
				mainSwitch = false;
				pausedSwitch = true;
				creditSwitch = false;
				GameObject[] allObjects = GameObject.FindObjectsOfType<GameObject>();
				foreach(GameObject go in allObjects)
				{
					go.SendMessage("Pause", SendMessageOptions.DontRequireReceiver);
				}
			}

		}

		// In play, every menu target goes to 750, the HUD comes down to 5, the minimap box comes
		// up to 30 and the blur is hidden.
		if (playSwitch == true)
		{
			moveToY = 750;
			moveToPlayerHudY = 5f;
			optionsMoveToY = 750;
			pauseScreenMoveToY = 750;
			moveMapToY = 30;
			creditsMoveToY = 750f;
			minimapCamMoveToY = .0099f;
			pausedBlur.renderer.enabled = false;

		}

		else if(mainSwitch == true)
		{

			//Main Screen
			if (moveY <= -89.0f) 
			{
				// Entry bounce. While moveY is 500 or more, the target is -90, so the panel
				// overshoots. Once it passes -89, the target becomes -80 and it settles back.
				// Starting from 750, it is aimed at -90 until it crosses -89.
				moveToY = -80.0f;
			}
			
			else if (moveY >= 500.0f) 
			{
				moveToY = -90.0f;
			}
		
			optionsMoveToY = 750;
			moveToPlayerHudY = -300;
			pauseScreenMoveToY = 750;

			moveMapToY = 750;
			creditsMoveToY = 750f;
			minimapCamMoveToY = -5f;
			pausedBlur.renderer.enabled = false;
		}

		else if(optionSwitch == true)
		{
			moveToY = 750;


			//Options Screen
			if (optionsMoveY <= -89.0f) 
			{
				// The options panel uses the same bounce thresholds as the main panel.
				optionsMoveToY = -80.0f;
			}
			
			else if (optionsMoveY >= 500.0f) 
			{
				optionsMoveToY = -90.0f;
			}

			moveToPlayerHudY = -300;
			pauseScreenMoveToY = 750;

			moveMapToY = 750;
			creditsMoveToY = 750f;

			minimapCamMoveToY = -5f;
			if(inGame){
				// The blur shows behind options only after the game has started, so in-game
				// options look paused.
				pausedBlur.renderer.enabled = true;
			}
			if(!inGame){
				pausedBlur.renderer.enabled = false;
			}
		}

		else if (pausedSwitch == true)
		{
			moveToY = 750;
			optionsMoveToY = 750;
			moveToPlayerHudY = -300;

			//Pause Screen
			if (pauseScreenMoveY <= -89.0f) 
			{
				// The pause panel uses the same bounce thresholds.
				pauseScreenMoveToY = -80.0f;
			}
			
			else if (pauseScreenMoveY >= 500.0f) 
			{
				pauseScreenMoveToY = -90.0f;
			}
			moveMapToY = 750;
			creditsMoveY = 750f;
			minimapCamMoveToY = -5f;
			if(inGame){
				pausedBlur.renderer.enabled = true;
			}
			if(!inGame){
				pausedBlur.renderer.enabled = false;
			}
		}
		else if (creditSwitch == true)
		{
			moveToY = 750;
			//Credits Screen
			if (creditsMoveY <= -89.0f) 
			{
				// The credits panel uses the same bounce thresholds.
				creditsMoveToY = -80.0f;
			}
			
			else if (creditsMoveY >= 500.0f) 
			{
				creditsMoveToY = -90.0f;
			}
			moveToPlayerHudY = -300;
			pauseScreenMoveToY = 750;
			moveMapToY = 750;
			minimapCamMoveToY = -5f;
		}
	}
	
	/// <summary>
	/// This script also receives its own Pause broadcast, which stops the ring from rotating.
	/// </summary>
	public void Pause()
	{
		isPaused = true;
	}

	public void Resume()
	{
		isPaused = false;
	}

}
