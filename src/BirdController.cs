using UnityEngine;

/// <summary>
/// Binds the object's height directly to the slider value each frame, keeping x and z unchanged.
/// </summary>
public class BirdController : MonoBehaviour {


    public UnityEngine.UI.Slider slider;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        float value = slider.value;

        // Overwrites y every frame, so any other motion on y is lost.
        this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, value, this.gameObject.transform.position.z);
	}

    void FixedUpdate() { 
    
    }
}
