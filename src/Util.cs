using System.Collections.Generic;
using Facebook.MiniJSON;

public static class Util {

	/// <summary>
	/// The Graph API path of that id's picture at that size.
	/// </summary>
	public static string GetPictureURL(string facebookID, int width, int height){
		return string.Format("/{0}/picture?width={1}&height={2}", facebookID, width, height);
	}

	public static Dictionary<string, string> DeserializeJSONProfile(string response){
		Dictionary<string, string> profile = new Dictionary<string, string>();
		Dictionary<string, object> fields = (Dictionary<string, object>)Json.Deserialize(response);
		foreach (var field in fields) {
			profile[field.Key] = field.Value.ToString();
		}
		return profile;
	}
}
