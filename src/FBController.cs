/*
 * Drives the Facebook SDK login screen: Start initializes the SDK, and both the init callback and
 * the login callback read FB.IsLoggedIn to show either the logged-in or the logged-out panel. When
 * the player is logged in, two API calls fetch a 128 by 128 profile picture and the first name for
 * the avatar and the greeting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FBController : MonoBehaviour {

	public GameObject LoginPnl;
	public GameObject NotLoginPnl;
	public GameObject FBAvatar;
	public GameObject FBName;

	Dictionary<string,string> profile;

	public GameObject Wait;

	// Use this for initialization
	void Start () {
		FB.Init (SetInit, OnHideUnity);		
	}

	private void SetInit()
	{
		Debug.Log ("fb init done");
		if (FB.IsLoggedIn) {
			Debug.Log ("fb is logged in");
			DealWithFBMenu (true);
		} else {
			DealWithFBMenu (false);
		}
	}

	private void OnHideUnity(bool IsGameShown)
	{
		if (!IsGameShown) {
			// A time scale of zero pauses time-driven play while the SDK's interface hides the
			// game.
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}

	public void FBLogin()
	{
		FB.Login ("email,publish_actions", AuthCallBack);
	}

	void AuthCallBack (FBResult result){
		// This goes by the login state, not by the result object, so any failed login shows the
		// logged-out panel.
		if (FB.IsLoggedIn) {
			Debug.Log ("fb login work");
			DealWithFBMenu (true);
		} else {
			Debug.Log ("fb login fail");
			DealWithFBMenu (false);
		}
	}

	void DealWithFBMenu(bool isLoggedIn){
		if (isLoggedIn) {

			Wait.SetActive (false);

			LoginPnl.SetActive (true);
			NotLoginPnl.SetActive (false);

			FB.API (Util.GetPictureURL("me", 128,128), Facebook.HttpMethod.GET, DealWithProfilePicture);
			FB.API ("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealWithUserName);
		} else {

			Wait.SetActive (false);

			LoginPnl.SetActive (false);
			NotLoginPnl.SetActive (true);
		}
	}

	void DealWithProfilePicture(FBResult result){
		if (result.Error != null) {
			Debug.Log ("problem with getting profile pictures");
			// Repeats the same request with this callback, so it keeps retrying until one
			// succeeds.
			FB.API (Util.GetPictureURL("me", 128,128), Facebook.HttpMethod.GET, DealWithProfilePicture);
			return;
		}

		Image ProfilePic = FBAvatar.GetComponent<Image> ();

		if (ProfilePic != null) {
			// Takes the bottom-left 128 by 128 area of the returned texture, with the pivot at
			// that corner.
			ProfilePic.sprite = Sprite.Create(result.Texture, new Rect (0, 0, 128, 128), new Vector2 (0, 0));
		}
	}

	void DealWithUserName(FBResult result){
		if (result.Error != null) {
			Debug.Log ("problem with getting user name");
			FB.API ("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealWithUserName);
			return;
		}

		profile = Util.DeserializeJSONProfile (result.Text);
		Text Username = FBName.GetComponent<Text> ();
		// The indexer throws if the parsed profile has no first_name.
		Username.text = "Welcome, " + profile["first_name"];
	}

	public void Support(){
		FB.Feed (

			string.Empty, 
			"https://apps.facebook.com/games/?fbs=-1&app_id=YOUR_APP_ID", 
			"Medical Cases Challenge", 
			"Medical Cases Challenge", 
			string.Empty, 
			"http://images.example/uploadedImages/Content/Stores/credentialing.jpg", 
			string.Empty, 
			string.Empty, 
			string.Empty, 
			string.Empty, 
			null, 
			null);


	}

}
