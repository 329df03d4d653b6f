/*
 * Creates one inactive button for each level texture, numbered from 1 and placed 2 units apart
 * under this object. Each button is stored in buttons so Menu can switch it on by index.
 */
using UnityEngine;

public class MenuLevelGen : MonoBehaviour 
{
	public Texture2D[] levels;
	public GameObject levelButton;

	[HideInInspector]
	public GameObject[] buttons;

	void Start ()
	{
		buttons = new GameObject[levels.Length];
		int i = 1;
		foreach (Texture2D t in levels)
		{
			GameObject b = Instantiate(levelButton) as GameObject;
			b.name = "Level"+i;
			b.transform.Translate( (i-1)*2,0,0 );
			b.transform.parent = transform;
			b.GetComponent<Button>().variable = i;
			b.GetComponent<LevelLogo>().selfTex = t;
			buttons[i-1] = b;
			b.SetActive(false);
			++i;
		}
	}
}
