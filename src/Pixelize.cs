using UnityEngine;

public class Pixelize : MonoBehaviour 
{
	float aspect;
	float pix = 0.001f;
	float speed = 0.001f;
	// Use this for initialization
	void Start () 
	{
		aspect = (float)Screen.height / Screen.width;
	}
	
	// Update is called once per frame
	void Update () 
	{
		speed += 0.002f;
		pix += Time.deltaTime*speed;
		if (pix > 1f)
			pix = 1f;
		Vector4 cellSize = renderer.material.GetVector("_CellSize");
		cellSize.x = pix;
		cellSize.y = pix / aspect;
		renderer.material.SetVector("_CellSize", cellSize);
	}
}
