/*
 * Checks the select menu: the music icons that show and flip the saved setting, the rules layer,
 * the exit paths that notify the app, and the gates and Play button that load the game scenes.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class MenuTests : Run
{
	[Fact]
	public void The_menu_shows_the_saved_music_setting_keeps_the_role_id_and_asks_the_expiry_server()
	{
		Start("music_on\t1");
		Assert.True(Find("Music On").activeSelf);
		Assert.False(Find("Music Off").activeSelf);
		Assert.True(GameManager.voiceOpen);
		Assert.Equal("R7", PlayerPrefs.GetString("roleid"));
		Stopwatch clock = Stopwatch.StartNew();
		while (!output.ToString().Contains("HttpReq:") && clock.Elapsed.TotalSeconds < 20) Do("wait 0.1");
		Assert.Contains("HttpReq:断网游戏", output.ToString());
		Assert.False(Find("guoqi").activeSelf);
	}

	[Fact]
	public void The_music_icons_turn_music_on_and_off()
	{
		// Run starts each test with music off, so the shown Music Off icon turns it on.
		Do("click Music Off");
		Assert.True(GameManager.voiceOpen);
		Assert.True(Find("Music On").activeSelf);
		Assert.False(Find("Music Off").activeSelf);
		Do("click Music On");
		Assert.False(GameManager.voiceOpen);
		Assert.True(Find("Music Off").activeSelf);
	}

	[Fact]
	public void The_rules_show_and_hide()
	{
		Do("click Rule");
		Assert.True(Find("RuleLayer").activeSelf);
		Do("click Close Rule");
		Assert.False(Find("RuleLayer").activeSelf);
	}

	[Fact]
	public void Exit_and_the_back_key_tell_the_app()
	{
		Do("click Exit");
		Assert.True(UnityPlayer.currentActivity.exited);
		Do("click Gate1", "key escape");
		// One onGameExit comes from the Exit button and one from the back key in the gate's scene.
		Assert.Equal(2, Regex.Matches(output.ToString(), "app: onGameExit").Count);
	}

	[Fact]
	public void A_gate_opens_the_game_with_its_speed_landmark_and_models()
	{
		Do("click Gate4", "wait 0.3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1.5f, PlayerScript.instance.speedBoostDueToJetPack, 3);
		Assert.True(Find("lianjingyuan").activeInHierarchy);
		Assert.False(Find("sanjiaotang").activeInHierarchy);
		Assert.True(Find("Big 2").activeInHierarchy);
		// Big 2 is shown while its sibling FBX is hidden.
		Assert.False(Find("Big 2").transform.parent.Find("FBX").gameObject.activeSelf);
	}

	[Fact]
	public void Play_opens_the_game_play_scene()
	{
		Do("click Play", "wait 0.3");
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Find("Player"));
	}
}
