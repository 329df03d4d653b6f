/*
 * Shows a level tile's own texture or the locked one on its first two materials. It waits for the
 * end of the first frame, after Start methods such as GlobalVars have run. A level is open when
 * its number is at most one above the highest passed level; e.g. with level 4 passed, levels up to
 * 5 are open.
 */
using UnityEngine;
using System.Collections;

public class LevelLogo : MonoBehaviour {

    public Texture2D selfTex;
    public Texture2D lockedTex;

    bool locked = true;

	// Use this for initialization
	void Start () {
        StartCoroutine(LateInit());
	}
    
    System.Collections.IEnumerator LateInit () {
        yield return new WaitForEndOfFrame();
        if(GlobalVars.passed+1 >= GetComponent<Button>().variable)
            locked = false;

        if(locked) {
            renderer.materials[0].mainTexture = lockedTex;
            renderer.materials[1].mainTexture = lockedTex;
        } else {
            renderer.materials[0].mainTexture = selfTex;
            renderer.materials[1].mainTexture = selfTex;
        }
    }
}
