/*
 * Fills the ranking text from QuickRanking at start, asks for the player count with a callback
 * that writes it into the counter, and reloads SampleGame on request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SampleScoreBoard : MonoBehaviour {
	public Text scoreBoardText;
	public Text playerCounter;

	void Start () {
		scoreBoardText.text = QuickRanking.Instance.GetRankingByText();
		QuickRanking.Instance.FetchPlayerCount(this.SetPlayerCounter);
	}

	void SetPlayerCounter() {
		playerCounter.text = "Total Player Count: " + QuickRanking.Instance.PlayerCount;
	}

	public void BackToMainGame () {
		SceneManager.LoadScene("SampleGame");
	}
}
