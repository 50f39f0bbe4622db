/*
 * Tests the game's progress scripts on a simulated engine: experience points read from and saved
 * to PlayerPrefs, the tiers that hide padlocks and lock vehicles, the vehicle carousel, the
 * one-time gift, the end screen with its ad bonus, and small text and notification scripts.
 * Objects come from Make and Wire, so each string field holds its own name, which is where
 * expected texts such as "namev2" come from. Timed behaviour is checked with one Engine.Step just
 * short of a delay and one just past it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class ProgressTests : TestBase
{
	/// <summary>
	/// Wire fills only null reference fields and leaves numbers as they are, so the starting
	/// vehicle is set here.
	/// </summary>
	static changeCarCS Car()
	{
		var car = Wire(Make<changeCarCS>("change button"));
		car.decompte = 1;
		return car;
	}

	/// <summary>The GameManager: expCS, with one vehicle button behind its four change buttons.</summary>
	static expCS GameManager()
	{
		GameObject button = Car().gameObject;
		var exp = Make<expCS>("GameManager");
		(exp.changeButton, exp.changeButton1, exp.changeButton2, exp.changeButton3) = (button, button, button, button);
		// Wire runs after the four buttons are assigned, so it keeps them and fills only the
		// remaining fields.
		return Wire(exp);
	}

	[Fact]
	public void ExpLoadsShowsAndSavesThePoints()
	{
		PlayerPrefs.SetInt("exp", 7000);
		var exp = GameManager();
		// One short step lets the start-up code read "exp" before the text is checked.
		Engine.Step(0.02f);
		Assert.Equal("exp: 7000", exp.xpText.text);
		exp.exp += 100;
		// The step is long enough for the new total to be written back and the text refreshed.
		Engine.Step(2);
		Assert.Equal(7100, PlayerPrefs.GetInt("exp"));
		Assert.Equal("exp: 7100", exp.xpText.text);
	}

	/// <summary>
	/// Each row pairs a total with its tier and hidden padlock count, which is one above the tier;
	/// rows sit just below and at each boundary, e.g. 1499 gives tier 0 and 1500 gives tier 1.
	/// </summary>
	[Theory]
	[InlineData(1499, 0, 1)]
	[InlineData(1500, 1, 2)]
	[InlineData(6999, 1, 2)]
	[InlineData(7000, 2, 3)]
	[InlineData(14999, 2, 3)]
	[InlineData(15000, 3, 4)]
	public void ExpTierBoundaries(int points, int tier, int padlocksHidden)
	{
		PlayerPrefs.SetInt("exp", points);
		var exp = GameManager();
		Engine.Step(0.02f);
		Assert.Equal(tier, exp.changeButton3.GetComponent<changeCarCS>().expCode);
		// Shown is true for active padlocks, so counting false values gives the hidden ones.
		Assert.Equal(padlocksHidden, Shown(exp.cadenas1, exp.cadenas2, exp.cadenas3, exp.cadenas4, exp.cadenas5, exp.cadenas6).Count(shown => !shown));
	}

	[Fact]
	public void ClickShowsTheNextVehicle()
	{
		var car = Car();
		Engine.Step(0.02f);
		Assert.Equal("namev1", car.nameVehicle.text);
		Engine.Send(car.gameObject, "OnMouseDown");
		Engine.Step(0.02f);
		// One click moves from vehicle 1 to vehicle 2, hiding v1 and showing v2 and the lock.
		Assert.Equal(new[] { false, true, false, true }, Shown(car.v1, car.v2, car.v3, car.lockButton));
		Assert.Equal("namev2", car.nameVehicle.text);
		Assert.Equal("expNeedv2", car.expNeed.text);
	}

	[Fact]
	public void ClicksWrapPastSix()
	{
		var car = Car();
		// Starting on the last vehicle checks the wrap: one click leads to 1, not 7.
		car.decompte = 6;
		Engine.Step(0.02f);
		Engine.Send(car.gameObject, "OnMouseDown");
		Engine.Step(0.02f);
		Assert.Equal(1, car.decompte);
		Assert.Equal(new[] { true, false }, Shown(car.v1, car.v6));
		Assert.Equal("namev1", car.nameVehicle.text);
	}

	/// <summary>
	/// The rows show each tier opening two more vehicles, up to 2 × tier + 1: tier 1 opens 3 but
	/// locks 4, and tier 3 opens 6.
	/// </summary>
	[Theory]
	[InlineData(0, 2, true)]
	[InlineData(1, 3, false)]
	[InlineData(1, 4, true)]
	[InlineData(2, 5, false)]
	[InlineData(2, 6, true)]
	[InlineData(3, 6, false)]
	public void VehicleLocksFollowTheTier(float expCode, int vehicle, bool locked)
	{
		var car = Car();
		(car.expCode, car.decompte) = (expCode, vehicle);
		Engine.Step(0.02f);
		Assert.Equal(locked, Shown(car.lockButton));
		// The tank button follows the vehicle number alone, locked or not.
		Assert.Equal(vehicle == 6, Shown(car.tankbutton));
	}

	static gift Gift()
	{
		// The GameManager is built first so the gift can find it by name.
		GameManager();
		return Wire(Make<gift>());
	}

	[Fact]
	public void FirstRunGivesTheGift()
	{
		var g = Gift();
		// The gift appears between 1.1 and 1.3 s after start.
		Engine.Step(1.1f);
		Assert.False(Shown(g.skip1));
		Engine.Step(0.2f);
		Assert.True(Shown(g.skip1) && Shown(g.textEXP));
		Assert.Equal(new[] { "textBig", "textSmall" }, new[] { g.textMeshEXP.text, g.textMeshEXP2.text });
		Assert.Equal(2500, GameObject.Find("GameManager").GetComponent<expCS>().exp);
		// "cad" rises by one on each load, as the next test shows with 2 after two loads.
		Assert.Equal(1, PlayerPrefs.GetInt("cad"));
	}

	[Fact]
	public void SecondRunGivesNothing()
	{
		// Each load rebuilds the whole setup, so only PlayerPrefs carries the first load's results
		// into the second.
		Engine.AddScene("garage", () => Gift());
		SceneManager.LoadScene("garage");
		Engine.Step(2.1f);
		SceneManager.LoadScene("garage");
		Engine.Step(2.1f);
		Assert.Null(GameObject.Find("skip1"));
		// 2500 rather than 5000: the second load reads the saved points back and adds no gift.
		Assert.Equal(2500, GameObject.Find("GameManager").GetComponent<expCS>().exp);
		Assert.Equal(2, PlayerPrefs.GetInt("cad"));
	}

	static fingoalCS EndScreen()
	{
		GameManager();
		var end = Wire(Make<fingoalCS>());
		(end.x, end.y, end.z, end.zoom) = (1, 2, 3, 7);
		return end;
	}

	[Fact]
	public void EndScreenTurnsToTheMapAndAddsPoints()
	{
		var end = EndScreen();
		// The components are still shown at 4.9 s and gone at 5.1 s.
		Engine.Step(4.9f);
		Assert.True(Shown(end.components));
		Engine.Step(0.2f);
		Assert.False(Shown(end.components));
		Assert.True(end.camera2.orthographic);
		Assert.Equal(7, end.camera2.orthographicSize);
		Near(new Vector3(1, 2, 3), end.camera1.transform.localPosition);
		Near(new Vector3(45, 315, 0), end.camera1.transform.eulerAngles);
		// With no ad, the screen adds 100 points to a manager that started with none.
		Assert.Equal(100, GameObject.Find("GameManager").GetComponent<expCS>().exp);
		Assert.Equal(new[] { "no", "total: 100" }, new[] { end.adBonus.text, end.total.text });
	}

	/// <summary>
	/// Finished and Skipped both pay the bonus, 350 in all against 100, while Failed pays none.
	/// </summary>
	[Theory]
	[InlineData(ShowResult.Finished, "yes!!", 350)]
	[InlineData(ShowResult.Skipped, "yes!!", 350)]
	[InlineData(ShowResult.Failed, "no", 100)]
	public void EndScreenAdOutcomes(ShowResult result, string bonus, int points)
	{
		(Advertisement.ready, Advertisement.result) = (true, result);
		var end = EndScreen();
		Engine.Step(5.1f);
		Assert.Equal(new[] { bonus, "total: " + points }, new[] { end.adBonus.text, end.total.text });
		Assert.Equal(points, GameObject.Find("GameManager").GetComponent<expCS>().exp);
	}

	[Fact]
	public void BonusTextShowsTheSavedBonus()
	{
		PlayerPrefs.SetInt("bonus", 7);
		var b = Wire(Make<bonusTxt>());
		Engine.Step(0.02f);
		Assert.Equal(new[] { false, false, false }, Shown(b.battTxt, b.signalTxt, b.homeB));
		Assert.Equal("bonus: 7", b.bonusTxto.text);
	}

	[Fact]
	public void ClicksFlipTheString()
	{
		var c = Wire(Make<changeString>());
		Engine.Step(0.02f);
		Assert.Equal("ORIGINstring", c.text1.text);
		Engine.Send(c.gameObject, "OnMouseDown");
		Assert.Equal("stringInput", c.text1.text);
		Engine.Send(c.gameObject, "OnMouseDown");
		Assert.Equal("ORIGINstring", c.text1.text);
	}

	[Fact]
	public void NotifHidesItsObject()
	{
		var n = Wire(Make<notif>());
		Engine.Step(0.02f);
		Assert.False(Shown(n.me));
	}

	[Fact]
	public void NotifTriggerShowsItsTextsForAWhile()
	{
		var n = Wire(Make<notifTrigger>());
		n.temps = 2;
		// Hidden first, so showing it can only come from the click.
		n.textEXP.SetActive(false);
		Engine.Step(0.02f);
		Engine.Send(n.gameObject, "OnMouseDown");
		Assert.True(Shown(n.textEXP));
		Assert.Equal(new[] { "textBig", "textSmall" }, new[] { n.textMeshEXP.text, n.textMeshEXP2.text });
		// With temps at 2 the texts are still shown at 1.9 s and hidden by 2.1 s.
		Engine.Step(1.9f);
		Assert.True(Shown(n.textEXP));
		Engine.Step(0.2f);
		Assert.False(Shown(n.textEXP));
	}

	[Fact]
	public void GoalTextShowsForASecondOnce()
	{
		var g = Wire(Make<goaltext>());
		Engine.Step(0.02f);
		Assert.False(Shown(g.goaltxt));
		// Setting txt starts the display; the script clears it to 0, so the text shows once and
		// stays hidden afterwards.
		g.txt = 1;
		Engine.Step(0.1f);
		Assert.True(Shown(g.goaltxt));
		Assert.Equal(0, g.txt);
		Engine.Step(1);
		Assert.False(Shown(g.goaltxt));
		Engine.Step(0.5f);
		Assert.False(Shown(g.goaltxt));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void FinalTextShowsTheWinnerAfterADelay(int side)
	{
		var f = Wire(Make<finalText>());
		// txt 1 or 2 chooses which text gets "you win!", written between 1.4 and 1.6 s.
		f.txt = side;
		Engine.Step(1.4f);
		Assert.Equal(new[] { "", "" }, new[] { f.youwin.text, f.youwin2.text });
		Engine.Step(0.2f);
		Assert.Equal(side == 1 ? new[] { "you win!", "" } : new[] { "", "you win!" }, new[] { f.youwin.text, f.youwin2.text });
	}

	[Fact]
	public void EnterButtonShowsOnlyInsideAnEnterCollider()
	{
		var e = Wire(Make<enterVaisseau>());
		Engine.Step(0.02f);
		var door = Make<Collider>("door");
		// Only the door carries the "Enter" tag, so enter and exit events from the wall change
		// nothing.
		door.gameObject.tag = "Enter";
		var wall = Make<Collider>("wall");
		Engine.Send(e.gameObject, "OnTriggerEnter", wall);
		Assert.False(Shown(e.button));
		Engine.Send(e.gameObject, "OnTriggerEnter", door);
		Assert.True(Shown(e.button));
		Engine.Send(e.gameObject, "OnTriggerExit", wall);
		Assert.True(Shown(e.button));
		Engine.Send(e.gameObject, "OnTriggerExit", door);
		Assert.False(Shown(e.button));
	}

	[Fact]
	public void IntroLoadsTheTerrain()
	{
		Engine.AddScene("intro", () => Make<intro>().number = 2);
		Engine.AddScene("terrain", () => { });
		SceneManager.LoadScene("intro");
		// loadedLevel moves from 0 to 1 between 2 and 2.1 s after the intro loads.
		Engine.Step(2);
		Assert.Equal(0, Application.loadedLevel);
		Engine.Step(0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}
}
