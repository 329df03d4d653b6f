using UnityEngine;
using System.Collections;

public class PaddleClone : MonoBehaviour 
{
	public Transform paddle;
	public float range;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(Over());
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.position = paddle.position + Vector3.right*range;
		transform.rotation = paddle.rotation;
	}

	IEnumerator Over()
	{
		yield return new WaitForSeconds(60f);
		gameObject.AddComponent<FadeScale>();
	}
}
