/*
 * Runs a three-minute revive timer: Die stores an end time in PlayerPrefs once lives run out, and
 * Update counts down to it each frame. State lives in the PlayerPrefs keys isDie and endTime, so
 * Start can reopen the reload panel after a scene load. When the time is up, ten lives are added
 * and the scene reloads.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class otherControl : MonoBehaviour {

	private int lifeNum;


	public Text reloadTxt;
	public GameObject reloadObj;


	public long startTime;
	public long endTime;
	private long converted ;
	private long timeDiff ;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt ("isDie") == 1){
			reloadObj.SetActive(true);
		}
		else{
			reloadObj.SetActive(false);
		}
			
	}
	
	// Update is called once per frame
	void Update () {
		lifeNum = gameObject.GetComponent<Score>().lifeString;
		converted = Convert.ToInt64(PlayerPrefs.GetString("endTime","4294967296"));
		// Dividing ticks by TicksPerSecond gives whole seconds, so timeDiff is seconds left; right
		// after Die it is 180 and shows 3:00.
		timeDiff = converted - DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
		if(PlayerPrefs.GetInt ("isDie") == 1){
			reloadTxt.text = string.Format("{0}:{1:00}", (int)timeDiff / 60, (int)timeDiff % 60)  +" - Mins ";
		}
		// The reset happens only while the reload panel is active, so the clock running out does
		// nothing until Start or Die shows that panel.
		if(reloadObj.activeSelf && timeDiff <= 0 ){
			PlayerPrefs.SetInt("isDie",0);
			int lifeCount = PlayerPrefs.GetInt("lifeCount");
			PlayerPrefs.SetInt("lifeCount" , lifeCount + 10);
			PlayerPrefs.Save();
			Application.LoadLevel (Application.loadedLevel);
		}



		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel ("introScene");
		}
	}

	public void Die(){
		// Update copies lifeNum from Score every frame, and the timer starts only when it is zero
		// or less.
		if(lifeNum <= 0){
			PlayerPrefs.SetInt("isDie",1);
			startTime = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
			endTime = startTime + 180;
			PlayerPrefs.SetString("startTime", startTime.ToString());
			PlayerPrefs.SetString("endTime", endTime.ToString());
			PlayerPrefs.Save();
			reloadObj.SetActive(true);
		}
	}

	public void other(){
		Debug.Log("fg");
		reloadObj.SetActive(true);
	}
	public void Back(){
		Application.LoadLevel("introScene");
	}
}
