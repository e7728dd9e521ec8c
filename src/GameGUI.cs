/*
 * Runs one level's HUD and flow, with the score and wave number kept in PlayerPrefs under
 * CurrentScore and WavePoints. Awake resets both before play. Update handles Escape pausing,
 * starts each new wave as the score passes its threshold, and keeps TotalCash at the best score.
 * OnGUI draws the cash and timer panels, zoom and fire buttons, and the pause and completion
 * dialogs, then recomputes the countdown that Update checks on the next frame. Static flags here
 * and on Hit_Body carry the pause and game-over state to other scripts.
 */
using UnityEngine;


public class GameGUI : MonoBehaviour
{
	
	public Texture2D timeBG;
	public Texture2D cashBG;
	public Texture2D texCash;
	public GUIStyle texScope;
	/// <summary>
	/// Static so other scripts can read it; Start resets it because static values outlive a scene
	/// reload.
	/// </summary>
	public static bool isPause=false;
	public Texture2D Pauselogo;
	public Texture2D transparentBG;
	public Texture2D pauseDB;
	public Texture2D GameCompletedDB;

	public GUIStyle texResume;
	public GUIStyle texRestart;
	public GUIStyle texMainMenu;
	

	public GUIStyle texFire;
	bool istexFire;
	public static bool isGameCompleted;

	public GameObject wavePoint1;
	public GameObject wavePoint2;
	public GameObject wavePoint3;

	public GameObject[] enemyArrayWave4;
	public GameObject[] enemyArrayWave5;
	public GameObject[] enemyArrayWave6;

	Rect rectFire;
	public GUISkin guiSkin;
	GunHanddle gunHanddle;
	int loop;
	float countDownSeconds=80;
	int displayMinutes;
	float displaySeconds;
	float guiTime;
	float startTime;
	float restSeconds;
	/// <summary>
	/// Starts at 1 rather than 0, so Update's time-up check cannot fire before OnGUI has computed
	/// the first countdown.
	/// </summary>
	float roundedRestSeconds=1;
	float roundedRestSecond;
	float waveStartTime;
	float pauseStartTime;
	float pausedSeconds=0;

	public Texture2D texTransparent;
	public Texture2D texGameCompleted;
	public static bool temptimer;
	public bool showGameover;
	void Awake()
	{
		// A square whose side is 0.216 of the screen height, 0.237 heights from the right edge and
		// 0.1 heights from the top; at 1080 px tall that is about 233 px square at x = width −
		// 256, y = 108.
		rectFire = new Rect(Screen.width - (Screen.height*0.237f), (Screen.height-(Screen.height*0.9f)), Screen.height*0.216f, Screen.height*0.216f);
		gunHanddle=GetComponent<GunHanddle>();
		PlayerPrefs.SetInt("WavePoints",1);							//Store enemy wave first level in play mode
		PlayerPrefs.Save();
		// Score and wave are reset before any Update runs, so the wave checks start from wave 1
		// with a score of 0.
		PlayerPrefs.SetInt("CurrentScore",0);
		PlayerPrefs.Save();
		startTime=Time.time;

		// If Sound holds neither "enabled" nor "muted", AudioListener.pause keeps whatever value
		// it already had.
		if(PlayerPrefs.GetString("Sound")=="enabled")
		{
			AudioListener.pause=false;
		}
		if(PlayerPrefs.GetString("Sound")=="muted")
		{
			AudioListener.pause=true;
		}
		
	}

	void Start()
	{
		loop=0;
		isPause=false;
		isGameCompleted=false;
		temptimer=false;
		Time.timeScale=1;
		countDownSeconds=80;
		print(" admob working");
	}

