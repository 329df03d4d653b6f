using UnityEngine;

/// <summary>
/// Rocks the object about z at speed degrees per second. It reverses once the summed angle passes
/// max or -max, so it swings around its starting angle.
/// </summary>
public class SimpleRotate : MonoBehaviour 
{
	public float speed = 1;
	public float max = 1;

	float current;

	bool right;

	// Update is called once per frame
	void Update ()
	{
		if (right){
			transform.Rotate(0,0,Time.deltaTime*speed);
			current += Time.deltaTime*speed;
			if (current>max)
				right = !right;
		}else{
			transform.Rotate(0,0,-Time.deltaTime*speed);
			current -= Time.deltaTime*speed;
			if (current<-max)
				right = !right;
		}
	}
}
