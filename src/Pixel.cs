/*
 * Handles one level pixel. It loses its collider below y -4.5, and below -5.5 it is destroyed and
 * reported to Game through PixelOut. When it hits the paddle, the paddle blinks, Game adds score
 * and counts the pixel out, and the pixel fades.
 */
using UnityEngine;

public class Pixel : MonoBehaviour 
{
	public static Color32 positiveColor = new Color32(180,238,181,255);
	public static Color32 negativeColor = new Color32(240,141,141,255);

	BoxCollider2D b;

	void Start ()
	{
		b = gameObject.GetComponent<BoxCollider2D>();
	}

	void Update ()
	{
		if (b!=null)
		{
			if (transform.position.y < -4.5)
			{
				Destroy(b);
			}
		}
		if (transform.position.y < -5.5f)
		{
			Destroy(gameObject);
			Camera.main.GetComponent<Game>().PixelOut();
		}
	}

	void OnCollisionEnter2D( Collision2D c )
	{
		if (c.gameObject.name == "Paddle")
		{
			if (GlobalVars.sound)
				audio.Play();

			c.gameObject.GetComponent<InitColor>().OneBlink(positiveColor);
			Game g = Camera.main.GetComponent<Game>();
			g.AddScore();
			g.PixelOut();
			if (b != null)
				Destroy(b);
			gameObject.AddComponent<FadeScale>();
		}
	}
}
