/*
 * After Responce, wobbles the object: forward, back past the start, then forward until the frame
 * counter r is 0 again. r counts frames, not degrees. With limit 1 that is 3 frames forward, 6
 * back and 3 forward, ending at the start angle.
 */
using UnityEngine;

public class HolderResponce : MonoBehaviour {

    bool resp = false, last = false;
    int r = 0;
    public float limit = 1.0f;
    public float speed = 0.5f;
    bool right = true;

    void Update() {
        if(resp) {
            if(right) {
                transform.Rotate(0,0,speed);
                if(r++ > limit) right = !right;
            } else {
                transform.Rotate(0,0,-speed);
                if(r-- < -limit) {right = !right; last = true;}
            }
            if(last) {
                if(r == 0)
                    resp = false;
            }
        }
    }
    
    public void Responce() {
        resp = right = true;
        last = false;
    }
}
