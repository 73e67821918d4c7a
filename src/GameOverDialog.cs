/*
 * Result panel for the end of a round. Start finds each child by a fixed name and caches it. Show
 * turns on either the failed or the complete background and always shows the restart button. The
 * setters write the values into the cached TextMesh labels. Start must have run before any of
 * these calls, or the cached references are still null.
 */
using UnityEngine;

public class GameOverDialog : MonoBehaviour {

	/// <summary>
	/// The Inspector value is replaced in Start by the component on the child named
	/// gameover_button_next.
	/// </summary>
	public DialogButton nextButton;
	public DialogButton restartButton;

	private GameObject bg_fail;
	private GameObject bg_complete;

	private TextMesh text_headshot_value;
	private TextMesh text_reward_value;

	private TextMesh text_target_objective;
	private TextMesh text_total_points_value;

	/// <summary>
	/// Kept here so GetHeadshots returns the last value shown, without reading the label back.
	/// </summary>
	private int headshots;

	// Use this for initialization
	void Start () {
		bg_fail = transform.FindChild("gameover_failed_bg").gameObject;
		bg_complete = transform.FindChild("gameover_complete_bg").gameObject;

		nextButton = transform.FindChild("gameover_button_next").GetComponent<DialogButton>();
		restartButton = transform.FindChild("gameover_button_restart").GetComponent<DialogButton>();

		text_headshot_value = transform.FindChild("text_headshot_value").GetComponent<TextMesh>();
		text_reward_value = transform.FindChild("text_reward_value").GetComponent<TextMesh>();

		text_target_objective = transform.FindChild("text_target_objective").GetComponent<TextMesh>();
		text_total_points_value = transform.FindChild("text_total_points_value").GetComponent<TextMesh>();
	}

	public void Show(bool success) {
		gameObject.SetActive (true);
		// Both backgrounds are turned off first, so exactly one of them is on after the branch.
		bg_fail.SetActive(false);
		bg_complete.SetActive(false);

		if (success) {
			bg_complete.SetActive (true);
		} else {
			bg_fail.SetActive(true);
		}
		restartButton.gameObject.SetActive(true);
		gameObject.SetActive (true);
	}

	public void Hide() {
		gameObject.SetActive (false);
	}

	public void SetHeadshotText(int value) {
		headshots = value;
		// Appending string.Empty turns the int into its decimal text, for example 7 becomes "7".
		text_headshot_value.text = value + string.Empty;
	}

	public int GetHeadshots() {
		return headshots;
	}

	public void SetRewardValue(string value) {
		text_reward_value.text = value;
	}

	public void SetTargetObjectiveText(string value) {
		text_target_objective.text = value;
	}

	public void SetTotalPoints(string value) {
		text_total_points_value.text = value;
	}
}
