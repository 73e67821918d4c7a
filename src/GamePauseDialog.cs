/*
 * Pause panel. Start finds its three buttons and the objective label among its children by name.
 * Show freezes the game through Time.timeScale, and Hide sets it back to 1 whatever its value was
 * before Show.
 */
using UnityEngine;

public class GamePauseDialog : MonoBehaviour {

	public DialogButton pause_resume_button;
	public DialogButton pause_quit_button;
	public DialogButton pause_restart_button;

	private TextMesh text_target_objective;
	// Use this for initialization
	void Start () {
		pause_resume_button = transform.FindChild("pause_resume_button").GetComponent<DialogButton>();
		pause_quit_button = transform.FindChild("pause_quit_button").GetComponent<DialogButton>();
		pause_restart_button = transform.FindChild("pause_restart_button").GetComponent<DialogButton>();

		// The label comes from the child named pause_objective_text, and SetTargetObjectiveText
		// writes to it.
		text_target_objective = transform.FindChild("pause_objective_text").GetComponent<TextMesh>();
	}
	public void Show() {
		gameObject.SetActive(true);
		Time.timeScale = 0;
	}
	
	public void Hide() {
		Time.timeScale = 1;
		gameObject.SetActive(false);
	}

	public void SetTargetObjectiveText(string value) {
		text_target_objective.text = value;
	}
	
}
