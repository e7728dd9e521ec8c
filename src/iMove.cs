using UnityEngine;


/// <summary>
/// Walks an enemy toward target at speed once StartMove is sent.
/// </summary>
public class iMove : MonoBehaviour
{
	public Vector3 target;
	public float speed;
	bool isMoving;

	void StartMove()
	{
		isMoving=true;
	}

	void Update()
	{
		if(isMoving)
		{
			transform.position=Vector3.MoveTowards(transform.position,target,speed*Time.deltaTime);
		}
	}
}
