/*
 * Checks the Play scene's controls through typed commands and their printed output: pause, the cue
 * tip pad, chalk, camera views and music. The last two tests drive SmoothLookAt and SpriteTexture
 * frame by frame, on objects made by hand after Game.Start.
 */
using UnityEngine;
using Xunit;

public class ControlsTests
{
	[Fact]
	public void Pause_stops_time_and_its_buttons_resume_restart_or_leave()
	{
		Game.Practice();
		Game.Run("click 1200 70");
		Assert.Equal(0, Time.timeScale);
		// Time stops at once, but the pause screen and its ad calls appear only after the next
		// frame.
		Assert.Equal("Pause Done\nad ShowUnityAd\nad RequestBanner\n", Game.Run("wait 0.02"));
		float time = Time.time;
		// With timeScale at zero, a whole second of frames leaves Time.time unchanged.
		Assert.Equal("", Game.Run("wait 1"));
		Assert.Equal(time, Time.time);
		Assert.Contains("texture game_pause", Game.Run("show"));
		Assert.Equal("sound hit_sound\nad HideBanner\n", Game.Run("click 375 450"));
		Assert.Equal(1, Time.timeScale);

		Game.Run("click 1200 70", "wait 0.02");
		// The music line that Play prints on load is dropped, so only the button's own output is
		// compared.
		Assert.Equal("sound hit_sound\nad ShowInterstitial\nad HideBanner\nscene Play\n", Game.Run("click 600 450").Replace("plays bg\n", ""));
		Game.Practice();
		Game.Run("click 1200 70", "wait 0.02");
		Assert.Equal("ad ShowInterstitial\nad HideBanner\nsound hit_sound\nscene main_menu\n", Game.Run("click 820 450").Replace("plays bg_music\n", ""));
	}

	[Fact]
	public void The_cue_tip_pad_moves_the_dot_within_bounds_and_done_sets_the_bounce()
	{
		Game.Practice();
		Game.Run("click 60 600", "wait 0.02");
		string pad = Game.Run("show");
		Assert.Contains("button pont 440,200,400,400", pad);
		// The dot follows the touch but stays at its last place when the touch falls outside the
		// pad, so a touch at 100,100 leaves it at 720,520.
		Assert.Contains("texture dot 610,370,60,60", pad);
		Game.Run("touch moved 700 500 5 5");
		Assert.Contains("texture dot 700,240,60,60", Game.Run("show"));
		Game.Run("touch moved 820 210 5 5");
		Assert.Contains("texture dot 720,520,60,60", Game.Run("show"));
		Game.Run("touch moved 100 100 5 5");
		Assert.Contains("texture dot 720,520,60,60", Game.Run("show"));
		Game.Run("click 100 690", "wait 0.02");
		// Done at 100,690 closes the pad and sets the metal material's bounciness to the value
		// computed here.
		Assert.Equal(-100f / 300 + 0.33f, Game.Controller.metal.bounciness, 4);
		Assert.DoesNotContain("button pont", Game.Run("show"));
	}

	[Fact]
	public void Chalk_brings_the_level_back_and_its_picture_follows()
	{
		Game.Practice();
		Game.Shot();
		Assert.Contains("button l2 15,690", Game.Run("show"));
		// Chalk after one shot plays its sound and sets clevel back to 900, but the button picture
		// changes only on the next frame.
		Assert.Equal("sound chalk\n", Game.Run("click 60 740"));
		Assert.Equal(900, Controller.clevel);
		Assert.Contains("button l1 15,690", Game.Run("wait 0.02", "show"));
	}

	[Fact]
	public void The_camera_button_switches_views_and_the_3d_view_draws_the_aim_line()
	{
		Game.Practice();
		string view = Game.Run("show");
		Assert.Contains("button camu_3d", view);
		Assert.Contains("object lr (0.00, 0.00, 0.00) (0.00, 0.00, 0.00) points (-22.30, -1.54, 5.15) (7.47, -1.54, 5.15)", view);
		Game.Run("click 60 60", "wait 0.02");
		Assert.NotNull(Game.Find("Top Camera"));
		Assert.Contains("button camu_t", Game.Run("show"));
		Game.Run("click 60 60");
		// A second click in the top view removes Top Camera, so Find no longer returns it.
		Assert.Null(Game.Find("Top Camera"));
	}

	[Fact]
	public void Play_music_loops_when_music_is_on()
	{
		Assert.Contains("plays bg\n", Game.Practice(music: 0));
		Assert.True(Game.Find("Music").GetComponent<AudioSource>().loop);
		Assert.DoesNotContain("plays bg\n", Game.Practice(music: 1));
	}

	[Fact]
	public void SmoothLookAt_turns_toward_its_target_eased_or_at_once()
	{
		Game.Start();
		GameObject eye = new GameObject("eye");
		Rigidbody body = eye.AddComponent<Rigidbody>();
		SmoothLookAt look = eye.AddComponent<SmoothLookAt>();
		GameObject aim = new GameObject("aim");
		aim.transform.position = new Vector3(10, 0, 0);
		SmoothLookAt.target = null;
		Player.Frame();
		// Without a target, one frame only freezes the body's rotation and leaves the heading at
		// 0.
		Assert.True(body.freezeRotation);
		Assert.Equal(0, eye.transform.eulerAngles.y);

		SmoothLookAt.target = aim.transform;
		Player.Frame();
		// Eased, one frame covers 90 * 0.02 * 6 = 10.8 of the 90 degrees, and 100 more frames
		// reach 90.
		Assert.Equal(90 * 0.02f * 6, eye.transform.eulerAngles.y, 1);
		for (int i = 0; i < 100; i++)
			Player.Frame();
		Assert.Equal(90, eye.transform.eulerAngles.y, 1);

		look.smooth = false;
		aim.transform.position = new Vector3(0, 0, -10);
		Player.Frame();
		// target is static and shared across tests, so it is cleared here.
		SmoothLookAt.target = null;
		Assert.Equal(180, eye.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void SpriteTexture_shows_the_frame_that_time_reaches_on_the_sheet()
	{
		Game.Start();
		GameObject sheet = new GameObject("sheet");
		Material material = sheet.AddComponent<Renderer>().material;
		SpriteTexture sprite = sheet.AddComponent<SpriteTexture>();
		sprite.uvAnimationTileX = 4;
		sprite.uvAnimationTileY = 2;
		for (int i = 0; i < 60; i++)
		{
			Player.Frame();
			// The index counts tenths of a second, modulo the 8 tiles: at Time.time 0.45 it is 4,
			// which gives offset (0, 0).
			int index = (int)(Time.time * 10) % 8;
			Vector2 offset = material.GetTextureOffset("_MainTex");
			Assert.Equal(index % 4 * 0.25f, offset.x, 4);
			Assert.Equal(index < 4 ? 0.5f : 0f, offset.y, 4);
			Assert.Equal(0.5f, material.GetTextureScale("_MainTex").y);
		}
	}
}
