/*
 * Counts hits through DoDamage, which returns true only on its third call and false on every other
 * call.
 */
using UnityEngine;

public class OilTank : MonoBehaviour {

	private int damage;
	// Use this for initialization
	void Start () {
	
	}
	
	public  bool DoDamage()
	{
		damage++;
		if(damage ==3)
		{
			return true;
		}
		return false;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
