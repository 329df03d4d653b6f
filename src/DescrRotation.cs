/*
 * Loops forever: every `every` seconds turns the object 90° clockwise about z, and after each
 * `down` turns moves it 0.2 down its own local y axis.
 */
using UnityEngine;
using System.Collections;

public class DescrRotation : MonoBehaviour {

    public int down; // rotate x times
    public int every = 1; // every n sec

	// Use this for initialization
	void Start () {
        StartCoroutine(Rot(every));
	}


    System.Collections.IEnumerator Rot(int every) {
        int i = 0;
        for(;;) {
            yield return new WaitForSeconds(every);
            transform.Rotate(0, 0, -90);
            // With down at 0 or below, ++i never equals it, so the object never shifts.
            if(++i == down) {
                i = 0;
                transform.Translate(0,-0.2f,0);
            }
        }
    }
}
