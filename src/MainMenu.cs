/*
 * Draws a mobile main menu with Unity's immediate-mode GUI, switching between a title screen, a
 * weapon-selection screen and a quit dialog through the showMain, showWeapons and isQuit flags.
 * Start shows ads, restores the mute setting and writes back the stored PlayerPrefs keys, while
 * Update turns the muted flag into listener volume every frame. Buttons save choices in
 * PlayerPrefs: the "Sound" string, "CurrentWeapon", "Weapon2Status" and "TotalCash", which pays
 * for the second weapon. Picking a weapon starts a five-second loading indicator and loads scene
 * index 1.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class MainMenu : MonoBehaviour {
public Texture2D texMainBG;
public GUIStyle texPlay;
public GUIStyle texMoreApps;
public Texture2D musicOn;
public Texture2D musicOff;
[System.NonSerialized]
public static bool isMenuAds= true;
public Texture2D quitDB;
public GUIStyle texYes;
public GUIStyle texNo;
public bool isQuit = false;
public Texture2D transparentBG;
public Texture2D texMapBG;
public GUIStyle mapRuralView;
public Texture2D mapUrbanView;
public Texture2D mapUrbanViewLock;
public Texture2D mapUrbanViewUnlock;

public Texture2D texWeaponBG;
public Texture2D weaponM24;
public Texture2D weaponM24Semi;
public Texture2D weaponM24SemiLock;
public Texture2D weaponM24SemiUnlock;

public GUIStyle backBtn;

/// <summary>
/// Screen flags read by OnGUI; button handlers clear one and set another to change the visible
/// screen.
/// </summary>
public bool showMain = true;
public bool showLevels = false;
public bool showWeapons = false;
/// <summary>
/// Read by Update to set the listener volume and by OnGUI to choose which music button to draw.
/// </summary>
public bool muted = false;
public string sound;
public int mapNum = 0;

public Texture2D texCash;
 
public GUISkin guiSkin;

public AudioClip playClickSound;

public virtual void Start(){



AdsManager.ShowAdmobInterstitial();
AdsManager.ShowBanner();

SoundCheck();




// PlayerPrefs.GetInt returns 0 for a missing key, so each write-back stores 0 on a first run and
// keeps the saved value otherwise.
PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash"));
PlayerPrefs.Save();

	PlayerPrefs.SetInt("Map2Status",PlayerPrefs.GetInt("Map2Status"));
	PlayerPrefs.Save();
	
	PlayerPrefs.SetInt("Weapon2Status",PlayerPrefs.GetInt("Weapon2Status"));
	PlayerPrefs.Save();



PlayerPrefs.SetInt("CurrentWeapon",PlayerPrefs.GetInt("CurrentWeapon"));
	PlayerPrefs.Save();


	//Check Sound

	

	if (PlayerPrefs.GetString("Sound").Equals("muted")) {

		muted = true;
		
	} else {

		// Any stored Sound value other than "muted", including none, leaves the menu unmuted.
		muted = false;
	}

}

public virtual void Update(){

	 



	if (!muted) {

		// Runs every frame, so handlers only flip muted and the volume follows on the next Update.
		AudioListener.volume = 0.8f;
		
	} else {

		AudioListener.volume = 0f;		
		
	}

}

public virtual void OnGUI(){

// OnGUI may run several times per frame, and GUI.Button returns true only in the pass that handles
// the click.
GUI.skin = guiSkin;

if (showMain) {

GUI.DrawTexture(new Rect(Screen.width* 0,Screen.height* 0,Screen.width* 1,Screen.height* 1),texMainBG);
	
	// While the quit dialog is open the main buttons are not drawn, so only the dialog takes
	// input.
	if (!isQuit) {


	if (GUI.Button(new Rect(Screen.width* 0.35f,Screen.height* 0.45f,Screen.width* 0.262f,Screen.height* 0.16f),string.Empty,texPlay)) {

	AudioSource.PlayClipAtPoint(playClickSound, transform.position);

	showMain = false;
	showWeapons = true;

	}//Play Game

	if (GUI.Button(new Rect(Screen.width* 0.35f,Screen.height *0.71f,Screen.width* 0.262f,Screen.height* 0.16f),string.Empty,texMoreApps)) {
	

    print("more apps working");

		AudioSource.PlayClipAtPoint(playClickSound, transform.position);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");

	}

	if (!muted) {
	

		// Both music buttons use customStyles[0], so guiSkin needs at least one custom style.
		if (GUI.Button(new Rect(Screen.width* 0.35f,Screen.height* 0.59f,Screen.width* 0.3f,Screen.height* 0.16f),musicOn,this.guiSkin.customStyles[0])) {
		
			audio.volume = 0.0f;
			muted = true;
			// Pausing the listener silences all audio, beyond the volume change on this object's
			// AudioSource.
			AudioListener.pause = true;

			//Improve Background Music
			PlayerPrefs.SetString("Sound","muted");
			PlayerPrefs.Save();

		}
		

	} else if(muted) {

		if (GUI.Button(new Rect(Screen.width* 0.35f,Screen.height* 0.59f,Screen.width* 0.3f,Screen.height* 0.16f),musicOff,this.guiSkin.customStyles[0])) {
		

		audio.volume = 0.8f;

		AudioListener.pause = false;
		muted = false;

		//Improve Background Music
		PlayerPrefs.SetString("Sound","enabled");
		PlayerPrefs.Save();

		}

	}	

	//Handling Escape key in MainMenu
			if (Input.GetKey(KeyCode.Escape)) {
						// Escape opens the dialog and also mutes, saving "muted"; the No button
						// restores "enabled".
						isQuit = true;//show dialog box
						//Improve Background Music
						
						audio.volume = 0.0f;
						muted = true;
						PlayerPrefs.SetString("Sound","muted");
						PlayerPrefs.Save();

	 	}
	


	}



}//showMain



if (showWeapons) {

	GUI.DrawTexture(new Rect(Screen.width* 0,Screen.height* 0,Screen.width* 1,Screen.height* 1),texWeaponBG);

	// Width and height both use Screen.width, which keeps the button square on any aspect ratio.
	if (GUI.Button(new Rect(Screen.width* 0.02f, Screen.height* 0.83f, Screen.width* 0.09f,Screen.width* 0.09f),string.Empty,backBtn)) {
	

		showWeapons = false;
		showLevels = false;
		showMain = true;

	}//BackBtn


	//M24
	if (GUI.Button(new Rect(Screen.width* 0.07f,Screen.height* 0.35f,Screen.width* 0.50f,Screen.width* 0.50f),weaponM24,this.guiSkin.customStyles[0])){
	



		//Sound On Click

AudioSource.PlayClipAtPoint(playClickSound, transform.position);
		//Set Current Weapon
		PlayerPrefs.SetInt("CurrentWeapon",1);
		// The weapon choice is saved before scene index 1 is requested.
		PlayerPrefs.Save();

		StartCoroutine(showLoadingLevels());

		Application.LoadLevel(1);
	}

	//M24 Semi

	if (PlayerPrefs.GetInt("TotalCash")>=1500) {

	// Unlocking costs 1500 cash: with 2000 the click stores Weapon2Status 1 and leaves 500. With
	// under 1500 the locked button below is drawn instead, and clicking it does nothing.
	if (PlayerPrefs.GetInt("Weapon2Status")==0) {
	
		if (GUI.Button(new Rect(Screen.width* 0.55f,Screen.height* 0.30f,Screen.width* 0.35f,Screen.height* 0.70f),weaponM24SemiUnlock,this.guiSkin.customStyles[0])){
			
			PlayerPrefs.SetInt("Weapon2Status",1);
			PlayerPrefs.Save();

			PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")-1500);
			PlayerPrefs.Save();
			
		}
	
	}

	} else if(PlayerPrefs.GetInt("Weapon2Status")==0 ){
		if (GUI.Button(new Rect(Screen.width* 0.52f,Screen.height* 0.35f,Screen.width* 0.50f,Screen.width* 0.50f),weaponM24SemiLock,this.guiSkin.customStyles[0])){
			
		}	
	}

	// This check reads the status after any purchase above, so a weapon bought in this pass is
	// drawn as selectable at once.
	if (PlayerPrefs.GetInt("Weapon2Status")==1) {

		if (GUI.Button(new Rect(Screen.width* 0.55f,Screen.height* 0.30f,Screen.width* 0.35f,Screen.height* 0.70f),weaponM24Semi,this.guiSkin.customStyles[0])){
			




			//Sound On Click

AudioSource.PlayClipAtPoint(playClickSound, transform.position);
			//Set Current Weapon
			PlayerPrefs.SetInt("CurrentWeapon",2);
			PlayerPrefs.Save();

			StartCoroutine(showLoadingLevels());
			Application.LoadLevel(1);
		}

	}

	

}//showWeapons



	// Drawn after the other screens so the dimming texture and dialog lie on top of them.
	if (isQuit) {//Dialogbox




		GUI.DrawTexture(new Rect(Screen.width* 0,Screen.height* 0,Screen.width* 1,Screen.height* 1),transparentBG);
		
		GUI.DrawTexture(new Rect(Screen.width* 0.2f,Screen.height* 0.25f,Screen.width* 0.6f,Screen.height* 0.5f),quitDB);


		//NO
		if (GUI.Button(new Rect(Screen.width* 0.54f,Screen.height* 0.47f,Screen.width* 0.12f,Screen.height* 0.11f),string.Empty,texNo)) {
		
		
			isQuit = false;

			//Improve Background Music
			
			audio.volume = 0.8f;
			muted= false;
			PlayerPrefs.SetString("Sound","enabled");
			PlayerPrefs.Save();

		}


		//YES
		if (GUI.Button(new Rect(Screen.width* 0.36f,Screen.height* 0.47f,Screen.width* 0.12f,Screen.height* 0.11f),string.Empty,texYes)) {
		

			// Yes closes the application, while No only hides the dialog and unmutes.
			Application.Quit();		
			
		}

	}


}//OnGUI

	//------------SoundCheck-------------------------

	public virtual void SoundCheck(){

		// Leaves muted unchanged when Sound is neither "enabled" nor "muted", such as on a first
		// run.
		if (PlayerPrefs.GetString("Sound")=="enabled") {
			
			muted=false;


		} else if(PlayerPrefs.GetString("Sound")=="muted") {
			
			muted=true;
		}

	}//SoundCheck

	//--------------------------------------------------------



	//----Show ActivityIndicator On Play ---------------

	
	
	public virtual IEnumerator showLoadingLevels(){
		// Shows the large Android spinner for a fixed five seconds, then hides it, whatever the
		// loading time.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		
		yield return new WaitForSeconds(5);
		
		Handheld.StopActivityIndicator();
		
		
	}//showLoadingLevels	
	//--------------------------------------------------------





} //#MainMenu
