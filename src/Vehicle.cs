using UnityEngine;

public class Vehicle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	 int damage=0;
	/// <summary>
	/// Counts hits and returns true only on the fifth call; later calls return false again.
	/// </summary>
	public  bool DoDamage () {
		damage= damage+1 ;
		if (damage == 5) { // true once the damage reaches its limit
			return true;}
		return false;// Added to return false if not destroyed.
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
