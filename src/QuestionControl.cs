using UnityEngine;

public class QuestionControl : MonoBehaviour {

	// Use this for initialization
	// Awake, so that ansArr is filled before AnsControl.Start reads it.
	void Awake () {
		gameObject.GetComponent<ExistingDBScript>().Q(PlayerPrefs.GetInt(Current(), 1));
	}

	// the current question id of the chosen topic, from 1..
	string Current () {
		return "question" + PlayerPrefs.GetInt("levelN");
	}

	public void Asked(){
		PlayerPrefs.SetInt(Current(), PlayerPrefs.GetInt(Current(), 1) + 1);
		PlayerPrefs.Save();
		// ansArr and finishedList only append, so each question gets a fresh scene.
		Application.LoadLevel (Application.loadedLevel);
	}
}
