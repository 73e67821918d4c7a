/*
 * At Start, a coroutine with zero delay sends each deer toward the movePos entry at the same
 * index. It first stops the animation on the deer's first child and sets the iTween time to
 * distance over a speed of 2, so all deer move at the same linear pace. movePos needs at least as
 * many entries as deers.
 */
using UnityEngine;
using System.Collections;

public class DeerMovementScript : MonoBehaviour
{

    public Transform[] deers;

    public Vector3[] movePos;

    public Transform[] fleePoint;

	// Use this for initialization
	void Start ()
    {
		StartCoroutine(startMoving(0f));
	}

   IEnumerator startMoving(float delay)
    {
        yield return new WaitForSeconds(delay);
       
            for (int i = 0; i < deers.Length; i++)
            {
                Transform deer = deers[i];
                deer.GetChild(0).GetComponent<Animation>().Stop();
                Vector3 pos = movePos[i];
                // Distance is measured from the deer. For example, 10 units at speed 2 gives a
                // 5-second move.
                float distance = Vector3.Distance(deer.position, pos);
                float speed = 2f;
                // t = dist/speed
                float timeForPath = distance/speed;
                iTween.MoveTo (deer.gameObject, iTween.Hash ("position", pos, "time", timeForPath, "easetype", iTween.EaseType.linear));
            }
    }

    void startDeerRunning()
    {
        doAlert = false;
    }

    void gameOver()
    {
        
    }

    public bool doAlert;
}
