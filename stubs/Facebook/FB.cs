// Stand-in for the Facebook SDK (FB): signs in only where the setting GAME_FB_USER names a local
// JSON file with the user, friends and scores, answers from that file, writes a published score
// back to it and prints what Feed and AppRequest would post. No network. Not the real SDK.
using System;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

// The user file:
// {"id":"1","name":"Ana","friends":[{"id":"2","name":"Luis"}],"scores":[{"id":"2","score":40}]}
// Answers: "/me" {"id","name"}; "/me/friends" {"data":friends}; "/app/scores" {"data":scores}.
public static class FB
{
	private static string m_File;

	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; } = string.Empty;
	public static string AccessToken { get; private set; } = string.Empty;

	// Takes the user file from the setting and starts signed out.
	public static void Init(Action onInitComplete)
	{
		m_File = Environment.GetEnvironmentVariable("GAME_FB_USER");
		IsLoggedIn = false;
		UserId = string.Empty;
		AccessToken = string.Empty;
		if (onInitComplete != null)
		{
			onInitComplete();
		}
	}

	// Signs in as the file's user; without a readable file it stays signed out.
	public static void Login(FacebookDelegate callback)
	{
		JsonNode user = ReadUser();
		if (user != null && user["id"] != null)
		{
			IsLoggedIn = true;
			UserId = user["id"].ToString();
			AccessToken = "local";
			Answer(callback, "{}");
		}
		else
		{
			Answer(callback, "{\"error\":\"not signed in\"}");
		}
	}

	// Answers "/me", "/me/friends" and "/app/scores" from the user file.
	public static void API(string query, FacebookDelegate callback)
	{
		JsonNode user = IsLoggedIn ? ReadUser() : null;
		if (user == null)
		{
			Answer(callback, "{\"error\":\"not signed in\"}");
		}
		else if (query == "/me")
		{
			JsonObject me = new JsonObject();
			me["id"] = UserId;
			me["name"] = user["name"] == null ? string.Empty : user["name"].ToString();
			Answer(callback, me.ToJsonString());
		}
		else if (query == "/me/friends")
		{
			Answer(callback, Data(user["friends"]));
		}
		else if (query == "/app/scores")
		{
			Answer(callback, Data(user["scores"]));
		}
		else
		{
			Answer(callback, "{\"error\":\"unknown query\"}");
		}
	}

	// Sets the user's entry in the file's scores (adding it if missing) and writes the file back.
	public static void PublishScore(int score)
	{
		JsonNode user = IsLoggedIn ? ReadUser() : null;
		if (user == null)
		{
			return;
		}
		JsonArray scores = user["scores"] as JsonArray;
		if (scores == null)
		{
			scores = new JsonArray();
			user["scores"] = scores;
		}
		JsonNode mine = null;
		foreach (JsonNode entry in scores)
		{
			if (entry != null && entry["id"] != null && entry["id"].ToString() == UserId)
			{
				mine = entry;
			}
		}
		if (mine == null)
		{
			mine = new JsonObject();
			mine["id"] = UserId;
			scores.Add(mine);
		}
		mine["score"] = score;
		File.WriteAllText(m_File, user.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
	}

	// Prints the post instead of sending it.
	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, object properties, FacebookDelegate callback)
	{
		Console.WriteLine("FB.Feed to '" + toId + "': " + linkName + " | " + linkCaption + " | " + linkDescription + " | " + link + " | " + picture);
		Answer(callback, "{}");
	}

	// Prints the request instead of sending it.
	public static void AppRequest(string message, string[] to, string[] filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		Console.WriteLine("FB.AppRequest: " + title + " | " + message);
		Answer(callback, "{}");
	}

	private static JsonNode ReadUser()
	{
		if (string.IsNullOrEmpty(m_File) || !File.Exists(m_File))
		{
			return null;
		}
		try
		{
			return JsonNode.Parse(File.ReadAllText(m_File));
		}
		catch (JsonException e)
		{
			Console.WriteLine("FB: " + m_File + ": " + e.Message);
			return null;
		}
	}

	private static string Data(JsonNode list)
	{
		JsonObject answer = new JsonObject();
		answer["data"] = list == null ? new JsonArray() : list.DeepClone();
		return answer.ToJsonString();
	}

	private static void Answer(FacebookDelegate callback, string text)
	{
		if (callback != null)
		{
			callback(new FBResult(text));
		}
	}
}
