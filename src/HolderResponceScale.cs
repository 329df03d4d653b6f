/*
 * Each Responce shrinks the y scale by 0.01 and copies it to x, calling GameOver once the scale
 * reaches zero or below.
 */
using UnityEngine;

public class HolderResponceScale : MonoBehaviour {

    public void Responce() {
        Vector3 scale = transform.localScale;
        scale.x = scale.y -= 0.01f;
        transform.localScale = scale;
        if(scale.x <= 0)
            Camera.main.GetComponent<Game>().GameOver();
    }

}
