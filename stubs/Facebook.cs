// Stand-in for Facebook's SDK for Unity, a sign-in service that is not rebuilt: it acts on a
// stand-in account that the host hands it, and has no network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Web;
using UnityEngine;

public class FBResult
{
    public string Error, Text;
    public Texture2D Texture;
}

public static class FB
{
    static Dictionary<string, string> account;
    static Action<bool> onHideUnity;

    /// <summary>The stand-in account's fields, such as first_name and id; with none, every login is cancelled.</summary>
    public static Dictionary<string, string> Account { get => account; set { account = value; IsLoggedIn = false; } }
    public static bool IsLoggedIn { get; private set; }

    public static void Init(Action onInit, Action<bool> onHideUnity)
    {
        FB.onHideUnity = onHideUnity;
        onInit();
    }

    public static void Login(string scope, Action<FBResult> callback)
    {
        // The login dialog covers the game.
        onHideUnity(false);
        IsLoggedIn = account != null;
        onHideUnity(true);
        // The callback runs before Login returns, while the SDK calls it later, after its dialog
        // closes.
        callback(new FBResult { Error = IsLoggedIn ? null : "login cancelled" });
    }

    public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback)
    {
        if (!IsLoggedIn) { callback(new FBResult { Error = "not logged in" }); return; }
        var args = HttpUtility.ParseQueryString(query.Substring(query.IndexOf('?') + 1));
        if (query.Contains("/picture"))
            callback(new FBResult { Texture = new Texture2D(int.Parse(args["width"]), int.Parse(args["height"])) });
        else
            callback(new FBResult { Text = JsonSerializer.Serialize(args["fields"].Split(',').Where(account.ContainsKey).ToDictionary(f => f, f => account[f])) });
    }

    public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
        string picture, string mediaSource, string actionName, string actionLink, string reference,
        Dictionary<string, string[]> properties, Action<FBResult> callback)
    {
        // Only logs the link name and link: nothing is posted and the callback is never invoked,
        // unlike the SDK, which shows a feed dialog and reports through the callback.
        Debug.Log("feed: " + linkName + " " + link);
    }
}

namespace Facebook
{
    public enum HttpMethod { GET }
}

namespace Facebook.MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json) => Value(JsonDocument.Parse(json).RootElement);

        static object Value(JsonElement e) => e.ValueKind switch
        {
            JsonValueKind.Object => e.EnumerateObject().ToDictionary(p => p.Name, p => Value(p.Value)),
            JsonValueKind.Array => e.EnumerateArray().Select(Value).ToList(),
            JsonValueKind.String => e.GetString(),
            JsonValueKind.Number => e.TryGetInt64(out var l) ? (object)l : e.GetDouble(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            _ => null,
        };
    }
}
