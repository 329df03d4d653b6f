/*
 * Rocks the object about x. The per-frame rotation sweeps between -0.2 and 0.2 degrees, changing
 * by 0.075 per second, so the tilt swings slowly back and forth.
 */
using UnityEngine;

public class LogoFlow : MonoBehaviour {

    bool up = true;
    float speed = -0.2f;

	// Update is called once per frame
	void Update () {
        if(up) {
            speed += (Time.deltaTime * 0.075f);
            if(speed > 0.2f) up = !up;
        } else {
            speed -= (Time.deltaTime * 0.075f);
            if(speed < -0.2f) up = !up;
        }
        transform.Rotate(speed, 0, 0);
	}
}
