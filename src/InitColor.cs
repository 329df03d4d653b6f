/*
 * Gives the mesh one vertex colour and runs colour effects on it. Start fills a per-vertex array
 * with color; SetColors changes that base colour. OneBlink flashes to a colour and eases back to
 * the base over about 50 frames. FadeWithColor eases to a colour over about 100 frames and stays
 * there, and RestoreColor stops it and repaints the base. Coroutines start by name so they can be
 * stopped by name.
 */
using UnityEngine;
using System.Collections;

public class InitColor : MonoBehaviour {

    public Color32 color;
    Color32[] vertColors;
    Mesh mesh;

    /// <summary>
    /// True while Blink or Fade runs; each clears it when it finishes.
    /// </summary>
    [HideInInspector]
    public bool blinking = false;

	// Use this for initialization
	void Start () {
        mesh = GetComponent<MeshFilter>().mesh;
        Vector3[] verticles = mesh.vertices;
        
        vertColors = new Color32[verticles.Length];
        for(int i = 0; i < verticles.Length; i++) {
            vertColors[i] = color;
        }
        
        mesh.colors32 = vertColors;
	}

    /// <summary>
    /// Needs Start to have run first, since mesh and vertColors are set there.
    /// </summary>
    public void SetColors(Color32 color) {
        this.color = color;
        for(int i = 0; i < vertColors.Length; i++) {
            vertColors[i] = color;
        }
        
        mesh.colors32 = vertColors;
    }

    public void OneBlink(Color32 c) {
        // A blink overrides whatever effect is running by stopping both coroutine kinds first.
        if(blinking) StopCoroutine("Blink");
        if(blinking) StopCoroutine("Fade");
        blinking = true;
        StartCoroutine("Blink", c);
    }

    public void FadeWithColor(Color32 c) {
        // A fade requested while any effect runs is dropped, not queued.
        if(blinking) return;
        blinking = true;
        StartCoroutine("Fade", c);
    }

    public void RestoreColor() {
        // Stops only Fade; a running Blink goes on and still ends on the base colour.
        if(blinking) StopCoroutine("Fade");
        blinking = false;
        for(int i = 0; i < vertColors.Length; i++) {
            vertColors[i] = color;
        }
        mesh.colors32 = vertColors;
    }

    System.Collections.IEnumerator Fade(Color32 c) {
        float t = 0;
        // Color32.Lerp clamps t, and the loop after it sets the exact target even if float steps
        // leave t short.
        while(t < 1) {
            t += 0.01f;
            Color32 set = Color32.Lerp(color, c, t);
            for(int i = 0; i < vertColors.Length; i++) {
                vertColors[i] = set;
            }
            mesh.colors32 = vertColors;
            yield return null;
        }
        for(int i = 0; i < vertColors.Length; i++) {
            vertColors[i] = c;
        }
        mesh.colors32 = vertColors;
        blinking = false;
    }

    System.Collections.IEnumerator Blink(Color32 c) {
        float t = 0;
        // Twice the step of Fade, so a blink lasts about 50 frames.
        while(t < 1) {
            t += 0.02f;
            Color32 set = Color32.Lerp(c, color, t);
            for(int i = 0; i < vertColors.Length; i++) {
                vertColors[i] = set;
            }
            mesh.colors32 = vertColors;
            yield return null;
        }
        for(int i = 0; i < vertColors.Length; i++) {
            vertColors[i] = color;
        }
        mesh.colors32 = vertColors;
        blinking = false;
    }
}
