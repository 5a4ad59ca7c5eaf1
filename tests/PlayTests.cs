/*
 * Plays whole shots through typed commands in practice and two-player games, then checks
 * Controller state and what is drawn. It covers ball in hand, aiming, power and strike, first
 * contacts, fouls and pots with their scores, and turns. The last test follows the colours after
 * the last red through to the end of the game.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
	static readonly Vector3 centre = new Vector3(-20.3f, -1.535591f, 6.15f);

	[Fact]
	public void Ball_in_hand_stays_in_the_D_and_done_frees_the_balls_and_starts_aiming()
	{
		Game.Start();
		Game.Run("click 900 460", "click 1100 750");
		Transform cue = Game.Find("manna(Clone)").transform;
		Game.Run("touch moved 600 400 -10 0");
		// A drag of -10 moves the cue ball by -0.08 in x, from -22.30 to -22.38.
		Assert.Equal(-22.38f, cue.position.x, 3);
		foreach (string move in new[] { "touch moved 600 400 10 10", "touch moved 600 400 -10 -10" })
			for (int i = 0; i < 80; i++)
			{
				Game.Run(move);
				// Across eighty drags each way, the ball stays at x -20.3 or less and within 4 of
				// centre; the 4.001 allows for rounding.
				Assert.True(cue.position.x <= -20.3f);
				Assert.True(Vector3.Distance(cue.position, centre) <= 4.001f);
			}
		Assert.Equal(RigidbodyConstraints.FreezeAll, Game.Find("red1").GetComponent<Rigidbody>().constraints);
		Assert.Null(Game.Find("Cue Stick"));

		Game.Run("click 1100 60", "wait 0.02");
		Assert.Equal(RigidbodyConstraints.None, Game.Find("red1").GetComponent<Rigidbody>().constraints);
		Transform stick = Game.Find("Cue Stick").transform;
		// Done frees the balls and places the stick and the camera 12 behind the cue ball in x, on
		// its z.
		Assert.Equal(cue.position.x - 12, stick.position.x, 3);
		Assert.Equal(cue.position.z, stick.position.z, 3);
		Assert.Equal(cue.position.x - 12, Camera.main.transform.position.x, 3);
		Assert.Null(Game.Find("Top Camera"));
		Assert.DoesNotContain("Place your CueBall", Game.Run("show"));
	}

	[Fact]
	public void A_finger_drag_turns_the_camera_and_the_stick_around_the_cue_ball()
	{
		Game.Practice();
		Transform cam = Camera.main.transform;
		Transform stick = Game.Find("Cue Stick").transform;
		Vector3 cue = Game.Find("manna(Clone)").transform.position;
		float reach = Vector3.Distance(stick.position, cue);
		Game.Run("touch began 600 400 0 0", "touch moved 700 400 100 0", "touch moved 800 400 100 0", "touch ended 800 400 0 0");
		// The 200 pixels of drag turn the camera from 90 to 90.5 and the stick from 270 to 270.5.
		// The stick keeps its distance from the cue ball, so it turns around it.
		Assert.Equal(90.5f, cam.eulerAngles.y, 2);
		Assert.Equal(270.5f, stick.eulerAngles.y, 2);
		Assert.Equal(reach, Vector3.Distance(stick.position, cue), 3);
	}

	[Fact]
	public void Holding_the_hit_button_sets_the_power_and_the_release_plays_the_shot()
	{
		Game.Practice();
		Assert.Contains("Y0", Game.Run("hold 1150 680 20"));
		Assert.Equal(2f, Controller.power, 3);
		Game.Run("wait 0.5");
		// Half a second after the release, the stick moves at 24 times the aim direction in x.
		Assert.Equal(24 * Controller.dir.x, Game.Find("Cue Stick").GetComponent<Rigidbody>().velocity.x, 2);
		Assert.Equal(800, Controller.clevel);
		Game.Run("wait 3");
		Assert.Equal("(-6.50, 45.00, -20.00) (60.00, 0.00, 0.00)", Camera.main.transform.position + " " + Camera.main.transform.eulerAngles);

		Game.Run("trigger manna(Clone) Cue Stick", "wait 5");
		Game.Shot();
		// clevel falls by 200 with each shot, from 800 to 600 to 400, and then stays at 400.
		Assert.Equal(600, Controller.clevel);
		Game.Shot();
		Assert.Equal(400, Controller.clevel);
		Game.Shot();
		Assert.Equal(400, Controller.clevel);
	}

	[Fact]
	public void The_strike_drives_the_cue_ball_and_the_turn_ends_two_seconds_after_all_rest()
	{
		Game.Practice();
		Game.Run("hold 1150 680 20", "wait 0.5", "trigger manna(Clone) Cue Stick");
		Rigidbody cue = Game.Find("manna(Clone)").GetComponent<Rigidbody>();
		// With power 2 and clevel 800, the push is 2 * 800 / 1.5 * 0.94 = about 1002.7 times the
		// step, along the aim direction.
		float push = Controller.power * Controller.clevel / 1.5f * Player.step * 0.94f;
		Assert.Equal(Controller.dir.x * push, cue.velocity.x, 3);
		Assert.Equal(Controller.dir.z * push, cue.velocity.z, 3);
		Assert.Null(Game.Find("Cue Stick"));
		Game.Run("wait 2");
		// The balls are at rest within two seconds, yet the stick comes back only two seconds
		// after that.
		Assert.Equal(0, cue.velocity.magnitude);
		Assert.Null(Game.Find("Cue Stick"));
		Game.Run("wait 2");
		Assert.NotNull(Game.Find("Cue Stick"));
		Assert.Equal(cue.transform.position.x - 12, Camera.main.transform.position.x, 3);
	}

	[Fact]
	public void First_contact_decides_a_good_shot_or_a_foul()
	{
		Game.Practice();
		string good = Game.Shot("collide manna(Clone) red1", "collide manna(Clone) blue(Clone)");
		// When a red comes first, the good-shot line prints between the two contact sounds and the
		// score stays 0.
		Assert.Contains("sound b2b\nSAHI SHOTTT\nsound b2b\n", good);
		Assert.DoesNotContain("GALAT", good);
		Assert.DoesNotContain("FOUL", good);
		Assert.Contains("label \"0\"", Game.Run("show"));

		Game.Practice();
		string wrong = Game.Shot("collide manna(Clone) blue(Clone)", "wait 0.1", "show");
		// A colour hit first is a foul that costs 5 here and shows the fool picture; no contact at
		// all costs 4.
		Assert.Contains("GALAT SHOTTT", wrong);
		Assert.Contains("texture fool", wrong);
		Assert.Contains("label \"-5\"", Game.Run("show"));

		Game.Practice();
		Assert.Contains("FOULLLLL", Game.Shot());
		Assert.Contains("label \"-4\"", Game.Run("show"));

		Game.Practice();
		Game.Shot("collide manna(Clone) red1", "trigger pocket1 red1");
		Assert.True(Controller.any);
		Assert.Equal("sound side\n", Game.Run("collide manna(Clone) border"));
		PlayerPrefs.SetInt("sound", 1);
		// With sound stored as 1, the contact sound is gone and only the good-shot line prints.
		Assert.Equal("SAHI SHOTTT\n", Game.Run("collide manna(Clone) green(Clone)"));
		Assert.True(Controller.tgre);
	}

	[Theory]
	[InlineData("yellow(Clone)", 4)]
	[InlineData("blue(Clone)", 5)]
	[InlineData("pink(Clone)", 6)]
	[InlineData("black(Clone)", 7)]
	public void A_wrong_ball_first_costs_the_higher_value(string first, int penalty)
	{
		Game.Practice();
		Game.Run("hold 1150 680 20", "trigger manna(Clone) Cue Stick", "collide manna(Clone) " + first);
		Assert.Equal(penalty, Controller.minus);
		Game.Run("trigger pocket1 yellow(Clone)", "wait 5");
		// The later yellow pot leaves the shown penalty as it was.
		Assert.Contains("label \"-" + penalty + "\"", Game.Run("show"));
	}

	[Fact]
	public void Pots_score_respot_or_cost_and_the_potted_cue_ball_comes_back_in_hand()
	{
		Game.Practice();
		Game.Shot("collide manna(Clone) red1", "trigger pocket3 red1");
		Assert.Equal(9, Game.Find("laal").transform.childCount);
		Assert.Contains("label \"1\"", Game.Run("show"));
		Assert.True(Controller.any);

		Game.Shot("collide manna(Clone) blue(Clone)", "trigger pocket2 blue(Clone)");
		Assert.Contains("label \"6\"", Game.Run("show"));
		// A colour potted while reds remain adds its value, 5 for blue (1 + 5 = 6), and goes back
		// to its starting spot.
		Assert.Equal(new Vector3(-6.5f, -1.535591f, 6.15f).ToString(), Game.Find("blue(Clone)").transform.position.ToString());
		Assert.True(Controller.red);

		string wrong = Game.Shot("collide manna(Clone) red2", "trigger pocket5 pink(Clone)", "wait 0.1", "show");
		Assert.Contains("texture fool", wrong);
		// Potting pink after hitting a red costs 6, taking the score from 6 to 0, and pink is put
		// back.
		Assert.Contains("label \"0\"", Game.Run("show"));
		Assert.NotNull(Game.Find("pink(Clone)"));

		string potted = Game.Shot("collide manna(Clone) red2", "trigger pocket1 manna(Clone)", "wait 0.1", "show");
		Assert.Contains("texture fool", potted);
		Assert.Contains("label \"Place your CueBall...\"", Game.Run("show"));
		Assert.Equal("(-22.30, -1.54, 5.15)", Game.Find("manna(Clone)").transform.position.ToString());
		Game.Run("click 1100 60", "wait 0.02");
		Assert.Contains("label \"-4\"", Game.Run("show"));

		Game.Shot("collide manna(Clone) red3", "trigger pocket3 red3");
		Assert.Contains("texture fool", Game.Shot("collide manna(Clone) blue(Clone)", "trigger pocket2 yellow(Clone)", "wait 0.1", "show"));
		Assert.Contains("label \"-8\"", Game.Run("show"));
		Game.Shot("collide manna(Clone) black(Clone)", "trigger pocket1 manna(Clone)");
		Game.Run("click 1100 60", "wait 0.02");
		Assert.Contains("label \"-15\"", Game.Run("show"));
		Game.Shot("collide manna(Clone) blue(Clone)", "trigger pocket3 red4");
		Assert.True(Controller.red);
		// The score runs from -4 to -3 after the red, -8 after the yellow foul, -15 after the
		// black contact with the cue ball potted, and -20 after the blue contact.
		Assert.Contains("label \"-20\"", Game.Run("show"));
	}

	[Fact]
	public void A_shot_without_a_pot_passes_the_turn_and_the_fouled_player_may_play_again()
	{
		Assert.Contains("label \"Bob Turn...\"", Game.TwoPlayers() + Game.Run("show"));
		Assert.Contains("texture nred 740,54", Game.Run("show"));
		Game.Shot("collide manna(Clone) red1");
		string alice = Game.Run("show");
		// A shot without a pot passes the turn, and the turn marker moves from 740,54 to 495,54.
		foreach (string drawn in new[] { "texture patti", "label \"Alice Turn...\"", "texture nred 495,54", "label \"Alice\"", "label \"Bob\"", "texture flags4 260,50", "texture flags2 965,50" })
			Assert.Contains(drawn, alice);

		Game.Shot();
		Assert.Contains("label \"Do you Want Alice to Play Again?\"", Game.Run("show"));
		// After a foul, a question asks whether the player who fouled should play again; 850,480
		// keeps the turn and 430,480 passes it.
		Game.Run("click 850 480", "wait 0.02");
		Assert.Contains("label \"Alice Turn...\"", Game.Run("show"));

		Game.Shot("collide manna(Clone) blue(Clone)");
		Game.Run("click 430 480", "wait 0.02");
		string bob = Game.Run("show");
		Assert.Contains("label \"Bob Turn...\"", bob);
		// The two fouls, -4 and -5, add up to -9 at 570,60, while 650,60 still shows 0.
		Assert.Contains("label \"-9\" 570,60", bob);
		Assert.Contains("label \"0\" 650,60", bob);
	}

	[Fact]
	public void After_the_last_red_the_colours_go_in_order_and_the_black_ends_the_game()
	{
		foreach (string button in new[] { "click 640 500", "click 640 600" })
		{
			Game.TwoPlayers();
			string[] pots = new string[11];
			pots[0] = "collide manna(Clone) red1";
			for (int i = 1; i <= 10; i++)
				pots[i] = "trigger pocket1 red" + i;
			// One shot pots all ten reds and empties laal.
			Game.Shot(pots);
			Assert.Equal(0, Game.Find("laal").transform.childCount);
			Game.Shot("collide manna(Clone) yellow(Clone)");
			Assert.True(Controller.yel);
			Game.Shot("collide manna(Clone) green(Clone)", "trigger pocket2 yellow(Clone)");
			// Potting yellow after first hitting green is a foul, and yellow is put back.
			Assert.NotNull(Game.Find("yellow(Clone)"));
			Assert.True(Controller.yel);
			Game.Run("click 850 480", "wait 0.02");
			foreach (string colour in new[] { "yellow", "green", "brown", "blue", "pink" })
			{
				Game.Shot("collide manna(Clone) " + colour + "(Clone)", "trigger pocket2 " + colour + "(Clone)");
				// Each colour potted in order stays down.
				Assert.Null(Game.Find(colour + "(Clone)"));
			}
			Assert.True(Controller.bla);
			Game.Shot("collide manna(Clone) black(Clone)", "trigger pocket2 black(Clone)");
			string over = Game.Run("show");
			Assert.Contains("label \"Alice : 23   Bob : 1\"", over);
			Assert.Contains("label \"Alice Wins\"", over);
			string next = Game.Run(button);
			// 640,500 loads main_menu, while 640,600 shows an interstitial and starts Play again.
			Assert.Contains(button == "click 640 500" ? "scene main_menu" : "ad ShowInterstitial\nscene Play", next);
		}
	}
}
