using UnityEngine;

public class introControl : MonoBehaviour {

	// The twelve topic buttons call this with their number, 1 to 12, which ExistingDBScript.Q reads.
	public void Level(int num){
		PlayerPrefs.SetInt("levelN", num);
		PlayerPrefs.Save();
		Application.LoadLevel("quizScene");
	}
}
