using UnityEngine;
using System.Collections;

/// <summary>
/// Shrinks the object's x scale to oldScale/div at 0.01 per frame and holds it for 30 seconds. It
/// then grows back at the same rate and removes itself.
/// </summary>
public class PowerupTiny : MonoBehaviour 
{
	float oldScale;
	float newScale;
	public float div = 2;
	
	void Start () 
	{
		oldScale = transform.localScale.x;
		newScale  = oldScale / div;
		StartCoroutine(Tiny(true));
	}
	
	IEnumerator Tiny(bool b)
	{
		if (b){
			while (transform.localScale.x > newScale)
			{
				Vector3 ls = transform.localScale;
				if (b)
					ls.x -= 0.01f;
				else
					ls.x += 0.01f;
				
				transform.localScale = ls;
				yield return null;
			}
			
			StartCoroutine(End());
		}
		else
		{
			while (transform.localScale.x < oldScale)
			{
				
				Vector3 ls = transform.localScale;
				if (b)
					ls.x -= 0.01f;
				else
					ls.x += 0.01f;
				transform.localScale = ls;
				yield return null;
			}
			// The last step can overshoot by up to 0.01, so the saved x scale is restored exactly.
			Vector3 s = transform.localScale;
			s.x = oldScale;
			transform.localScale = s;
			Destroy(this);
		}
	}
	
	IEnumerator End()
	{
		yield return new WaitForSeconds(30f);
		StartCoroutine(Tiny(false));
	}
}
