/*
 * Checks the main menu through typed commands and what they print: its buttons and music, the
 * music and sound toggles kept in PlayerPrefs, the links, and the exit pop-up. It also walks the
 * practice and two-player screens that lead into the Play scene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Menu_shows_its_buttons_and_plays_music_when_on()
	{
		Assert.Contains("plays bg_music", Game.Start());
		string screen = Game.Run("show");
		foreach (string drawn in new[] { "texture bg 0,0,1280,800", "label \"\" 60,40,447,263", "button btn_play ", "button btn_practice ", "button btn_Privacy ", "button btn_rate ", "button btn_more_game ", "button music_on ", "button sound_on ", "button exit_guistyle " })
			Assert.Contains(drawn, screen);
		// With music stored as 1, loading the menu prints no play line.
		Assert.DoesNotContain("plays", Game.Start(music: 1));

		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Main rebuilds the menu itself. "click 10" lacks a y value, so it fails as a bad command
		// and the loop reads on until input ends.
		Console.SetIn(new StringReader("click 10\nwait 2\nshow\n"));
		Console.SetOut(output);
		try
		{
			Program.Main();
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("bad command: click 10\n", output.ToString());
		Assert.Contains("button btn_play", output.ToString());
	}

	[Fact]
	public void Music_and_sound_buttons_keep_their_settings()
	{
		Game.Start();
		// The music button stores 1 and stops the menu music; clicking it again stores 0 and plays
		// the music.
		Assert.Equal("sound click_sound\nstops bg_music\n", Game.Run("click 860 670"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Contains("button music_off", Game.Run("wait 0.02", "show"));
		Assert.Contains("plays bg_music", Game.Run("click 860 670"));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));

		// While sound is stored as 1, clicks print no click sound, as the privacy click below
		// shows.
		Assert.Equal("", Game.Run("click 960 670"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("url https://studio.example/privacy/\n", Game.Run("click 900 560"));
		Assert.Equal("", Game.Run("click 960 670"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void Privacy_and_more_games_open_their_pages_and_rate_clicks()
	{
		Game.Start();
		Assert.Equal("sound click_sound\nurl https://studio.example/privacy/\n", Game.Run("click 900 560"));
		Assert.Equal("sound click_sound\nurl https://play.google.com/store/apps/developer?id=ExampleGames&hl=en\n", Game.Run("click 1150 705"));
		Assert.Equal("sound click_sound\n", Game.Run("click 1000 630"));
	}

	[Fact]
	public void Exit_shows_the_pop_up_whose_no_closes_it_and_yes_quits()
	{
		Game.Start();
		Assert.Contains("ad ShowInterstitial", Game.Run("click 1060 670"));
		string popup = Game.Run("wait 0.02", "show");
		// While the pop-up is open, the menu buttons are not drawn.
		Assert.Contains("button ys 401,451,200,80", popup);
		Assert.DoesNotContain("btn_play", popup);
		Game.Run("click 781 491", "wait 0.02");
		Assert.Contains("button btn_play", Game.Run("show"));

		Game.Run("click 1060 670");
		// Yes prints quit and sets Player.quit, which ends Main's reading loop.
		Assert.Equal("quit\n", Game.Run("click 501 491"));
		Assert.True(Player.quit);
	}

	[Fact]
	public void Practice_shows_the_info_screen_and_next_loads_play()
	{
		Game.Start();
		Game.Run("click 900 460", "wait 0.02");
		Assert.Equal(0, Global.mode);
		Assert.Contains("texture pbg", Game.Run("show"));
		string next = Game.Run("click 1100 750");
		// Next shows an interstitial before it loads Play.
		Assert.StartsWith("ad ShowInterstitial\nscene Play\n", next);
		Assert.Equal("Play", Application.loadedLevelName);
	}

	[Fact]
	public void Two_players_give_names_and_countries_and_start_the_play_scene()
	{
		Game.Start();
		Game.Run("click 900 350");
		Assert.Equal(1, Global.mode);
		Assert.DoesNotContain("button next", Game.Run("type Al", "show"));
		// A two-letter name does not bring up next, but a longer one does.
		Assert.Contains("button next", Game.Run("type Alexander Higgins", "show"));
		Game.Run("click 1100 750", "click 300 250");
		// Only the first word of the typed name is stored.
		Assert.Equal("Alexander", PlayerPrefs.GetString("p1n", ""));
		// The country clicks store 4 for the first player and 2 for the second, and the versus
		// screen draws them as flags4 and flags2.
		Assert.Equal(4, Global.p1);
		Game.Run("type Bob", "click 1100 750", "click 1100 450", "wait 0.02");
		Assert.Equal("Bob", PlayerPrefs.GetString("p2n", ""));
		Assert.Equal(2, Global.p2);
		string vs = Game.Run("show");
		foreach (string drawn in new[] { "texture flags4 180,254", "texture flags2 680,254", "label \"VS\"", "label \"Alexander\"", "label \"Bob\"" })
			Assert.Contains(drawn, vs);

		Assert.StartsWith("ad ShowInterstitial\nscene Play\n", Game.Run("click 1100 750"));
		string play = Game.Run("show");
		foreach (string drawn in new[] { "label \"Place your CueBall...\"", "object manna(Clone) (-22.30, -1.54, 5.15)", "object yellow(Clone)", "object black(Clone)", "object red10" })
			Assert.Contains(drawn, play);

		Program.Start();
		Game.Run("click 900 350", "wait 0.02");
		// Reloading and coming back to the two-player screen fills the field with the stored first
		// name.
		Assert.Contains("field \"Alexander\"", Game.Run("show"));
	}
}
