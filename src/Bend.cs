/*
 * Raises some mesh vertices and polygon-collider points a little each frame while the public bend
 * flag is set, for at most ten steps, and lowers them back one step per frame once the flag
 * clears, so the drawn shape and its physics outline flex together. Start caches both arrays.
 * Update edits the cached copies and then assigns them back, because Unity returns copies from
 * mesh.vertices and collider points, so editing the arrays alone changes nothing on screen.
 */
using UnityEngine;

public class Bend : MonoBehaviour {

    Mesh mesh;
    PolygonCollider2D pcollider;
    Vector3[] verticles;
    Vector2[] colliderPoints;
    public bool bend;
    /// <summary>
    /// Number of bend steps applied, kept between 0 and 10; each upward step is undone by exactly
    /// one downward step, so the shape ends where it began.
    /// </summary>
    int counter = 0;

	// Use this for initialization
	void Start () {
        mesh = GetComponent<MeshFilter>().mesh;
        verticles = mesh.vertices;
        pcollider = GetComponent<PolygonCollider2D>();
        colliderPoints = pcollider.points;
	}
	
	// Update is called once per frame
	void Update () {
        // Without a collider nothing bends, not even the mesh.
        if(pcollider == null) return;
        if(bend) {
            // Example: after all 10 steps, vertex 4 sits 0.15 higher (10 × 0.015) and collider
            // point 0 sits 0.1 higher.
            if(counter < 10) {
                verticles[1].y += 0.01f;
                colliderPoints[1].y += 0.015f;
                verticles[3].y += 0.01f;
                colliderPoints[3].y += 0.01f;
                verticles[4].y += 0.015f;
                colliderPoints[2].y += 0.015f;
                verticles[5].y += 0.015f;
                colliderPoints[6].y += 0.01f;
                verticles[6].y += 0.015f;
                colliderPoints[7].y += 0.015f;
                verticles[7].y += 0.015f;
                colliderPoints[8].y += 0.015f;
                verticles[8].y += 0.01f;
                colliderPoints[9].y += 0.01f;
                verticles[9].y += 0.01f;
                colliderPoints[0].y += 0.01f;
                mesh.vertices = verticles;
                pcollider.points = colliderPoints;
                counter++;
            }
        } else {
            // Subtracts the same offsets from the same indices as the bend branch, so each step
            // cancels one earlier step exactly.
            if(counter > 0) {
                verticles[1].y -= 0.01f;
                colliderPoints[1].y -= 0.015f;
                verticles[3].y -= 0.01f;
                colliderPoints[3].y -= 0.01f;
                verticles[4].y -= 0.015f;
                colliderPoints[2].y -= 0.015f;
                verticles[5].y -= 0.015f;
                colliderPoints[6].y -= 0.01f;
                verticles[6].y -= 0.015f;
                colliderPoints[7].y -= 0.015f;
                verticles[7].y -= 0.015f;
                colliderPoints[8].y -= 0.015f;
                verticles[8].y -= 0.01f;
                colliderPoints[9].y -= 0.01f;
                verticles[9].y -= 0.01f;
                colliderPoints[0].y -= 0.01f;
                mesh.vertices = verticles;
                pcollider.points = colliderPoints;
                counter--;
            }
        }
	    
	}
}
