/*
 * Pulses a GUI text and its shadow between their starting colours and the targets to and toS. t
 * moves by 0.025 per frame, so each fade-in or fade-out takes about 40 frames.
 */
using UnityEngine;

public class Blinker : MonoBehaviour {

    float t = 0;
    public GUIText shadow;
    public Color to;
    public Color toS;
    Color c, s;

    bool fadein = true;

	// Use this for initialization
	void Start () {
        c = guiText.color;
        s = shadow.color;
	}
	
	// Update is called once per frame
	void Update () {
        if(guiText == null) return;

        if(fadein) {
            t+= 0.025f;
            // t can overshoot 1 or 0 slightly before the direction flips; Color.Lerp clamps it.
            if(t >= 1) fadein = false;
        } else {
            t-= 0.025f;
            if(t <= 0) fadein = true;
        }

        Color col = Color.Lerp(c, to, t);
        Color col2 = Color.Lerp(s, toS, t);

        guiText.color = col;
        shadow.color = col2;
	}
}
