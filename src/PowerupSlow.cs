using UnityEngine;
using System.Collections;

/// <summary>
/// Sets the paddle's dumpVelocity to newVelocity for 20 seconds, then restores the saved value and
/// removes itself.
/// </summary>
public class PowerupSlow : MonoBehaviour 
{
	float oldVelocity;
	public float newVelocity = 0.15f;
	// Use this for initialization
	void Start () 
	{
		oldVelocity = GetComponent<Paddle>().dumpVelocity;
		GetComponent<Paddle>().dumpVelocity = newVelocity;
		StartCoroutine(End());
	}

	IEnumerator End()
	{
		yield return new WaitForSeconds(20f);
		GetComponent<Paddle>().dumpVelocity = oldVelocity;
		Destroy(this);
	}
}
