/*
 * Shows one of four answers at a time in shuffled order and judges the one the player submits.
 * Start shuffles 0 to 3 into finishedList, and each icon reads ExistingDBScript.ansArr through one
 * slot of it. A match with a1 moves on to the next question; otherwise lives stored in PlayerPrefs
 * "lifeCount" are spent, and retu resets the buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class AnsControl : MonoBehaviour {

	public Text a;
	public GameObject pnl;
	Animator anim;

	/// <summary>
	/// Index 0 colours the clicked icon and index 1 colours every other icon, so at least two
	/// entries are needed.
	/// </summary>
	public Color[] cols;

    List<string> ansArr;

    List<int> uniqueNumbers;
    // let's keep this limited to 4 numbers
    int maxNumbers = 4;
    public List<int> finishedList;

    public GameObject[] btns;



    // Use this for initialization
    void Start () {
        uniqueNumbers = new List<int>();
        finishedList = new List<int>();

        // This must run before the next lines, which index finishedList; ansArr must already hold
        // four entries here or the lookup throws.
        GenerateRandomList();
        anim = pnl.gameObject.GetComponent<Animator>();
        a.text = gameObject.GetComponent<ExistingDBScript>().ansArr[finishedList[0]];
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Cont(GameObject obj){
        SoundEffectsHelper.Instance.MakeShootSound();
		// change pic.. ...
		
		// 0-3 // top
		for (int i = 0; i < obj.transform.parent.childCount-1; ++i)
		{
			// The loop stops at childCount-1, so the parent's last child is never recoloured.
			if (obj.transform.parent.GetChild (i).gameObject == obj) {
				obj.transform.parent.GetChild (i).GetComponent<Image> ().color = cols[0];
			} else {
				obj.transform.parent.GetChild (i).GetComponent<Image> ().color = cols[1];
			}
		}

        // move the answer to parallel.. the options..
        if (obj.gameObject.name == "icon1") {
            a.text = gameObject.GetComponent<ExistingDBScript>().ansArr[finishedList[0]];
        } else if(obj.gameObject.name == "icon2") {
            a.text = gameObject.GetComponent<ExistingDBScript>().ansArr[finishedList[1]];
        } else if(obj.gameObject.name == "icon3") {
            a.text = gameObject.GetComponent<ExistingDBScript>().ansArr[finishedList[2]];
        } else if(obj.gameObject.name == "icon4") {
            a.text = gameObject.GetComponent<ExistingDBScript>().ansArr[finishedList[3]];
        }

        anim.SetBool("isHidden", true);
        anim.SetBool("is", false);
		Invoke ("Return", 1f);
    }

    public void Return() {
        anim.SetBool("is", true);
    }

	public void CheckRight(Text txt){
        SoundEffectsHelper.Instance.MakeShootSound();
        if (txt.text == gameObject.GetComponent<ExistingDBScript>().a1){

            SoundEffectsHelper.Instance.MakeHit();
            txt.transform.parent.GetComponent<Image>().color = Color.gray;

				// the next question
            gameObject.GetComponent<QuestionControl>().Asked();

            gameObject.GetComponent<Score>().headAnim();

		} else {

            // the heart anim..
            Debug.Log(PlayerPrefs.GetInt("lifeCount"));
            // Lives are tested before the cost is taken, so a wrong answer at 3 still passes and
            // leaves -5; the next wrong answer sees a negative count and calls Die.
            if (PlayerPrefs.GetInt ("lifeCount") >= 0) {
				gameObject.GetComponent<Score>().headAnim();
                SoundEffectsHelper.Instance.MakeHit2();
							

					txt.transform.parent.GetComponent<Image> ().color = Color.red;

					// take lives away
				int lifeCount = PlayerPrefs.GetInt ("lifeCount");
					lifeCount -= 8;
					Debug.Log (lifeCount);
					PlayerPrefs.SetInt ("lifeCount", lifeCount);
					PlayerPrefs.Save ();
					Invoke ("retu", 0.3f); 

				} else {

                    // die
                    gameObject.GetComponent<otherControl>().Die();
					
				}
		}
		
		
	}

    /// <summary>
    /// Same life rule as a wrong answer, but it costs 5 and changes no colour: from 4 it leaves -1,
    /// and the next charge calls Die.
    /// </summary>
    public void SolveHelper() {
        // check... 
        if (PlayerPrefs.GetInt("lifeCount") >= 0) {
            gameObject.GetComponent<Score>().headAnim();

            // take lives away
            int lifeCount = PlayerPrefs.GetInt("lifeCount");
            lifeCount -= 5;
            Debug.Log(lifeCount);
            PlayerPrefs.SetInt("lifeCount", lifeCount);
            PlayerPrefs.Save();
            Invoke("retu", 0.3f);

        } else {

            // die
            gameObject.GetComponent<otherControl>().Die();

        }
    }

    public void retu() {
        gameObject.GetComponent<Score>().headAnimNo();

        btns[0].SetActive(false);
        btns[1].SetActive(false);
        btns[2].SetActive(false);
        btns[3].SetActive(false);
        // Cont marks btns[0] as selected, plays the click sound and restarts the panel animation;
        // the text it sets is replaced two lines below by ansArr[0], which does not go through the
        // shuffle.
        Cont(btns[0]);

        // set all to normal..
        a.transform.parent.GetComponent<Image>().color = Color.grey;

        // set to first element of arr
        a.text = gameObject.GetComponent<ExistingDBScript>().ansArr[0];

    }

    #region ansRandomCalculate
    public void GenerateRandomList()
    {
        for (var i = 0; i < maxNumbers; ++i)
        {
            uniqueNumbers.Add(i);
        }

        for (var i = 0; i < maxNumbers; ++i)
        {
            
            // Random.Range with ints excludes its upper bound, so any remaining value can be
            // drawn, and removing it means each value appears once. Example: from [0,1,2,3],
            // drawing index 2 adds 2 and leaves [0,1,3].
            int X = uniqueNumbers[Random.Range(0, uniqueNumbers.Count)];
            finishedList.Add(X);
            uniqueNumbers.Remove(X);
        }
    }
    #endregion
}
