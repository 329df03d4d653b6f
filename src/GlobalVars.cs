/*
 * Static settings shared across scenes: sound on or off, the chosen language, and the highest
 * passed level. The last two are read from PlayerPrefs when this component starts.
 */
using UnityEngine;

public class GlobalVars : MonoBehaviour {

    public static bool sound = true;

    public static Language localization;

    public static int passed = 0;

	// Use this for initialization
	void Start () {
        passed = PlayerPrefs.GetInt("passed", 0);
        localization = (Language)PlayerPrefs.GetInt("localization", 0);
	}
}
