using UnityEngine;


/// <summary>
/// The player's rifle, the one saved in "CurrentWeapon" (2 the M24 Semi, else the M24). A shot hits
/// the first enemy straight ahead of the main camera; the scope toggles its field of view.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	float nextShotTime;
	float nextZoomTime;

	public void Shoot()
	{
		if(Time.time<nextShotTime)
		{
			return;
		}
		nextShotTime=Time.time+(PlayerPrefs.GetInt("CurrentWeapon")==2 ? 0.5f : 1.5f);
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit))
		{
			hit.collider.SendMessage("Hit");
		}
	}

	public void Zoom()
	{
		if(Time.time<nextZoomTime)
		{
			return;
		}
		nextZoomTime=Time.time+0.5f;
		Camera.main.fieldOfView=Camera.main.fieldOfView==60 ? 20 : 60;
	}
}
