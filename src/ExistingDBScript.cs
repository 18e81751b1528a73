/*
 * Loads the question with a given id from a per-level SQLite file chosen by PlayerPrefs "levelN"
 * and shows it together with its id. Its four answers are kept in a1 to a4 and in ansArr for
 * AnsControl to read. After loading, the height of the question text box is set from the text
 * length. The DataService opened last is closed when the object is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.MiniJSON;

public class ExistingDBScript : MonoBehaviour {

	public Text q;

	public Text levelID;

	string questionTxt;

	DataService ds;

	public int id;
	/// <summary>
	/// AnsControl treats a1 as the correct answer.
	/// </summary>
	public string a1, a2, a3, a4;

    public List<string> ansArr;

	public Scrollbar scro;

	// Use this for initialization
	void Start () {
        
    }

	void OnDestroy () {
		if (ds != null) ds.Close ();
	}

    /// <summary>
    /// For a levelN outside 1 to 12, ds keeps its old value, so a first call with such a value
    /// fails on the null ds below.
    /// </summary>
    public void Q(int num){
            // let's split the q's thru selected levels..
            // let's load db thru playerPrefs..

            if (PlayerPrefs.GetInt("levelN") == 1) {
                ds = new DataService("gen.db");
            }else if (PlayerPrefs.GetInt("levelN") == 2) {
				ds = new DataService("end.db");
			}else if (PlayerPrefs.GetInt("levelN") == 3) {
				ds = new DataService("flu.db");
			}else if (PlayerPrefs.GetInt("levelN") == 4) {
				ds = new DataService("git.db");
			}else if (PlayerPrefs.GetInt("levelN") == 5) {
				ds = new DataService("hiv.db");
			}else if (PlayerPrefs.GetInt("levelN") == 6) {
				ds = new DataService("inf.db");
			}else if (PlayerPrefs.GetInt("levelN") == 7) {
				ds = new DataService("pha.db");
	        }else if (PlayerPrefs.GetInt("levelN") == 8) {
				ds = new DataService("psyc.db");
			}else if (PlayerPrefs.GetInt("levelN") == 9) {
				ds = new DataService("card.db");
			}else if (PlayerPrefs.GetInt("levelN") == 10) {
				ds = new DataService("mewe.db");
			}else if (PlayerPrefs.GetInt("levelN") == 11) {
				ds = new DataService("neph.db");
			}else if (PlayerPrefs.GetInt("levelN") == 12) {
				ds = new DataService("neur.db");
			}
               
		var questions = ds.GetQuestions (num);

		// get data from the string...

		foreach (var en in questions) {
			// If several rows share the id, the last one wins; if none does, the fields keep their
			// earlier values.
			id = en.id;
			questionTxt = en.questions.ToString ();
			levelID.text = "Level : " + en.id.ToString();
			a1 = en.a1.ToString ();
			a2 = en.a2.ToString ();
			a3 = en.a3.ToString ();
			a4 = en.a4.ToString ();
		}


		q.text = questionTxt;

        // literally ans arr the autos..
        ansArr.Add(a1);
        // Together with the Add above, this appends a1 to a4 in order; ansArr is never cleared, so
        // after a second call the newest answers sit at indices 4 to 7.
        ansArr.Add(a2);
        ansArr.Add(a3);
        ansArr.Add(a4);

        // text height..

        // dynamically change size of pnl based on its length..

		if (q.text.Length >= 250 && q.text.Length < 350) {
			// A width of 0 in sizeDelta makes the width equal to the anchors' span, so only the
			// height varies. The length ranges do not overlap, so at most one height applies, and
			// text under 250 characters keeps its size. For example, 400 characters gets height
			// 250.
			RectTransform rectTransform = q.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2 (0, 100);
		}
		if (q.text.Length >= 350 && q.text.Length < 450) {
			RectTransform rectTransform = q.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2 (0, 250);
		}
		if (q.text.Length >= 450 && q.text.Length < 550) {
			RectTransform rectTransform = q.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2 (0, 500);
		}

		if (q.text.Length >= 550 && q.text.Length < 650) {
			RectTransform rectTransform = q.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2 (0, 700);
		}

		if (q.text.Length >= 650 && q.text.Length < 850) {
			RectTransform rectTransform = q.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2 (0, 1000);
		}

		if (q.text.Length >= 850 && q.text.Length < 1050) {
			RectTransform rectTransform = q.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2 (0, 1200);
		}

		if (q.text.Length >= 1050 && q.text.Length < 1250) {
			RectTransform rectTransform = q.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2 (0, 1400);
		}

		if (q.text.Length >= 1250) {
			RectTransform rectTransform = q.GetComponent<RectTransform>();
			rectTransform.sizeDelta = new Vector2 (0, 1700);
		}

	}

}
