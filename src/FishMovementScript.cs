using UnityEngine;

public class FishMovementScript : MonoBehaviour 
{
    Vector3 speed;

    float timing;
   

    
    // Use this for initialization
	void Start () 
    {
        // Random components between -359 and 359 on x and y.
        speed = new Vector3(Random.Range(-359, 359), Random.Range(-359,359), 0);
      

      	timing = 0;
        
	}
	
	// Update is called once per frame
	void FixedUpdate () 
    {
        timing += Time.deltaTime;
    }

    void ChangeDirection()
    {
      
    }

    // Update is called once per frame
    void Update () 
    { }
}
