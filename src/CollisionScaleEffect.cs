/*
 * Plays a sound, paints the mesh white, then grows the object along the chosen axes by 5 scale
 * units per second. It lowers vertex alpha by 8 per frame and destroys the object once alpha is 8
 * or less.
 */
using UnityEngine;

public class CollisionScaleEffect : MonoBehaviour {

    public bool scaleX = false, scaleY = false;

    Color32[] vertColors;
    Mesh mesh;

    // Use this for initialization
    void Start() {
        if(GlobalVars.sound) audio.Play();

        Color32 white = Color.white;

        mesh = GetComponent<MeshFilter>().mesh;
        vertColors = new Color32[mesh.vertices.Length];
        for(int i = 0; i < vertColors.Length; i++) {
            vertColors[i] = white;
        }

        mesh.colors32 = vertColors;
    }

    /// <summary>
    /// From 255, dropping 8 per frame, alpha reaches 7 on the 31st frame. The check below destroys
    /// the object there, before the byte could wrap past zero.
    /// </summary>
    byte a = 0xFF;

    // Update is called once per frame
    void Update () {
        Vector3 newScale = transform.localScale;
        if(scaleY)
            newScale.y += Time.deltaTime * 5;
        if(scaleX)
            newScale.x += Time.deltaTime * 5;
        transform.localScale = newScale;

        if((a-=8) <= 8) {
            Destroy(gameObject);
            return;
        }

        for(int i = 0; i < vertColors.Length; i++) {
            vertColors[i].a = a;
        }

        mesh.colors32 = vertColors;
    }
}