	void Update()
	{
		// Cleared every frame, so it stays true only while the time-up block below keeps setting
		// it.
		Hit_Body.isGameOver=false;
		if(Input.GetKeyUp(KeyCode.Escape) && !isGameCompleted)
		{
			// Escape toggles the pause, and is ignored once the game is completed.
			isPause=!isPause;
			if(isPause==true)
			{


			
			AdsManager.ShowAdmobInterstitial();
			pauseStartTime=Time.time;
				Time.timeScale=0;
				// Switching these Hit_Body flags off suspends the GunMan and RifleMan health
				// countdowns while paused.
				Hit_Body.isHealthCountDownFunctionGunMan=false;
				Hit_Body.isHealthCountDownFunctionRifleMan=false;
			}
			if(isPause==false)
			{
			    isPause=false;
				Time.timeScale=1;
				// pausedSeconds sums the Time.time that elapsed between pausing and resuming; the
				// countdown adds it back.
				pausedSeconds=Time.time-pauseStartTime+pausedSeconds;
				Hit_Body.isHealthCountDownFunctionGunMan=true;
				Hit_Body.isHealthCountDownFunctionRifleMan=true;
			}
		}
		// roundedRestSeconds is set in OnGUI; CeilToInt gives 0 while restSeconds is in (-1, 0],
		// e.g. -0.4, so this block repeats on each of those frames and requests both interstitials
		// each time.
		if(roundedRestSeconds==0)
		{
			Hit_Body.isGameOver=true;
			Hit_Body.isHealthCountDownFunctionGunMan=false;
			Hit_Body.isHealthCountDownFunctionRifleMan=false;
			temptimer=true;


			AdsManager.ShowAdmobInterstitial();
			AdsManager.ShowHeyzapInterstitial();
		}
		
		// Each wave block runs once, because it checks one WavePoints value and then increments
		// it. It restarts the clock from waveStartTime and clears the pause total.
		if(PlayerPrefs.GetInt("CurrentScore")>5 && PlayerPrefs.GetInt("WavePoints")==1)
		{
			waveStartTime=Time.time;
			pausedSeconds=0;
			// Wave 2 gets 70 seconds, counted from the moment the score first exceeds 5.
			countDownSeconds=70;
			wavePoint2.SetActive(true);

			PlayerPrefs.SetInt("WavePoints",(PlayerPrefs.GetInt("WavePoints"))+1);
			PlayerPrefs.Save();

		}
		if(PlayerPrefs.GetInt("CurrentScore")>20 && PlayerPrefs.GetInt("WavePoints")==2)
		{
			waveStartTime=Time.time;
			pausedSeconds=0;
			countDownSeconds=60;
			wavePoint3.SetActive(true);

			PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints")+1);
			PlayerPrefs.Save();

			
		}
		// Wave 4 sets no new countDownSeconds, so it keeps the 60 seconds from wave 3.
		if(PlayerPrefs.GetInt("CurrentScore")>40 && PlayerPrefs.GetInt("WavePoints")==3)
		{
			waveStartTime=Time.time;
			pausedSeconds=0;
			loop=0;
			// Revives each wave-4 enemy by message: its hits are reset, its movement restarts and
			// its collider is switched on. If an element lacks a Hit_Body or iMove component,
			// GetComponent returns null and the call throws.
			while(loop<enemyArrayWave4.Length)
			{
				enemyArrayWave4[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
				enemyArrayWave4[loop].GetComponent("iMove").SendMessage("StartMove");
				enemyArrayWave4[loop].collider.enabled=true;
				loop++;
			}
			PlayerPrefs.SetInt("WavePoints",(PlayerPrefs.GetInt("WavePoints"))+1);
			PlayerPrefs.Save();



		}
		// TotalCash keeps the highest CurrentScore reached.
		if(PlayerPrefs.GetInt("CurrentScore")>PlayerPrefs.GetInt("TotalCash"))
		{
			PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("CurrentScore"));
		}
	}

