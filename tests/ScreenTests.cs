/*
 * Checks the in-game screens: the gate's landmark and its toast, the Home popup, and the pause
 * screen with its resume, restart and menu buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : Run
{
	[Fact]
	public void Gate_one_shows_its_landmark_alone_and_toasts_it_within_100_units()
	{
		Do("click Gate1", "wait 0.2");
		// Gate 1 leaves only sanjiaotang active among the objects with UpdateToShow; Gate 4 shows
		// another, as the menu test checks.
		Assert.Equal(new[] { "sanjiaotang" }, Engine.objects.Where(g => g.activeInHierarchy && g.GetComponent<UpdateToShow>() != null).Select(g => g.name).Distinct());
		Do("tap", "wait 0.3");
		Assert.False(Find("Toast").activeSelf);
		Do("wait 0.2");
		// The toast is still hidden 0.3 s after the tap and shows by 0.5 s.
		Assert.True(Find("Toast").activeSelf);
		Assert.Equal("sanjiaotang", Find("Toast").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void Home_pauses_with_a_popup_whose_continue_resumes()
	{
		Play("First Block");
		Do("click Home Button", "wait 0.3");
		Assert.Equal(Game.GameState.Pause, State);
		Assert.True(Find("Continue").activeInHierarchy);
		float z = Player.z;
		Do("wait 0.3");
		// The runner does not move while the popup is up.
		Assert.Equal(z, Player.z);
		Do("click Continue", "wait 0.5");
		Assert.Equal(Game.GameState.Playing, State);
		Assert.Null(Find("Game Over Popup(Clone)"));
	}

	[Fact]
	public void The_popup_restarts_the_game_or_goes_to_the_menu()
	{
		Play("First Block");
		Do("wait 0.5", "click Home Button", "wait 0.3", "click Restart", "wait 0.3");
		Assert.Equal(1, Application.loadedLevel);
		// Restart reloads level 1 with the runner back at its start, z 2.
		Assert.Equal(2, Player.z);
		Assert.Equal(Game.GameState.Start, State);
		Do("click Home Button", "wait 0.3", "click Main Menu", "wait 0.3");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Find("Gate1"));
	}

	[Fact]
	public void The_pause_screen_slides_in_and_resumes()
	{
		Play("First Block");
		Do("click Pause Button", "wait 1");
		Assert.Equal(Game.GameState.Pause, State);
		Assert.Equal(new Vector3(-20, 20, 2), Find("Pause Screen").transform.position);
		Do("click Resume", "wait 0.3");
		Assert.Equal(Game.GameState.Playing, State);
		// The resume path logs that this Invoke could not be called, and the test expects that
		// line.
		Assert.Contains("Trying to Invoke method: GameManager.ShowAllPlayingObjects couldn't be called.", output.ToString());
		Do("wait 1");
		Assert.Null(Find("Pause Screen"));
	}

	[Fact]
	public void The_pause_screen_restarts_or_opens_the_popup_with_continue()
	{
		Play("First Block");
		Do("wait 0.5", "click Pause Button", "click Pause Restart", "wait 0.3");
		Assert.Equal(2, Player.z);
		Assert.Equal(Game.GameState.Start, State);
		Do("click Pause Button", "click Pause Menu", "wait 1.5");
		// Pause Menu opens the popup with Continue rather than leaving for the menu.
		Assert.True(Find("Continue").activeInHierarchy);
	}
}
