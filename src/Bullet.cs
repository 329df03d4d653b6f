/*
 * Pushes itself forward with an impulse on start. On hitting a "Pixel"-tagged object it blinks the
 * pixel white, fades it, strips its collider and reports a pixel out to Game. A bullet that hits
 * nothing starts fading after three seconds.
 */
using UnityEngine;
using System.Collections;

public class Bullet : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if(GlobalVars.sound) audio.Play();
        rigidbody2D.AddRelativeForce(Vector2.up*12, ForceMode2D.Impulse);
        StartCoroutine(Over());
	}
	

    void OnCollisionEnter2D(Collision2D collision) {
        GameObject obj = collision.gameObject;
        if(obj.tag == "Pixel") {
            obj.GetComponent<InitColor>().OneBlink(Color.white); // Blink effect
            // Adding FadeScale only when absent keeps a pixel from getting two fade components.
            if(obj.GetComponent<FadeScale>() == null)
                obj.AddComponent<FadeScale>();
            if(obj.collider2D) Destroy(obj.collider2D);
            Camera.main.GetComponent<Game>().PixelOut();
            Destroy(gameObject);
        }
    }
    
    System.Collections.IEnumerator Over() {
        yield return new WaitForSeconds(3);
        gameObject.AddComponent<FadeScale>();
    }
}
