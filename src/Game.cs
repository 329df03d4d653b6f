/*
 * Runs a level from the main camera. It tracks the saved pixel score, balls remaining and pixels
 * still to break, spawns powerups on a timer, and ends the level through Win or GameOver. Other
 * components report in through AddScore, BallOut and PixelOut. Both endings fade the scene, show
 * end buttons and the level label, and recolour the scrolling background. LoadStage saves the
 * score, then switches scene half a second later.
 */
using UnityEngine;
using System.Collections;

public class Game : MonoBehaviour {

    public GameObject ball;
    public int spawnPeriod = 25;

    [HideInInspector]
    public int pixels = 0;

    public int balls = 3;
    public float forceBall = 1.5f;
    public bool unparentBall = true;

    [HideInInspector]
    public int pixelsLeft = 0;

    public GUIText pixelsText, pixelsTextShadow;

    public GameObject levelText;
    public GameObject statusFailedText, statusPassedText;

    public GameObject buttonPass;

    public GameObject[] powerups;

    public GameObject[] buttons;

    bool win = false;

	// Use this for initialization
	void Start () {
        levelText.SetActive(false);
        statusFailedText.SetActive(false);
        statusPassedText.SetActive(false);
        buttonPass.SetActive(false);
        pixels = PlayerPrefs.GetInt("pixels", 0);
        pixelsTextShadow.text = pixelsText.text = pixels.ToString();
        DontDestroyOnLoad(GameObject.Find("Background"));
        if(spawnPeriod == 40) spawnPeriod = 30;
        // Started by name so Win and GameOver can stop it by name. Level 1 never starts it, and
        // both skip the stop under the same condition.
        if(Application.loadedLevel != 1)
            StartCoroutine("PowerupSpawner", spawnPeriod);
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            FadeAll();
            LoadStage(0);
        }
	}

    public void AddScore() {
        // The score text and its shadow always get the same string.
        pixelsTextShadow.text = pixelsText.text = (++pixels).ToString();
    }
    public void AddScore(int amount) {
        pixelsTextShadow.text = pixelsText.text = (pixels+=amount).ToString();
    }

    public void BallOut() {
        // After a win, losing a ball has no effect.
        if(win) return;
        if(GlobalVars.sound) audio.Play();

        // At zero balls, an existing "BallAdd" object is faded out and a new ball is launched half
        // a unit above the paddle instead of ending the game.
        if(--balls == 0) {
            GameObject addObj = GameObject.Find("BallAdd");
            if(addObj == null) {
                GameOver();
            } else {
                addObj.AddComponent<FadeScale>();
                GameObject paddle = GameObject.Find("Paddle");
                addObj = Instantiate(ball, paddle.transform.position + paddle.transform.up*0.5f, paddle.transform.rotation) as GameObject;
                    addObj.GetComponent<Ball>().Go();
            }
        }
    }

    public void PixelOut() {
        if(--pixelsLeft <= 0)
            Win();
    }

    /// <summary>
    /// Fades every root object except this camera and ones tagged NoDestroy. It removes every 2D
    /// collider, including those on children and NoDestroy objects, so no more hits register.
    /// </summary>
    public void FadeAll() {
        GameObject[] objs = GameObject.FindObjectsOfType<GameObject>();
        foreach(GameObject obj in objs) {
            if(obj != gameObject && obj.tag != "NoDestroy" && obj.transform.parent == null) {
                obj.AddComponent<FadeScale>();
            }
            if(obj.collider2D != null) {
                Destroy(obj.collider2D);
            }
        }
    }

    public void Win() {
        win = true;
        FadeAll();
        if(Application.loadedLevel != 1) StopCoroutine("PowerupSpawner");
        Instantiate(buttons[1], new Vector3(2,0,0), Quaternion.identity);
        Instantiate(buttons[3], new Vector3(-2,0,0), Quaternion.identity);
        Color col = new Color(0.85490197f, 0.64705884f, 0.1254902f);
        FindObjectOfType<ScrollingBackground>().InitBG(col);

        levelText.SetActive(true);
        levelText.AddComponent<StartScaler>();

        statusPassedText.SetActive(true);
        statusPassedText.AddComponent<StartScaler>();

        GUIText[] gt = levelText.GetComponentsInChildren<GUIText>();
        // Both of the first two GUIText children get the same label, e.g. "LEVEL 12" in scene 12.
        gt[0].text = "LEVEL " + Application.loadedLevel.ToString();
        gt[1].text = "LEVEL " + Application.loadedLevel.ToString();

        // Only a new record is saved; replaying an earlier level leaves "passed" alone.
        // GlobalVars.passed is updated too, so LevelLogo can unlock the next level without a
        // restart.
        if(Application.loadedLevel > PlayerPrefs.GetInt("passed", 0)) {
            PlayerPrefs.SetInt("passed", Application.loadedLevel);
            PlayerPrefs.Save();
            GlobalVars.passed = Application.loadedLevel;
        }
    }

    public void GameOver() {
        FadeAll();
        if(Application.loadedLevel != 1) StopCoroutine("PowerupSpawner");
        Instantiate(buttons[2], new Vector3(2,0,0), Quaternion.identity);
        Instantiate(buttons[3], new Vector3(-2,0,0), Quaternion.identity);
        Color col = new Color(0.3764706f, 0.3764706f, 0.3764706f);
        FindObjectOfType<ScrollingBackground>().InitBG(col);

        levelText.SetActive(true);
        levelText.AddComponent<StartScaler>();

        statusFailedText.SetActive(true);
        statusFailedText.AddComponent<StartScaler>();

        GUIText[] gt = levelText.GetComponentsInChildren<GUIText>();
        gt[0].text = "LEVEL " + Application.loadedLevel.ToString();
        gt[1].text = "LEVEL " + Application.loadedLevel.ToString();

        // The pass offer appears only if the score covers its cost, this level is above the
        // highest passed one, and it is below 180.
        if(pixels >= buttonPass.GetComponent<Button>().variable && Application.loadedLevel > GlobalVars.passed && Application.loadedLevel < 180)
            buttonPass.SetActive(true);
    }

    public void LoadStage(int stage) {
        PlayerPrefs.SetInt("pixels", pixels);
        PlayerPrefs.Save();
        // Asking for one past the last scene wraps to scene 0; e.g. with 20 scenes, next from
        // scene 19 asks for 20 and loads 0.
        if(stage == Application.levelCount) stage = 0;
        StartCoroutine(RestartIE(stage));
    }

    System.Collections.IEnumerator RestartIE(int stage) {
        yield return new WaitForSeconds(0.5f);
        // Reloading the same scene sends nothing to the background; any other target sends Next,
        // with true only for scene 0.
        if(Application.loadedLevel != stage)
            GameObject.Find("Background").SendMessage("Next", stage == 0);
        Application.LoadLevel(stage);
    }

    System.Collections.IEnumerator PowerupSpawner(int spawnPeriod) {
        for(;;) {
            // Example: with 5 pixels left the wait is 8 seconds; with 30 left it is spawnPeriod
            // seconds.
            if(pixelsLeft < 10) {
                yield return new WaitForSeconds(8);
            } else {
                yield return new WaitForSeconds(spawnPeriod);
            }
            // Spawns at the top screen edge, at least 64 pixels in from each side, converted to
            // world space with z set to 0.
            Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(64,Screen.width-64), Screen.height, 0));
            pos.z = 0;
            GameObject powerup;
            // With an empty array, Random.Range(0,0) gives 0 and indexing throws. The catch skips
            // that round and the loop keeps going.
            try {
                powerup = powerups[Random.Range(0,powerups.Length)];
            } catch(System.IndexOutOfRangeException) {
                continue;
            }
            Instantiate(powerup, pos, Quaternion.identity);
        }
    }
}
