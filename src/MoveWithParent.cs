/*
 * Each frame copies the paddle's x and z and keeps y at zero.
 */
using UnityEngine;

public class MoveWithParent : MonoBehaviour 
{
	public Transform paddle;

	void Update ()
	{
		Vector3 v = paddle.position;
		v.y = 0;
		transform.position = v;
	}
}
