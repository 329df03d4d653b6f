/*
 * Builds the level from the sprite texture at start. Every pixel with alpha above zero becomes a
 * copy of the pixel prefab, placed on a grid with spacing scale and given that pixel's colour. The
 * number of such pixels becomes Game.pixelsLeft. If an object named Holder exists, the pixels are
 * parented to it and the holder gets a start animation chosen from that count. Afterwards the code
 * places borders just outside the left, right and top screen edges, puts a ramp at each top corner
 * and sets the background colour.
 */
using UnityEngine;

public class MapGen : MonoBehaviour 
{
	public Texture2D sprite;
	public Color bgColor1;
	public GameObject pixel;
	public GameObject border;
	public GameObject ramp;

	Transform holder;

	public float addX;
	public float addY;
	public float scale;

	void Start () 
	{
		Color32[] allPixels = sprite.GetPixels32();
		int width = sprite.width;

		// The width is halved with integer division. A width of 32 gives 16*scale, so columns
		// 0..31 span -16..15 cells and an even width sits half a cell left of centre.
		float addTo = (sprite.width/2)*scale;
		Vector3 scaleV = new Vector3(scale,scale,1);
		
		GameObject h = GameObject.Find("Holder");
		if (h!=null){
			holder = h.transform;
		}

		if (holder != null && holder.GetComponent<HolderResonceRotate>()!=null)
			holder.transform.Translate(addX, addTo+addY, 0);


		int pixelsCount = 0;
		for (int i=0; i < allPixels.Length; ++i) 
		{
			if (allPixels[i].a>0) 
			{
				// The row is i / width and its y grows upward from addY. GetPixels32 lists the
				// bottom row first, so the picture keeps its orientation.
				GameObject newPixel = Instantiate(pixel,new Vector3(i % width*scale-addTo + addX, i / width*scale + addY,0), Quaternion.identity) as GameObject;
				newPixel.transform.localScale = scaleV;
				newPixel.GetComponent<InitColor>().color = allPixels[i];
				if (holder!=null)
				{
					newPixel.transform.parent = holder;
					Destroy(newPixel.GetComponent<StartScaler>());
				}
				
				pixelsCount++;
			}
		}

		if (holder != null)
		{
			// Maps with fewer than 128 pixels get StartScaler, maps with fewer than 384 get
			// FromRight, and larger maps get neither.
			if (pixelsCount < 128)
				holder.gameObject.AddComponent<StartScaler>();
			else if (pixelsCount < 256+128)
				holder.gameObject.AddComponent<FromRight>();
		}

		GetComponent<Game>().pixelsLeft = pixelsCount;

		// Each border is one tenth of the screen height thick. It is centred half its thickness
		// beyond the screen edge, at depth 10 from the camera.
		float thickness = Screen.height/10f;
		GameObject go;
		go = Instantiate(border, camera.ScreenToWorldPoint(new Vector3(-thickness/2, Screen.height/2, 10)), Quaternion.identity) as GameObject;
		go.name = "BorderLeft";
		Vector3 heightScale = go.transform.localScale;
		heightScale.y = Screen.height/thickness;
		go.transform.localScale = heightScale;
		go = Instantiate(border, camera.ScreenToWorldPoint(new Vector3(Screen.width+thickness/2, Screen.height/2, 10)), Quaternion.identity) as GameObject;
		go.name = "BorderRight";
		go.transform.localScale = heightScale;
		
		go = Instantiate(border, camera.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height+thickness/2, 10)), Quaternion.identity) as GameObject;
		go.name = "BorderUp";
		Vector3 widthScale = go.transform.localScale;
		widthScale.x = Screen.width/thickness;
		go.transform.localScale = widthScale;

		Instantiate(ramp, camera.ScreenToWorldPoint(new Vector3(0,Screen.height,0)), Quaternion.identity);
		Instantiate(ramp, camera.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,0)), Quaternion.identity);

		FindObjectOfType<ScrollingBackground>().InitBG(bgColor1);
	}
}
