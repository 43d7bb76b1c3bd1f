/*
 * Drives the whole example end to end. Run points Console at a string reader and writer, turns the
 * semicolon-separated script into command lines, calls Program.Main, and returns everything the
 * stub engine printed. Tests check that transcript with regexes, or read GameObject.all
 * afterwards, which still holds the last scene because nothing clears it when Main returns. Run
 * resets Application.quit, which the Escape test leaves set.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the tests share the engine's static state.
public class Jobs {

	/// <summary>
	/// Tail of a restart: the show line for the camera at (48, 24, 70), then a click sound, then
	/// scene 0 reloading.
	/// </summary>
	const string Restart = @"Camera at \(48, 24, 70\).*\nsound click\d\nscene 0\n";
	/// <summary>
	/// Moves each food in turn onto the leviathan's spot and waits 2.2 s, which is 110 frames,
	/// before the next one.
	/// </summary>
	static string Meals = string.Concat (Enumerable.Range (0, 15).Select (i => $"move Food{i} 38 4 70;wait 2.2;"));

	static string Run (string commands) {
		var output = new StringWriter ();
		Console.SetOut (output);
		Console.SetIn (new StringReader (commands.Replace (';', '\n')));
		Application.quit = false;
		Program.Main ();
		return output.ToString ();
	}

	[Fact]
	public void FirstClickStartsAndTheCameraFollows () =>
		Assert.Matches (@"Camera at \(48, 21, 30\)(.|\n)*Titulo GameStarted True\nTexto GameStarted True(.|\n)*\(10, 21, 0\) facing \(-0.45, -0.89", Run ("move Ball 0 1 0;wait 1;show Camera;click 1 1;wait 8;show Camera"));

	[Fact]
	public void EscapeQuits () => Assert.EndsWith ("quit\n", Run ("wait 0.1;esc;show Ball"));

	[Fact]
	public void FieldIsAGridOfTiles () {
		var tiles = Regex.Matches (Run ("wait 0.1;show Tile"), "Tile at .*");
		Assert.Equal ((7000, "Tile at (75.9, 0, 108.9) facing (0, 0, 1)"), (tiles.Count, tiles [^1].Value));
		Assert.Equal (new (1, 0.3f, 1), GameObject.Find ("Tile").transform.localScale);
	}

	[Fact]
	public void ClickedTileWavesAndComesBackToRest () {
		Assert.Matches (@"\(37.4, -2, 29.7\).*\n.*\(37.4, 1.85, 29.7\).*\n$", Run ("wait 0.1;click 400 300;show Wave;wait 0.26;show Wave;wait 3;show Wave"));
		Assert.DoesNotContain (GameObject.all, g => g.layer == 9 && g.transform.position.Y != 0);
	}

	[Fact]
	public void ClicksCycleThroughThreeSounds () =>
		Assert.Equal ("click1 click2 click0 click1", string.Join (" ", Regex.Matches (Run ("click 1 1;click 1 1;click 1 1;click 1 1"), "click\\d")));

	[Fact]
	public void FoodInTheSensorOverTwoSecondsIsFound () {
		// Nothing found is printed before the show at 1.9 s, but the found sound follows it within
		// the next 0.2 s.
		Assert.Matches ("Leviathan at .*\nsound found", Run ("move Food0 40 4 72;wait 1.9;show Leviathan;wait 0.2"));
		Assert.Equal ("Player", GameObject.Find ("Leviathan").tag);
	}

	[Fact]
	public void FoundFoodIsEatenAndTheNextShows () {
		Assert.Contains ("Food0 hidden\nsound eat0\nOuter0 shown\nFood1 shown\nLeviathan at (40, 4, 72)", Run ("move Food0 40 4 72;wait 3;show Leviathan"));
		Assert.Equal ((Color.white, "Untagged"), (GameObject.Find ("Center1").GetComponent<RawImage> ().color, GameObject.Find ("Leviathan").tag));
	}

	[Fact]
	public void FifteenMealsWinThenDeathIsLockedOutAndAClickRestarts () =>
		Assert.Matches (@"eat14\nOuter14 shown\nWin shown\n" + Restart, Run ("click 1 1;" + Meals + "move Ball 38 -20 55;wait 3;show Camera;click 1 1"));

	[Fact]
	public void FallingIntoTheAbyssDiesThenWinIsLockedOutAndAClickRestarts () =>
		Assert.Matches (@"Die shown\n(.*\n)*sound eat14\nOuter14 shown\n" + Restart, Run ("click 1 1;move Ball 38 -20 55;" + Meals + "show Camera;click 1 1"));

	[Fact]
	public void EachBoltGetsARandomSeed () {
		// Two full runs, each rebuilding the scene, must print different seed lines.
		string Seed () => Regex.Match (Run ("wait 0.02"), "_StartSeed .*").Value;
		Assert.NotEqual (Seed (), Seed ());
	}

	[Fact]
	public void LightAndFollowerFollowTheBall () =>
		Assert.Contains ("label 0\nLight at (10, 3.83, 20) facing (0, 0, 1)\nFollower at (10, 2.15, 20)", Run ("move Ball 10 1 20;wait 2;show Light;show Follower"));

	[Fact]
	public void FoodSpinsAboutUp () => Assert.Contains ("Food0 at (4, 4, 100) facing (0.02, 0, 1)", Run ("wait 1;show Food0"));
}
