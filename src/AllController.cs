/*
 * Hides the help panel at Start and shows or hides it with a click sound on each call. Next asks
 * the QuestionControl on the same object for another question.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllController : MonoBehaviour {

    public GameObject helpObj;

    public Text coins;

    // Use this for initialization
    void Start () {
        helpObj.SetActive(false);
	}

    public void helpPanel()
    {
        SoundEffectsHelper.Instance.MakeShootSound();
        helpObj.SetActive(true);
    }

    public void closeHelpPanel()
    {
        SoundEffectsHelper.Instance.MakeShootSound();
        helpObj.SetActive(false);
    }

    public void Next()
    {
        // ask next..
        gameObject.GetComponent<QuestionControl>().Asked();
    }
}
