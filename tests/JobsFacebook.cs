// Facebook through the start, signed in with a local user file (GAME_FB_USER): the friends screen,
// invites, the shares of a record and of an unlock, the top friends on the ready screen and a
// friend's score met during a run; and, without the file, no friends screen.
using System;
using System.IO;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class JobsFacebook : IDisposable
{
	// Six friends, two of them playing (Marta 4, Tomas 12).
	const string User = "{\"id\":\"1\",\"name\":\"Ana\",\"friends\":["
		+ "{\"id\":\"2\",\"name\":\"Luis\"},{\"id\":\"3\",\"name\":\"Marta\"},{\"id\":\"4\",\"name\":\"Pablo\"},"
		+ "{\"id\":\"5\",\"name\":\"Sara\"},{\"id\":\"6\",\"name\":\"Tomas\"},{\"id\":\"7\",\"name\":\"Ursula\"}],"
		+ "\"scores\":[{\"id\":\"3\",\"score\":4},{\"id\":\"6\",\"score\":12}]}";

	readonly string m_UserFile;
	readonly StringWriter m_Console = new StringWriter();
	readonly TextWriter m_OldConsole = Console.Out;

	public JobsFacebook()
	{
		string dir = Path.Combine(Path.GetTempPath(), "gametests", "fb" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		m_UserFile = Path.Combine(dir, "user.json");
		File.WriteAllText(m_UserFile, User);
		// What the Facebook stand-in posts is printed.
		Console.SetOut(m_Console);
	}

	public void Dispose()
	{
		Console.SetOut(m_OldConsole);
		Environment.SetEnvironmentVariable("GAME_FB_USER", null);
	}

	// A launch signed in as the file's user (the setting is read at launch), in a new save folder
	// or on the last one.
	void SignedIn(bool fresh = true)
	{
		Environment.SetEnvironmentVariable("GAME_FB_USER", m_UserFile);
		if (fresh)
			Game.Fresh();
		else
			Game.Relaunch();
		Environment.SetEnvironmentVariable("GAME_FB_USER", null);
		Assert.True(FB.IsLoggedIn);
	}

	static string[] Names()
	{
		return new[] { Player.Text("Nombre_1"), Player.Text("Nombre_2"), Player.Text("Nombre_3"), Player.Text("Nombre_4") };
	}

	static int Count(string text, string part)
	{
		int n = 0;
		for (int i = text.IndexOf(part); i >= 0; i = text.IndexOf(part, i + 1))
			n++;
		return n;
	}

	[Fact]
	public void Friends_FourAPage_PlayersMarked_InvitePostsOnce()
	{
		SignedIn();
		Player.Type("tap Friends_Btn");
		Assert.Equal("FriendsScreen", Game.Screen);
		Assert.Equal(new[] { "Luis", "Marta (4)", "Pablo", "Sara" }, Names());
		Assert.Equal("1/2", Player.Text("Pagina"));
		// A player is marked with an icon, the others can be invited.
		Assert.True(Game.Shown("Icono_2"));
		Assert.False(Game.Shown("InvitaAmigo_2"));
		Assert.True(Game.Shown("InvitaAmigo_1"));

		Player.Type("tap Friend_Down_Btn");
		Assert.Equal(new[] { "Tomas (12)", "Ursula", "", "" }, Names());
		Assert.Equal("2/2", Player.Text("Pagina"));
		Assert.False(Game.Shown("InvitaAmigo_3"));
		Player.Type("tap Friend_Up_Btn");
		Assert.Equal(new[] { "Luis", "Marta (4)", "Pablo", "Sara" }, Names());
		Assert.Equal("1/2", Player.Text("Pagina"));

		// A friend once invited is not invited again.
		Player.Type("tap InvitaAmigo_1", "wait 5", "tap InvitaAmigo_1", "wait 5");
		Assert.Equal(1, Count(m_Console.ToString(), "FB.Feed to '2'"));
		Assert.Equal("{}", FriendsScreen.m_UltimaRespuestaFB);

		// The invites belong to the friends screen.
		Player.Type("tap Friends_Restart_Btn");
		Assert.Equal("MainScreen", Game.Screen);
		Assert.False(Game.Shown("InvitaAmigo_3"));
	}

	[Fact]
	public void Run_TopFriendsReady_FriendScorePopup_RecordAndUnlockShared()
	{
		SignedIn();
		// The ready screen shows the best scores, the friends' and the user's own (0).
		Player.Type("tap Start_Btn", "wait 10");
		Assert.Equal("ReadyScreen", Game.Screen);
		Assert.Equal(new[] { "12", "4", "0" }, new[] { Player.Text("TopPuntos_1"), Player.Text("TopPuntos_2"), Player.Text("TopPuntos_3") });
		Assert.True(Scene.Find("TopAmigo_1").GetComponent<MeshRenderer>().enabled);

		// Meeting Marta's 4 columns shows her popup with the score.
		Player.Type("jump");
		Assert.True(Player.Fly(3000, () => GameManager.m_contadorColum == 4), Game.Status);
		Player.Type("wait 1");
		GameObject popup = Scene.Find("TopFriendPlaying(Clone)");
		Assert.NotNull(popup);
		Assert.Equal("4", popup.transform.FindChild("Label Playing Points").GetComponent<TextMesh>().text);

		// On to the first diamond (50 stars), then a fall ends the run with a new record.
		Assert.True(Player.Fly(8000, () => GameManager.m_contadorDiamonts > 0), Game.Status);
		Assert.True(Game.RunUntil(() => Game.Screen == "ScreenDiamonds", 600), Game.Status);
		Player.Type("tap Salir_diamant_btn", "wait 5");
		Assert.Equal("RestartScreen", Game.Screen);
		int record = GameManager.m_contadorColum;
		Assert.Equal(record, GameManager.m_CurrentRecord);
		Assert.Contains("New Record!! | ¡¡ Ana has surpassed his own record, " + record + " points", m_Console.ToString());
		Assert.True(Game.Shown("Share_New_Record_btn"));
		// The record is published to the user's scores.
		JsonNode mine = JsonNode.Parse(File.ReadAllText(m_UserFile))["scores"][2];
		Assert.Equal("1", mine["id"].ToString());
		Assert.Equal(record, (int)mine["score"]);

		// Unlocking Batpig for the diamond shares the unlock.
		Player.Type("tap MainMenu_Btn", "tap Select_Btn", "tap Next_Player_Btn", "tap Unlock_Batpig_Btn", "tap Si_Comprar_Btn", "wait 5");
		Assert.Equal(0, GameManager.m_PersonajeBloqueado[1]);
		Assert.Contains("Batpig unlocked | Ana", m_Console.ToString());
		// The purchase is saved too.
		SignedIn(false);
		Assert.Equal(0, GameManager.m_PersonajeBloqueado[1]);
		Assert.Equal(0, GameManager.m_contadorDiamonts);
	}

	[Fact]
	public void NotSignedIn_NoFriendsScreen()
	{
		Game.Fresh();
		Assert.False(Game.Shown("Friends_Btn"));
		Player.Type("tap Friends_Btn", "wait 5");
		Assert.Equal("MainScreen", Game.Screen);
	}
}
