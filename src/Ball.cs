/*
 * Moves a ball at a fixed speed, breaks the pixels it touches and reports to the Game component on
 * the main camera. Start counts the ball in Game and reads its force and unparent settings. Go
 * launches the ball and starts a check that runs once a second. When the ball hits a Pixel, each
 * Pixel within castRange either fades out, while more than 128 pixels remain, or gets a rigidbody
 * and is pushed. Border and corner hits spawn sparks, and a ball that falls below y -5.5 is
 * reported out and destroyed.
 */
using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour {

	//public
	public float speed = 5f;
	public float castRange = 0.33f;
	public Color pike; 
	public GameObject borderEffect;
	public GameObject cornerEffect;

	//logic
	private bool unparent;
	/// <summary>
	/// This is the base impulse read from Game, and each loose pixel gets a random push between
	/// force and twice force.
	/// </summary>
	private float force;
	private Game game;

	void Start () {
		game =  Camera.main.GetComponent<Game>();
		game.balls ++;
		force = game.forceBall;
		unparent = game.unparentBall;
	}

	void Update () {
		if(transform.position.y < -5.5f)
		{
			game.BallOut();
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// Setting the speed on both collision enter and exit keeps it at speed after a bounce changes
	/// the magnitude.
	/// </summary>
	void OnCollisionExit2D(Collision2D collision){
		//adjust the velocity
		rigidbody2D.velocity = rigidbody2D.velocity.normalized * speed;	
	}
	void OnCollisionEnter2D(Collision2D collision){
		//adjust the velocity
		rigidbody2D.velocity = rigidbody2D.velocity.normalized * speed;	

		//anti inferance collision
		if(rigidbody2D.gravityScale == .25f)
		{
			GetComponent<InitColor>().RestoreColor();
			rigidbody2D.gravityScale = 0f;
		} 

		if(collision.gameObject.tag == "Pixel")
		{
			collision.gameObject.GetComponent<InitColor>().OneBlink(Color.white);
			if(GlobalVars.sound)
				audio.PlayOneShot(audio.clip);
			// A zero direction makes the cast a plain overlap test of a circle at the ball's
			// position.
			RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, castRange, Vector2.zero);
			// Makes sure only the first parented pixel in one collision sends Responce to its
			// parent.
			bool holderResponded = false;

			foreach(RaycastHit2D hit in hits)
			{
				GameObject objectHit = hit.collider.gameObject;

				if(objectHit.tag!="Pixel")
					continue;

				// Above 128 remaining pixels, hit pixels fade away; at 128 or below they break
				// loose instead.
				if(game.pixelsLeft > 128)
				{
					objectHit.AddComponent<FadeScale>();
					Destroy(objectHit.collider2D);
					game.PixelOut();
					if(!holderResponded && objectHit.transform.parent != null)
					{
						objectHit.transform.parent.SendMessage("Responce");
						holderResponded = true;
					} 
				}
				else
				{
					// Only a pixel without a body is set up here, and a pixel that is already
					// loose just gets another push.
					if(objectHit.rigidbody2D == null)
					{

						if(!holderResponded && objectHit.transform.parent != null)
						{
							objectHit.transform.parent.SendMessage("Responce");
							holderResponded = true;
						} 

						Rigidbody2D rigBody = objectHit.AddComponent<Rigidbody2D>();
						rigBody.mass = 5;
						rigBody.gravityScale = 0.33f;
						rigBody.angularDrag = 0.5f;
						objectHit.AddComponent<Pixel>();
						if(unparent)
							objectHit.transform.parent = null;
					}
					
					// The push follows the ball's position taken as a vector from the origin, not
					// the ball's motion.
					objectHit.rigidbody2D.AddForceAtPosition(transform.position.normalized * Random.Range(force,force*2f), transform.position, ForceMode2D.Impulse );
				}
			}
		}
		else if(collision.gameObject.tag == "Border")
		{
			GameObject spark = Instantiate(borderEffect, collision.contacts[0].point, Quaternion.identity) as GameObject;
			// Only the BorderUp spark is turned 90 degrees about z.
			if(collision.gameObject.name == "BorderUp")
			{
				spark.transform.Rotate(0, 0, 90);
			}
		}
		else if(collision.gameObject.tag == "Corner")
		{
			Instantiate(cornerEffect, collision.contacts[0].point, Quaternion.identity);
		}
	}

	public void Go(){
		rigidbody2D.mass = 1f;
		// The tilt is an integer from -10 to 9 degrees, because the int Range excludes its max.
		// The impulse then acts along the ball's tilted local up.
		transform.Rotate(0,0,Random.Range(-10,10));
		rigidbody2D.AddRelativeForce(Vector2.up * speed, ForceMode2D.Impulse);
		StartCoroutine(TestH());
	}

	IEnumerator TestH(){
		while(true)
		{
			// Once a second, a velocity within about 16 degrees of straight left or right (dot
			// above 0.96) gives the ball light gravity and tints it pike, so gravity pulls it off
			// a horizontal path. A stalled ball is relaunched straight up at speed.
			yield return new WaitForSeconds(1f);
			//Bug takeAway Gravity
			if(Vector2.Dot(-Vector2.right, rigidbody2D.velocity.normalized)>0.96f)
			{
				//plavat dole
				rigidbody2D.gravityScale = .25f;	
				//color inferior
				GetComponent<InitColor>().FadeWithColor(pike);		
			}
			
			else if(Vector2.Dot(Vector2.right, rigidbody2D.velocity.normalized)>0.96f)
			{
				//plavat dole
				rigidbody2D.gravityScale = .25f;
				//color inferior
				GetComponent<InitColor>().FadeWithColor(pike);		
			}
			
			if( rigidbody2D.velocity == Vector2.zero)// Check if the body's velocity is zero
				rigidbody2D.velocity = Vector2.up * speed;

		}
	}
}
