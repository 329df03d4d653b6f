/*
 * After a 1.5-second wait, attaches FadeScale so this about screen fades out.
 */
using UnityEngine;
using System.Collections;

public class AboutLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(ShowAndFade());
	}

	IEnumerator ShowAndFade(){
		yield return new WaitForSeconds(1.5f);
		gameObject.AddComponent<FadeScale>();
	}
}
