/*
 * At the end of the first frame, writes the English or Russian string into the GUI text to match
 * GlobalVars.localization. StartCoroutine runs only up to the first yield, so lang is already set
 * when the switch runs. Other languages leave the text unchanged.
 */
using UnityEngine;
using System.Collections;

public class Localization : MonoBehaviour {

    public string ru, en;
    public Language lang = Language.english;

	// Use this for initialization
	void Start () {
        StartCoroutine(LateInit());
        lang = GlobalVars.localization;
	}


    System.Collections.IEnumerator LateInit () {
        yield return new WaitForEndOfFrame();
        switch(lang) {
        case(Language.english):
            guiText.text = en;
            break;
        case(Language.russian):
            guiText.text = ru;
            break;
        }
    }
}
