using UnityEngine;


/// <summary>
/// An enemy's body. A hit kills it: its collider is disabled and "CurrentScore" goes up by 1;
/// ResetHits lets it be hit again. The static flags are GameGUI's to set.
/// </summary>
public class Hit_Body : MonoBehaviour
{
	public static bool isGameOver;
	public static bool isHealthCountDownFunctionGunMan;
	public static bool isHealthCountDownFunctionRifleMan;
	public static bool isHealthBarRefill;

	void Hit()
	{
		collider.enabled=false;
		PlayerPrefs.SetInt("CurrentScore",PlayerPrefs.GetInt("CurrentScore")+1);
		PlayerPrefs.Save();
	}

	void ResetHits()
	{
		collider.enabled=true;
	}
}
