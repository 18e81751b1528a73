/*
 * Copies the saved lifeCount preference into the text field every frame and sets or clears the
 * head animator's isHead flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	public int lifeString;
	public Text lifeTxt;
	public Animator headAnimator;

	// Update is called once per frame
	void Update () {
		lifeString = PlayerPrefs.GetInt("lifeCount");
		lifeTxt.text = lifeString.ToString();
	}

	public void headAnim(){
		headAnimator.SetBool("isHead", true);
	}

	public void headAnimNo(){
		headAnimator.SetBool("isHead", false);
	}
}
