/*
 * Runs the level-select screen. It keeps one persistent Background object and shows the saved
 * pixel total. It also slides a row of level buttons so the selected one sits in place. Buttons
 * are 2 units apart, so each change of level shifts levelsHolderTo.x by 2 per step, and Update
 * eases the holder toward it. Only the selected button and its neighbours are kept active.
 * GoToLevel fades every other object, tells the background to change song and loads the scene.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour 
{
	public GameObject background;
	public Transform levelsHolder;
	MenuLevelGen gen;

	public GUIText selectLevel;
	public GUIText selectLevelShadow;

	public GUIText pixelsCollected;
	public GUIText pixelsCollectedShadow;

	int selectedLevel = 1;

	Vector3 levelsHolderTo;

	public Color bgColor1;

	bool dontUpd;

	GameObject[] buttons;

	void Start ()
	{
		GameObject bg = GameObject.Find("Background");
		if (bg == null)
		{
			bg = Instantiate(background) as GameObject;
			bg.name = "Background";
		}

		DontDestroyOnLoad(bg);

		ScrollingBackground sb = bg.GetComponent<ScrollingBackground>();
		sb.InitBG(bgColor1);

		levelsHolderTo = levelsHolder.position;
		gen = levelsHolder.GetComponent<MenuLevelGen>();
		// LateText appends the saved count after 0.1 seconds and copies the result into the shadow
		// label.
		StartCoroutine(LateText(pixelsCollected,pixelsCollectedShadow, PlayerPrefs.GetInt("pixels",0).ToString()));
		// Opens one past the last passed level, capped at the highest level number, levelCount-1.
		SelectLevel(Mathf.Min(PlayerPrefs.GetInt("passed",0)+1, Application.levelCount-1));
	}

	IEnumerator LateText(GUIText t, GUIText s, string add)
	{
		yield return new WaitForSeconds(0.1f);
		t.text+=add;
		s.text = t.text;
	}

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();

		if (dontUpd) return;
		Vector3 velocity = Vector3.zero;
		// Velocity starts at zero every frame, so each step moves only part of the way toward the
		// target.
		levelsHolder.position = Vector3.SmoothDamp (levelsHolder.position, levelsHolderTo, ref velocity, 0.05f);
	}

	public void SelectLevel(int level)
	{
		int oldV = selectedLevel;
		selectedLevel = level;
		// selectedLevel starts at 1, so selecting level 4 moves the target 6 units left.
		levelsHolderTo.x -= (selectedLevel-oldV)*2;
		selectLevel.text = selectLevelShadow.text = selectedLevel.ToString()+"/"+(Application.levelCount-1);

		// Buttons are indexed by level minus one. These lines enable the previous, current and
		// next buttons.
		if (selectedLevel-1 > 0)
			gen.buttons[selectedLevel-2].SetActive(true);

		gen.buttons[selectedLevel-1].SetActive(true);

		if (selectedLevel < gen.buttons.Length)
			gen.buttons[selectedLevel].SetActive(true);
	}

	public void Left ()
	{
		if (selectedLevel>1)
		{
			--selectedLevel;
			levelsHolderTo.x += 2;
			selectLevel.text = selectLevelShadow.text = selectedLevel.ToString()+"/"+(Application.levelCount-1);
			
			if (selectedLevel-1 > 0)
				gen.buttons[selectedLevel-2].SetActive(true);
			
			if (selectedLevel+1 < Application.levelCount-1)
				gen.buttons[selectedLevel+1].SetActive(false);
		}

	}

	public void Right ()
	{
		if (selectedLevel<Application.levelCount-1){
			++selectedLevel;
			levelsHolderTo.x -= 2;
			selectLevel.text = selectLevelShadow.text = selectedLevel.ToString()+"/"+(Application.levelCount-1);
			
			if (selectedLevel > 2)
				gen.buttons[selectedLevel-3].SetActive(false);
			
			if (selectedLevel < Application.levelCount-1)
				gen.buttons[selectedLevel].SetActive(true);
		}

	}

	public void GoToLevel(int level)
	{
		// Only levels up to one past the last passed can be opened. With passed 2, level 3 loads
		// but level 4 returns here.
		if (GlobalVars.passed< level-1)
			return;
		
		// Stops Update moving the holder while everything fades out.
		dontUpd = true;
		StartCoroutine(FadeAll(level));
	}

	IEnumerator FadeAll(int level)
	{
		GameObject[] gs = FindObjectsOfType<GameObject>();

		foreach (GameObject g in gs){
			if (g != gameObject && g.name != "Background")
				g.AddComponent<FadeScale>();
		}

		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Background").SendMessage("Next", false);
		Application.LoadLevel(level);
	}

}
