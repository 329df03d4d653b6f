/*
 * Each frame on a mouse press, casts a ray from the main camera and runs the action for type only
 * if this object's own 2D collider is hit. Actions call Game or Menu on the camera, toggle sound,
 * or store the chosen language. Replay, home and next also fade every object except the background
 * and camera.
 */
using UnityEngine;

public class Button : MonoBehaviour {

    public enum Type {play, next, replay, home, exit, left, right, level, pass, lang, sound}

    public Sprite stateOn, stateOff;
    public Type type = Type.play;
    /// <summary>
    /// Meaning depends on type: the score cost for pass, the level number for level, the Language
    /// value for lang.
    /// </summary>
    public int variable = 0;
    
	// Use this for initialization
	void Start () {
        // With sound on the button shows stateOff, with sound off stateOn, the same pairing the
        // toggle below keeps.
        if(type == Type.sound) {
            if(GlobalVars.sound)
                GetComponent<SpriteRenderer>().sprite = stateOff;
            else
                GetComponent<SpriteRenderer>().sprite = stateOn;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetMouseButtonDown(0)) {

            // The pass button is hit-tested by its GUI text rectangle, spends variable points and
            // wins the level. It returns before the ray test, so it never reaches the switch.
            if(type == Type.pass && guiText.HitTest(Input.mousePosition)) {
                Camera.main.GetComponent<Game>().AddScore(-variable);
                Camera.main.GetComponent<Game>().Win();
                if(GlobalVars.sound) audio.PlayOneShot(audio.clip);
                return;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D hit = Physics2D.GetRayIntersection(ray);
            // Every Button runs this test on the same click; comparing with gameObject makes only
            // the one hit react.
            if(hit.collider != null && hit.collider.gameObject.Equals(gameObject)) {

                bool restart = false; // Fade all

                switch(type) {
                case(Type.replay):
                    Camera.main.GetComponent<Game>().LoadStage(Application.loadedLevel);
                    restart = true;
                    break;
                case(Type.exit):
                    Application.Quit();
                    break;
                case(Type.left):
                    Camera.main.GetComponent<Menu>().Left();
                    break;
                case(Type.right):
                    Camera.main.GetComponent<Menu>().Right();
                    break;
                case(Type.home):
                    Camera.main.GetComponent<Game>().LoadStage(0);
                    restart = true;
                    break;
                case(Type.level):
                    Camera.main.GetComponent<Menu>().GoToLevel(variable);
                    break;
                case(Type.next):
                    Camera.main.GetComponent<Game>().LoadStage(Application.loadedLevel+1);
                    restart = true;
                    break;
                case(Type.sound):
                    if(GlobalVars.sound) {
                        GlobalVars.sound = false;
                        GetComponent<SpriteRenderer>().sprite = stateOn;
                        GameObject.Find("Background").SendMessage("Stop");
                    }
                    else {
                        GlobalVars.sound = true;
                        GetComponent<SpriteRenderer>().sprite = stateOff;
                        GameObject.Find("Background").SendMessage("Next", true);
                    }
                    break;
                case(Type.lang):
                    // Saved so GlobalVars reads it back on a later start; reloading the current
                    // scene makes Localization components apply it.
                    GlobalVars.localization = (Language)variable;
                    PlayerPrefs.SetInt("localization", variable);
                    PlayerPrefs.Save();
                    Application.LoadLevel(Application.loadedLevel);
                    break;
                }

                // The click sound plays after the action, so switching sound on is heard and
                // switching it off is not.
                if(GlobalVars.sound) audio.PlayOneShot(audio.clip);

                // Only replay, home and next set restart; other actions leave the scene alone.
                if(!restart) return;
                GameObject[] objs = GameObject.FindObjectsOfType<GameObject>();
                foreach(GameObject obj in objs) {
                    if(obj.name != "Background" && obj != Camera.main.gameObject) {
                        // Removing Button from buttons stops them reacting to further clicks while
                        // they fade.
                        if(obj.tag == "Button")
                            Destroy(obj.GetComponent<Button>());

                        obj.AddComponent<FadeScale>();
                    }
                }
            }
        }
	}
}
