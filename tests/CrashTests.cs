/*
 * Checks the crash flow: an obstacle hit pauses the run, and a second later a word puzzle opens
 * whose rounds are solved by dragging the answer cells that Run reads from the log. Three solved
 * rounds resume the run without the struck obstacle. A wrong Confirm followed by a second Confirm
 * ends the game, reports the score and keeps the higher best score.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CrashTests : Run
{
	/// <summary>Block 2 has a barrier at the front of the middle lane.</summary>
	static void CrashAndOpenThePuzzle() => Do("wait 1.6");

	static string Cards(params string[] cells) => string.Concat(cells.Select(c => Find(c).GetComponent<Carditem>().card));

	[Fact]
	public void A_crash_opens_the_puzzle_after_a_second_with_the_apps_rounds()
	{
		Play("Block 1");
		Do("wait 1.4");
		Assert.Equal(Game.GameState.Pause, State);
		Assert.Equal("DeathTwo", Clip);
		// At 1.4 s the run is paused but the puzzle stays hidden for about another second.
		Assert.False(Find("Puzzle").activeSelf);
		Do("wait 1");
		Assert.True(Find("Puzzle").activeSelf);
		Assert.Equal("当前为第1题", TextOf("Round"));
		Solve();
		Assert.Equal("遵守交规", TextOf("Selection"));
		Assert.True(Find("Paneldesc").activeSelf);
		Assert.Equal("出行遵守交通规则，平安回家。", TextOf("Explanation"));
		Do("click Confirm");
		Assert.Equal("当前为第2题", TextOf("Round"));
	}

	[Fact]
	public void Three_solved_rounds_resume_the_run_without_the_obstacle_hit()
	{
		Play("Block 2");
		CrashAndOpenThePuzzle();
		// Single fails unless exactly one active barricade of either size sits in the middle lane
		// at z 20.
		GameObject barrier = Pooled(ObjectPoolingManager.instance.smallBarigadePool, ObjectPoolingManager.instance.largeBarigadePool)
			.Single(g => g.transform.position.x == 0 && g.transform.position.z == 20);
		for (int round = 0; round < 3; round++)
		{
			Solve();
			Do("click Confirm");
		}
		Do("wait 0.4");
		Assert.Equal(Game.GameState.Pause, State);
		Do("wait 0.2");
		Assert.Equal(Game.GameState.Playing, State);
		Assert.False(Find("Puzzle").activeSelf);
		Assert.False(barrier.activeSelf);
		float z = Player.z;
		Do("wait 0.3");
		Assert.True(Player.z > z + 10);
	}

	[Fact]
	public void A_failed_puzzle_reports_to_the_app_and_ends_the_game_without_continue()
	{
		Play("Block 2");
		CrashAndOpenThePuzzle();
		// Confirm with nothing selected counts as wrong; the second Confirm closes the explanation
		// and ends the game.
		Do("click Confirm");
		Assert.True(Find("Paneldesc").activeSelf);
		Do("click Confirm", "wait 1.2");
		int score = GamePlayGUI.instance.score;
		Assert.Contains("app: onGameOver R7 " + score, output.ToString());
		Assert.Equal(Game.GameState.GameOver, State);
		Assert.Equal(score, Game.bestScore);
		Assert.Contains("Best Score\t" + score, File.ReadAllText(prefs));
		Transform popup = Find("Game Over Popup(Clone)").transform;
		Assert.False(popup.Find("Continue").gameObject.activeSelf);
		Assert.Equal(score.ToString(), popup.Find("Popup Score").GetComponent<TextMesh>().text);
		Assert.False(Find("Home Button").activeSelf);
	}

	[Fact]
	public void Only_the_answer_picked_in_word_order_is_right()
	{
		Play("Block 2");
		CrashAndOpenThePuzzle();
		string[] answer = AnswerCells();
		Do("drag " + string.Join(" ", answer.Reverse()));
		Assert.False(Find("Paneldesc").activeSelf);
		Solve();
		Assert.True(Find("Paneldesc").activeSelf);
	}

	[Fact]
	public void A_drag_keeps_the_line_and_direction_of_its_first_step()
	{
		Play("Block 2");
		CrashAndOpenThePuzzle();
		// The first step, 00 to 01, fixes the line. 11 is off it and is skipped, so 02 and 03
		// still join and four cards are selected.
		Do("drag 00 01 11 02 03");
		Assert.Equal(Cards("00", "01", "02", "03"), TextOf("Selection"));
		Do("drag 33 23 13 12 03");
		Assert.Equal(Cards("33", "23", "13", "03"), TextOf("Selection"));
		Do("drag 00 01 12 13");
		Assert.Equal(Cards("00", "01"), TextOf("Selection"));
		// A diagonal first step sets no line: 11 and 22 are skipped, and 10 makes the first
		// straight step.
		Do("drag 00 11 22 10");
		Assert.Equal(Cards("00", "10"), TextOf("Selection"));
	}

	[Fact]
	public void Several_hits_in_one_crash_pause_once_and_only_the_first_is_removed()
	{
		Play("First Block");
		GameObject first = ObjectPoolingManager.instance.redTrainPool.GetObject(), second = ObjectPoolingManager.instance.greenTrainPool.GetObject();
		// Both hits come before toFinish(true), which removes only the first train.
		GameManager.instance.GameIsPause(first.transform.Find("Train Body").gameObject);
		GameManager.instance.GameIsPause(second.transform.Find("Train Body").gameObject);
		GameManager.instance.toFinish(true);
		Assert.False(first.activeSelf);
		Assert.True(second.activeSelf);
	}

	[Fact]
	public void A_stored_best_score_survives_a_lower_scores_game_over()
	{
		Start("Best Score\t500");
		Play("Block 2");
		CrashAndOpenThePuzzle();
		Do("click Confirm", "click Confirm", "wait 0.2");
		Assert.Equal(Game.GameState.GameOver, State);
		Assert.Equal(500, Game.bestScore);
		Assert.Contains("Best Score\t500", File.ReadAllText(prefs));
	}

	[Fact]
	public void Reset_clears_what_was_stored()
	{
		Start("Best Score\t500\nmusic_on\t1");
		Do("click Gate1", "wait 0.1");
		Assert.Equal(500, Game.bestScore);
		// Reset also drops other keys such as music_on and writes Best Score 0 back to the file.
		Game.Reset();
		Assert.Equal(0, Game.bestScore);
		Assert.DoesNotContain("music_on", File.ReadAllText(prefs));
		Assert.Contains("Best Score\t0", File.ReadAllText(prefs));
	}
}
