using UnityEngine;

public class SoundScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// "muted" sets volume to 0; any other value, including unset, sets 1.
		if(PlayerPrefs.GetString("Sound").Equals("muted"))
		{
			AudioListener.volume=0;
		}
		else{
			AudioListener.volume=1;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
