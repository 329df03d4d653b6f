/*
 * Controls a falling powerup. Its colour pulses between the start colour and to, and it is
 * destroyed below y -5.5. When it hits the paddle, the effect is chosen from the object's own
 * name, which includes the (Clone) suffix Unity gives to instantiated copies. The powerup prefab
 * field supplies whatever the effect spawns or attaches. After any effect the collider is removed
 * and the object fades.
 */
using UnityEngine;

public class Powerup : MonoBehaviour 
{
	public GameObject powerup;

	public Color to;
	float t;

	SpriteRenderer s;
	Color c;

	bool fadein = true;

	// Use this for initialization
	void Start ()
	{
		s = GetComponent<SpriteRenderer>();
		c = s.color;

	}
	
	// Update is called once per frame
	void Update ()
	{
		// t moves 0.025 per frame, so one full pulse takes about 80 frames whatever the frame
		// rate.
		if (fadein){
			t+=0.025f;
			if (t>=1)
				fadein = false;
		}else{
			t-=0.025f;
			if (t<=0)
				fadein = true;
		}

		Color n = Color.Lerp(c, to, t);
		s.color = n;

		if (transform.position.y < -5.5f)
			Destroy(gameObject);
	}

	void OnCollisionEnter2D (Collision2D c)
	{
		if (c.gameObject.name == "Paddle")
		{
			if (GlobalVars.sound)
				audio.Play();
			switch (name)
			{
			case "PowerupBall(Clone)":
			{
				c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
				GameObject p = Instantiate(powerup, transform.position, Quaternion.identity) as GameObject;
				p.GetComponent<Ball>().Go();
				break;
			}
			case "PowerupScore(Clone)":
			{
				c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
				Game g = Camera.main.GetComponent<Game>();
				// The score effect spawns its prefab at the prefab's own position, not at the
				// pickup.
				Instantiate(powerup);
				g.AddScore(256);
				break;
			}
			case "PowerupShotgun(Clone)":
			{
				c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
				for (int i = 0; i < 10; ++i)
				{
					GameObject p = Instantiate(powerup, transform.position, Quaternion.identity) as GameObject;
					// Ten copies fan out from -50 to 40 degrees in steps of 10.
					p.transform.Rotate(0,0,i*10-50);
				}
				break;
			}
			case "PowerupMachinegun(Clone)":
			{
				c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
				MachineGun g = c.gameObject.AddComponent<MachineGun>();
				g.bullet = powerup;
				break;
			}
			case "PowerupPaddle(Clone)":
			{
				c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
				// Only one pair of clones exists at a time. Another paddle pickup while they exist
				// gives the Quad effect instead.
				if (GameObject.Find("PaddleClone(Clone)") == null){
					GameObject go = Instantiate(powerup, c.gameObject.transform.position, Quaternion.identity) as GameObject;
					go.GetComponent<PaddleClone>().paddle = c.gameObject.transform;
					// The clones follow the paddle 1.5 units to each side.
					go.GetComponent<PaddleClone>().range = 1.5f;
					go = Instantiate(powerup, c.gameObject.transform.position, Quaternion.identity) as GameObject;
					go.GetComponent<PaddleClone>().paddle = c.gameObject.transform;
					go.GetComponent<PaddleClone>().range = -1.5f;
				}
				else
				{
					name = "PowerupQuad(Clone)";
					goto case "PowerupQuad(Clone)";
				}
				break;
			}
			case "PowerupQuad(Clone)":
			{
				c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.positiveColor);
				Ball[] bs = FindObjectsOfType<Ball>();
				foreach (Ball b in bs){
					Vector3 ls = b.gameObject.transform.localScale;
					ls.x*=1.25f;
					ls.y*=1.25f;
					b.gameObject.transform.localScale = ls;
					// Every ball grows by 25 percent in x and y, doubles its castRange and turns
					// yellow.
					b.castRange *= 2;
					b.gameObject.GetComponent<InitColor>().SetColors(Color.yellow);
				}
				break;
			}
			case "PowerupSlow(Clone)":
			{
				// Another slow pickup while PowerupSlow is still on the paddle turns into the Fast
				// effect instead.
				if (c.gameObject.GetComponent<PowerupSlow>() == null){
					c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.negativeColor);
					c.gameObject.AddComponent<PowerupSlow>();
				}else{
					name = "PowerupFast(Clone)";
					goto case "PowerupFast(Clone)";
				}
				break;
			}
			case "PowerupFast(Clone)":
			{
				c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.negativeColor);
				Ball[] bs = FindObjectsOfType<Ball>();
				foreach (Ball b in bs){
					// The Fast effect adds 1 to the speed of every ball.
					++b.speed;
				}
				break;
			}
			case "PowerupTiny(Clone)":
			{
				// Another tiny pickup while PowerupTiny is still active also turns into the Fast
				// effect.
				if (c.gameObject.GetComponent<PowerupTiny>() == null){
					c.gameObject.GetComponent<InitColor>().OneBlink(Pixel.negativeColor);
					c.gameObject.AddComponent<PowerupTiny>();
				}else{
					name = "PowerupFast(Clone)";
					goto case "PowerupFast(Clone)";
				}
				break;
			}
			}

			Destroy(GetComponent<BoxCollider2D>());
			gameObject.AddComponent<FadeScale>();
		}
	}
}
