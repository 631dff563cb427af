/*
 * Checks the running game: a tap starts it, and the runner moves, scores and is followed by the
 * camera while track is laid ahead and obstacles left behind are removed. Swipes steer, jump and
 * roll, and coins, the magnet and the jetpack act on the runner. Place sets pooled items in front
 * of the runner so that pickups happen at known times.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Run
{
	static ObjectPoolingManager Pools => ObjectPoolingManager.instance;

	/// <summary>
	/// Puts g the given distance ahead of the runner, in the lane at x, and activates it.
	/// </summary>
	static GameObject Place(GameObject g, float ahead, float x = 0)
	{
		g.transform.position = new Vector3(x, 0, Player.z + ahead);
		g.SetActive(true);
		return g;
	}

	[Fact]
	public void A_tap_starts_the_run()
	{
		Do("click Gate1", "wait 0.1");
		Assert.Equal(Game.GameState.Start, State);
		Assert.True(Find("Tap To Start").activeSelf);
		Do("tap");
		Assert.Equal(Game.GameState.Playing, State);
		Assert.False(Find("Tap To Start").activeSelf);
		Assert.True(Find("Score").activeSelf);
	}

	[Fact]
	public void The_run_moves_scores_follows_lays_track_and_removes_what_it_passed()
	{
		Play("First Block");
		Do("wait 5");
		Assert.InRange(Player.z, 215, 235);
		// Score is the distance run from the start at z 2, truncated: at z 222.7 it reads 220.
		Assert.Equal((int)(Player.z - 2), GamePlayGUI.instance.score);
		Assert.Equal(Player.z - 20, Camera.main.transform.position.z, 3);
		Assert.Contains(Engine.objects, g => g.name == "Platform(Clone)" && g.transform.position.z == 600);
		GameObject[] obstacles = Pooled(Pools.redTrainPool, Pools.greenTrainPool, Pools.slantTrainPool, Pools.smallBarigadePool, Pools.largeBarigadePool);
		Assert.Contains(obstacles, g => g.name == "Slant Train(Clone)" && g.transform.position.z > Player.z);
		Assert.DoesNotContain(obstacles, g => g.transform.position.z < Camera.main.transform.position.z - 50);
		Assert.NotEmpty(Pooled(Pools.coinPool));
	}

	[Fact]
	public void Swipes_change_lane_within_the_edges_jump_and_drop_fast_into_a_roll()
	{
		Play("First Block");
		Do("swipe left", "wait 0.4");
		Assert.Equal(-10, Player.x);
		Do("swipe left", "wait 0.4");
		// Lane 0 is the left edge at x -10, so a second left swipe keeps the runner there.
		Assert.Equal(0, PlayerScript.instance.currentLane);
		Do("swipe up", "wait 0.1");
		Assert.True(Player.y > 2);
		Assert.Equal("Jump", Clip);
		Do("swipe down", "wait 0.1");
		Assert.Equal(0, Player.y);
		Assert.Equal("Roll", Clip);
		Assert.True(PlayerScript.instance.isRolling);
	}

	[Fact]
	public void Coins_are_counted_with_a_sound_only_when_music_is_on()
	{
		Play("First Block");
		Place(Pools.coinPool.GetObject(), 3);
		Do("wait 0.1");
		Assert.Equal("1", GamePlayGUI.instance.coinText.text);
		// Run leaves music off, so the first coin counts without a sound.
		Assert.False(SoundFxManager.instance.coinCollectSound.isPlaying);
		GameManager.voiceOpen = true;
		Place(Pools.coinPool.GetObject(), 3);
		Do("wait 0.1");
		Assert.Equal(2, GamePlayGUI.instance.coinsCollected);
		Assert.True(SoundFxManager.instance.coinCollectSound.isPlaying);
	}

	[Fact]
	public void A_magnet_draws_coins_in_until_the_power_time_ends()
	{
		Play("First Block");
		Object.Instantiate(Find("Magnet Power"), new Vector3(0, 0, Player.z + 3), Quaternion.identity);
		Do("wait 0.1");
		Assert.True(PlayerScript.instance.magnetObject.activeSelf);
		Assert.Equal("RunMagnet", Clip);
		// A coin 45 units ahead in the right lane is pulled in within a second.
		GameObject coin = Place(Pools.coinPool.GetObject(), 45, 10);
		Do("wait 1");
		Assert.False(coin.activeSelf);
		Do("wait 6.5");
		Assert.False(PlayerPowerManager.instance.isMagnetEnabled);
		Assert.False(PlayerScript.instance.magnetObject.activeSelf);
		Assert.Equal("Run", Clip);
	}

	[Fact]
	public void A_jetpack_flies_high_and_fast_over_trains_with_coins_up_high_and_then_ends()
	{
		Play("First Block");
		Place(Pools.redTrainPool.GetObject(), 15);
		Object.Instantiate(Find("Jetpack Power"), new Vector3(0, 0, Player.z + 3), Quaternion.identity);
		Do("wait 1");
		Assert.Equal(Game.GameState.Playing, State);
		// The train 15 units ahead in the middle lane does not end the run, since the jetpack has
		// lifted the runner to y 30.
		Assert.Equal(30, Player.y);
		Assert.Equal(2, PlayerScript.instance.speedBoostDueToJetPack);
		Assert.Equal("Flying", Clip);
		Assert.Equal(30, Pooled(Pools.coinPool).Count(c => c.transform.position.y == 30));
		Do("wait 8.5");
		Assert.False(PlayerPowerManager.instance.isJetpackEnabled);
		Assert.Equal(1, PlayerScript.instance.speedBoostDueToJetPack);
		Assert.Equal(0, Player.y);
	}

	[Fact]
	public void A_side_collider_sends_the_runner_back_to_its_lane()
	{
		Play("Block 1");
		Do("wait 0.5", "swipe left", "wait 0.4");
		Assert.Equal(1, PlayerScript.instance.currentLane);
		Assert.Equal(0, Player.x);
		Assert.Equal(Game.GameState.Playing, State);
	}

	[Fact]
	public void Swipes_fall_into_angle_bands_and_short_moves_are_taps()
	{
		Play("First Block");
		Host.Swipe(-19, 0);
		// This move points about 60 degrees below the horizontal, which is a roll. The (-19, 0)
		// move before it is too short to be a swipe, so the lane stays 1.
		Host.Swipe(-40, -70);
		Do("wait 0.3");
		Assert.Equal(1, PlayerScript.instance.currentLane);
		Assert.True(PlayerScript.instance.isRolling);
		// About 50 degrees above the horizontal counts as up, which is a jump.
		Host.Swipe(-50, 60);
		Do("wait 0.1");
		Assert.True(Player.y > 0);
		// About 17 degrees below the horizontal falls in the left band, and the lane changes at
		// once, without a wait.
		Host.Swipe(-100, -30);
		Assert.Equal(0, PlayerScript.instance.currentLane);
	}
}
