/*
 * After Responce, bobs the object along its local y axis, stopping when the frame counter r
 * returns to 0. With the defaults that is 2 frames up, 4 down and 2 up, peaking 0.1 above and
 * below the start and ending where it began.
 */
using UnityEngine;

public class HolderResponseMoveV : MonoBehaviour {

    bool resp = false, last = false;
    int r = 0;
    public float limit = 0.1f;
    public float speed = 0.05f;
    bool up = true;

    void Update() {
        if(resp) {
            if(up) {
                transform.Translate(0,speed,0);
                if(r++ > limit) up = !up;
            } else {
                transform.Translate(0, -speed, 0);
                if(r-- < -limit) {up = !up; last = true;}
            }
            if(last) {
                if(r == 0)
                    resp = false;
            }
        }
    }
    
    public void Responce() {
        resp = up = true;
        last = false;
    }
}
