/*
 * Moves the paddle sideways at its starting height toward the mouse when editor is set, otherwise
 * toward the first touch, and turns on Bend while input is held. The first input of the level
 * calls Go on every Ball. Every frame the paddle eases toward the target over dumpVelocity, which
 * PowerupSlow raises for a while.
 */
using UnityEngine;

public class Paddle : MonoBehaviour 
{
	Vector3 to;

	Bend bend;

	bool editor;

	float initY;

	bool startGame;

	public float dumpVelocity = 0.05f;
	// Use this for initialization
	void Start () 
	{
		to = transform.position;
		initY = transform.position.y;
		bend = GetComponent<Bend>();
		// editor is set false here, so the touch branch is the one that runs.
		editor = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 velocity = Vector3.zero;
		transform.position = Vector3.SmoothDamp (transform.position, to, ref velocity, dumpVelocity);

		if (editor)
		{
			if (Input.GetMouseButton(0)){
				if (!startGame)
				{
					startGame = true;
					Ball[] bs = FindObjectsOfType<Ball>();
					foreach (Ball b in bs)
						b.Go();
				}
				bend.bend = true;
				Vector3 newTo = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				newTo.z = 0;
				newTo.y = initY;
				to  = newTo;
				transform.rotation = Quaternion.FromToRotation(transform.position, to);
			}
			else
			{
				bend.bend = false;
			}
		}
		else
		{
			if (Input.touchCount > 0){
				Touch t = Input.GetTouch(0);
				if (!startGame)
				{
					startGame = true;
					Ball[] bs = FindObjectsOfType<Ball>();
					foreach (Ball b in bs)
						b.Go();
				}
				bend.bend = true;
				Vector3 newTo = Camera.main.ScreenToWorldPoint(t.position);
				newTo.z = 0;
				newTo.y = initY;
				to  = newTo;
				transform.rotation = Quaternion.FromToRotation(transform.position, to);
			}
			else
			{
				bend.bend = false;
			}
		}
	}
}
