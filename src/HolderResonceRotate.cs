/*
 * After Responce, turns by speed degrees per frame until the running total passes limit. With the
 * defaults 0.5 and 1.0 it turns on three frames, 1.5 degrees in all.
 */
using UnityEngine;

public class HolderResonceRotate : MonoBehaviour {

    bool resp = false;
    float r;
    public float limit = 1.0f;
    public float speed = 0.5f;

    void Update() {
        if(resp) {
            r += speed;
            if(r > limit)
                resp = false;
            transform.Rotate(0,0,speed);
        }
    }

    public void Responce() {
        resp = true;
        r = 0;
    }
}
