/*
 * Handles clicks on the app review layer. On a left click it casts a ray from the HUD camera, and
 * the tag of the collider hit picks the action. Each of the three buttons hides the review layer
 * and shows the level-accomplished layer.
 */
using UnityEngine;

public class AppReviewLayerScript : MonoBehaviour {

    public Camera HUDCamera;
    public GameObject AppReviewLayer;
    public GameObject LevelaccomplishedLayer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {

            RaycastHit hit;
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            // Only the nearest collider along the ray is hit, so a button behind another collider
            // never gets the click.
            if (Physics.Raycast(ray, out hit))
            {
                Debug.Log("button hit tag " + hit.collider.tag);
                if (hit.collider.tag == "ReviewButton")
                {
                    AGameUtils.rateUsLink();
                    AppReviewLayer.SetActive(false);
                    LevelaccomplishedLayer.SetActive(true);
                    // Only the review button sets this flag; feedback and close leave it
                    // unchanged.
                    Constants.isappreviewed = true;
                }
                if (hit.collider.tag == "FeedBack")
                {
                    AGameUtils.SendFeedbackMail();
                    AppReviewLayer.SetActive(false);
                    LevelaccomplishedLayer.SetActive(true);
                }
                if (hit.collider.tag == "CloseButton")
                {
                    AppReviewLayer.SetActive(false);
                    LevelaccomplishedLayer.SetActive(true);
                }
            }
        }

	}
}
