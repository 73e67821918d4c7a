/*
 * While this object sits below height 75, two independent loops each spawn something every three
 * seconds: a random fish prefab, or the mine with a random sideways offset. Each flag stays true
 * until its coroutine's wait ends, so there is at most one of each spawn per three seconds.
 */
using UnityEngine;
using System.Collections;

public class RandomFishesMovement : MonoBehaviour {

	public GameObject[] Fishes;
	public GameObject Mine;
	public GameObject[] SpawnPosition;

	private bool isInstantiate;
	private bool isMineInstantiate; 
	// Use this for initialization
	void Start () {

		isInstantiate = false;
		isMineInstantiate = false;
		
	}
	
	// Update is called once per frame
	void Update () {

		if (gameObject.transform.position.y< 75 && !isInstantiate)
		{
			isInstantiate = true;
			StartCoroutine(InstantiateModeEnable());
		}

		if (gameObject.transform.position.y< 75 && !isMineInstantiate)
		{
			isMineInstantiate = true;
			StartCoroutine(MineInstantiateModeEnable());
		}
	}

	IEnumerator InstantiateModeEnable() {
		// The integer Random.Range excludes its upper bound, so this picks Fishes 0 to 23 and
		// SpawnPosition 0 or 1; Fishes needs 24 entries.
		Instantiate(Fishes[Random.Range(0,24)], SpawnPosition[Random.Range(0,2)].transform.position, transform.rotation);
		yield return new WaitForSeconds(3.0f);
		isInstantiate = false;
	}

	IEnumerator MineInstantiateModeEnable() {
		Instantiate(Mine, SpawnPosition[Random.Range(0,2)].transform.position + new Vector3(Random.Range(-200,200),-20,500f), transform.rotation);
		yield return new WaitForSeconds(3.0f);
		isMineInstantiate = false;
	}

}
