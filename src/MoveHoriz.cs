/*
 * Swings the object sideways. A target x bounces between -range and range in world space, not
 * around the start, moving at speed per second. The object eases toward the target over velo and
 * tilts slightly with its direction when rotate is set.
 */
using UnityEngine;

public class MoveHoriz : MonoBehaviour 
{
	Vector3 v;
	bool right;
	public float speed = 0.5f;
	
	public float range = 1f;
	public float velo = 0.2f;

	public bool rotate = true;

	void Start ()
	{
		v = transform.position;
	}
	
	void Update ()
	{
		if (right)
		{
			v.x += speed*Time.deltaTime;
			if (rotate)
				transform.Rotate(0,0,-Time.deltaTime);
			
			if (v.x >= range)
				right = !right;
		}else{
			v.x -= speed*Time.deltaTime;
			if (rotate)
				transform.Rotate(0,0,Time.deltaTime);
			
			if (v.x <= -range)
				right = !right;
		}

		Vector3 velocity = Vector3.zero;
		transform.position = Vector3.SmoothDamp (transform.position, v, ref velocity, velo);
	}
}
