/*
 * Spawns one copy of each prefab in Persons at the position of the matching child of personPoints,
 * so the i-th prefab uses the i-th child and personPoints needs at least as many children as
 * Persons has entries. On four named levels it then turns the first two copies to fixed yaw
 * angles.
 */
using UnityEngine;

public class PersonAreaManager : MonoBehaviour {
		public GameObject personAreas;
		public GameObject personPoints;
		private GameObject spawnPoint;
		public GameObject[] Persons;

		// Use this for initialization
		void Start () {
						// Only indices 0 and 1 are turned, and only on Level5, Level8, Level9 and
						// Level10; every other copy keeps the identity rotation given at
						// Instantiate. For example, on Level9 copy 1 faces yaw 250.
						for (int i=0; i<Persons.Length; i++) {
								spawnPoint = personPoints.transform.GetChild (i).gameObject;
								Vector3 imagePosition = spawnPoint.transform.position;
								GameObject tmpPerson = (Instantiate (Persons [i], imagePosition, Quaternion.identity)) as GameObject;
								tmpPerson.SetActive (true);
								if (Application.loadedLevelName =="Level5"){
										if (i ==0){
												tmpPerson.transform.rotation = Quaternion.Euler(0,-80,0);
										}

										if (i ==1){
												tmpPerson.transform.rotation = Quaternion.Euler(0,-115,0);
										}
								}

								if (Application.loadedLevelName =="Level8"){
										if (i ==0){
												tmpPerson.transform.rotation = Quaternion.Euler(0,95,0);
										}
										
										if (i ==1){
												tmpPerson.transform.rotation = Quaternion.Euler(0,95,0);
										}
								}
								if (Application.loadedLevelName =="Level9"){
										if (i ==0){
												tmpPerson.transform.rotation = Quaternion.Euler(0,200,0);
										}
										
										if (i ==1){
												tmpPerson.transform.rotation = Quaternion.Euler(0,250,0);
										}
								}
								if (Application.loadedLevelName =="Level10"){
										if (i ==0){
												tmpPerson.transform.rotation = Quaternion.Euler(0,200,0);
										}
										
										if (i ==1){
												tmpPerson.transform.rotation = Quaternion.Euler(0,250,0);
										}
								}


						}

				}
	
		// Update is called once per frame
		void Update () {
	
		}
}
