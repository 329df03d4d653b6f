/*
 * Bobs the object up and down. A target y bounces between -range and range in world space at speed
 * per second, and the object eases toward it over velo.
 */
using UnityEngine;

public class MoveVert : MonoBehaviour 
{
	Vector3 v;
	bool right;
	public float speed = 1;
	
	public float range = 1;
	public float velo = 0.5f;

	void Start ()
	{
		v = transform.position;
	}
	
	void Update ()
	{
		if (right)
		{
			v.y += speed*Time.deltaTime;

			if (v.y >= range)
				right = !right;
		}else{
			v.y -= speed*Time.deltaTime;

			if (v.y <= -range)
				right = !right;
		}
		
		Vector3 velocity = Vector3.zero;
		transform.position = Vector3.SmoothDamp (transform.position, v, ref velocity, velo);
	}
}
