/*
 * Fires 40 bullets, one every 0.2 seconds, for about 8 seconds, then stops. Each spawns one unit
 * ahead along the object's up axis and copies its rotation.
 */
using UnityEngine;
using System.Collections;

public class MachineGun : MonoBehaviour {

    public GameObject bullet;

	// Use this for initialization
	void Start () {
        StartCoroutine(Shoot());
	}
	
	System.Collections.IEnumerator Shoot() {
        int i = 40;
        while(i-- > 0) {
            Instantiate(bullet, transform.position + transform.up, transform.rotation);
            yield return new WaitForSeconds(0.2f);
        }
    }
}
