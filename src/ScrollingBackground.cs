/*
 * Tints its material through InitBG, and each frame raises the texture offset's y by speed times
 * frame time, 0.05 a second by default.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour 
{
	public float speed = 0.05f;

	public void InitBG(Color color)
	{
		renderer.material.color = color;
	}

	void Update ()
	{
		Vector2 offset = renderer.material.mainTextureOffset;
		offset.y += Time.deltaTime*speed;
		renderer.material.mainTextureOffset = offset;
	}
}
