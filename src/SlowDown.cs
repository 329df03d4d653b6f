/*
 * Moves the object down along its own y axis at speed units per second.
 */
using UnityEngine;

public class SlowDown : MonoBehaviour 
{
	public float speed = 0.01f;

	void Update ()
	{
		transform.Translate(0, -Time.deltaTime*speed, 0);
	}
}