	void  OnGUI()
	{
		// This icon only pauses; resuming goes through the dialog's resume button or Escape.
		if(GUI.Button(new Rect(Screen.width*0.92f, (Screen.height*0.04f),Screen.width*0.06f,Screen.width*0.06f),Pauselogo,guiSkin.customStyles[0]))
		{
			isPause=true;
			pauseStartTime=Time.time;
			Hit_Body.isHealthCountDownFunctionGunMan=false;
			Hit_Body.isHealthCountDownFunctionRifleMan=false;
			Time.timeScale=0;
		}


		GUI.skin=guiSkin;
   		GUI.DrawTexture(new Rect(Screen.width*0.02f,Screen.height*0.02f,Screen.width*0.18f,Screen.height*0.12f),cashBG);
		GUI.Label(new Rect(Screen.width*0.041f,Screen.height*0.05f,Screen.height*0.05f,Screen.height*0.05f), "    "+PlayerPrefs.GetInt("CurrentScore"), guiSkin.customStyles[2]);
		GUI.DrawTexture(new Rect(Screen.width*0.02f,Screen.height*0.12f,Screen.width*0.18f,Screen.height*0.12f),timeBG);
		// Shows the minutes and seconds computed at the end of the previous OnGUI call.
		GUI.Label(new Rect(Screen.width*0.093f,Screen.height*0.15f,Screen.height*0.05f,Screen.height*0.05f), string.Format("{0:00}:{1:00}",(displayMinutes),(displaySeconds)),guiSkin.customStyles[2]);
		if(!isPause && !isGameCompleted)
		{
			// RepeatButton returns true on every GUI event while it is held, so Zoom and Shoot
			// repeat for as long as the button is pressed.
			if(GUI.RepeatButton(new Rect(Screen.width-(Screen.width*0.118f), (Screen.height*0.58f),Screen.width*0.10f,Screen.width*0.10f),string.Empty, texScope))
			{
				isPause=false;
				gunHanddle.Zoom();
			}
			
			if(GUI.RepeatButton(new Rect(Screen.width-(Screen.width*0.20f),(Screen.height*0.76f),Screen.width*0.12f,Screen.width*0.12f), string.Empty,texFire))
			{
				isPause=false;
				gunHanddle.Shoot();
			}
		}
		// Once time has run out, temptimer keeps zoom and fire usable even though isGameCompleted
		// hides the buttons above.
		if(temptimer)
		{
			if(GUI.RepeatButton(new Rect(Screen.width-(Screen.width*0.118f), (Screen.height*0.58f),Screen.width*0.10f,Screen.width*0.10f),string.Empty, texScope))
			{
				isPause=false;
				gunHanddle.Zoom();
			}
			
			if(GUI.RepeatButton(new Rect(Screen.width-(Screen.width*0.20f),(Screen.height*0.76f),Screen.width*0.12f,Screen.width*0.12f), string.Empty,texFire))
			{
				isPause=false;
				gunHanddle.Shoot();
			}
		}

		if(isPause)
		{
			GUI.DrawTexture(new Rect(Screen.width*0f, Screen.height*0f,Screen.width*1f,Screen.height*1f),transparentBG);
			GUI.DrawTexture(new Rect(Screen.width*0.2f, Screen.height*0.25f,Screen.width*0.6f,Screen.height*0.5f),pauseDB);
			// Resuming follows the same steps as the Escape path in Update, including adding the
			// paused time to pausedSeconds.
			if(GUI.Button(new Rect(Screen.width*0.26f, Screen.height*0.47f,Screen.width*0.12f,Screen.height*0.11f),string.Empty,texResume))
			{
				isPause=false;
				Time.timeScale=1;
				pausedSeconds=Time.time-pauseStartTime+pausedSeconds;
				Hit_Body.isHealthCountDownFunctionGunMan=true;
				Hit_Body.isHealthCountDownFunctionRifleMan=true;
			}
			if(GUI.Button(new Rect(Screen.width*0.44f, Screen.height*0.47f,Screen.width*0.12f,Screen.height*0.11f),string.Empty,texRestart))
			{
				isPause=false;
				// Reloading the scene runs Awake and Start again, which reset the score, the wave
				// and the static flags.
				Application.LoadLevel(Application.loadedLevel);
				Hit_Body.isHealthBarRefill=true;
			}
			if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.47f,Screen.width*0.12f,Screen.height*0.11f),string.Empty,texMainMenu))
			{
				isPause=false;
				Application.LoadLevel(0);
				Hit_Body.isHealthBarRefill=true;
			}
			
		}
		// Needs CurrentScore to be exactly 45 while WavePoints is 4; 44 or 46 does not open it.
		// The block runs on every GUI event, so the interstitial is requested repeatedly while it
		// is shown.
		if( PlayerPrefs.GetInt("CurrentScore") == 45 && PlayerPrefs.GetInt("WavePoints")==4)
		{
			showGameover=true;
			isGameCompleted=true;

			Time.timeScale=0;
			
			if(isGameCompleted)
			{
				AdsManager.ShowHeyzapInterstitial();
				GUI.DrawTexture(new Rect((Screen.width * 0f), (Screen.height * 0), (Screen.width), (Screen.height)), texTransparent);
				GUI.DrawTexture(new Rect((Screen.width * 0.2f), (Screen.height * 0.25f),(Screen.width * 0.6f),( Screen.height * 0.5f)), texGameCompleted);
				GUI.Label(new Rect( (Screen.width * 0.46f), (Screen.height * 0.42f), Screen.width * 0.30f, Screen.height*0.12f),"Your Score: "+PlayerPrefs.GetInt("CurrentScore"));
				if(GUI.Button(new Rect((Screen.width*0.36f), (Screen.height * 0.47f), (Screen.width*0.12f), (Screen.height*0.11f)),string.Empty,texRestart))
				{
					isGameCompleted=false;
					Application.LoadLevel(Application.loadedLevel);
					Hit_Body.isHealthBarRefill=true;
				}
				if(GUI.Button(new Rect((Screen.width*0.54f), (Screen.height * 0.47f), (Screen.width*0.12f), (Screen.height*0.11f)),string.Empty,texMainMenu))
				{
					isGameCompleted=false;
					Application.LoadLevel(0);
					Hit_Body.isHealthBarRefill=true;
				}
			}
		}
		
		// Wave 1 is timed from startTime in Awake; later waves are timed from waveStartTime, set
		// when the wave began.
		if(PlayerPrefs.GetInt("CurrentScore")<6 && PlayerPrefs.GetInt("WavePoints")==1)
		{
			guiTime = Time.time - startTime;
			
		}
		else if(PlayerPrefs.GetInt("CurrentScore")>5 && PlayerPrefs.GetInt("WavePoints")>1)
		{
			guiTime = Time.time - waveStartTime;
		}


		// Example: with 80 seconds, guiTime 25.3 and 4 seconds paused, restSeconds is 58.7, which
		// rounds up to 59 and shows as 00:59.
		restSeconds = (countDownSeconds - guiTime) +pausedSeconds;
		roundedRestSeconds = Mathf.CeilToInt( restSeconds );
		if(roundedRestSeconds>0 && !isPause)
		{
			// For instance, 75 gives 75 % 60 = 15 seconds and (int)(75 / 60) = 1 minute, shown as
			// 01:15.
			displaySeconds = roundedRestSeconds % 60;
			displayMinutes = (int)(roundedRestSeconds / 60);
		}
		else if(roundedRestSeconds==0 && !isPause)
		{
			// Marking the game completed here blocks Escape and hides the first pair of zoom and
			// fire buttons.
			isGameCompleted=true;
			displaySeconds=0;
			displayMinutes=0;
		}
	}

}
