using UnityEngine;
using System.Collections;

/// <summary>
/// Every everySecs seconds, spawns a random prefab from powerups at this object's position and sets
/// its x and y scale to scale.
/// </summary>
public class PowerupSpawner : MonoBehaviour 
{
	public int everySecs;
	public float scale;
	public GameObject[] powerups;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine(Spawner(everySecs));
	}
	
	IEnumerator Spawner(int spawnPeriod)
	{
		while( true ){
			yield return new WaitForSeconds(spawnPeriod);
			GameObject g;
			try{
				g = powerups[Random.Range(0,powerups.Length)];
			}catch(System.IndexOutOfRangeException){
				continue;
			}
			GameObject pow = Instantiate(g, transform.position, Quaternion.identity) as GameObject;
			Vector3 ls = pow.transform.localScale;
			ls.Set(scale,scale,1);
			pow.transform.localScale = ls;
		}
	}
}
