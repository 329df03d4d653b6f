/*
 * Slides the object in from 8 units right of its start, 0.2 per frame, then snaps x to the start
 * and removes this component.
 */
using UnityEngine;

public class FromRight : MonoBehaviour {

    float sx;

    void Start() {
        sx = transform.position.x;
        transform.Translate(8,0,0);
    }

	// Update is called once per frame
	void Update () {
	    // The snap covers the last partial step and any float drift.
	    if(transform.position.x > sx+0.2f)
            transform.Translate(-0.2f,0,0);
        else {
            Vector3 pos = transform.position;
            pos.x = sx;
            transform.position = pos;
            Destroy(this);
        }
	}
}
