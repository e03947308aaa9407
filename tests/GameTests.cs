/*
 * Drives the game through the host's Program commands and checks scene names, labels, sprites,
 * saved prefs and console lines. xUnit builds a fresh GameTests for each test, whose constructor
 * empties PlayerPrefs, resets the screen to 960 by 640 and points the console at a private
 * StringWriter, so Output holds only that test's lines, including the "play name" line
 * AudioSource.Play writes. StartLevel and OpenShop seed prefs, call Program.Start, then click into
 * Main or the shop. Tests run one at a time because Time, Screen, PlayerPrefs and the console are
 * shared statics.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PriraDor;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game as the host does, on empty prefs, and drives it with the host's commands.
public class GameTests {

	StringWriter output = new StringWriter ();

	public GameTests () {
		// Clears the dictionary and rewrites PlayerPrefs.txt empty, so values saved by an earlier
		// test cannot leak in.
		PlayerPrefs.DeleteAll ();
		// ScaleStretchesXToTheScreen changes the static width, so both sizes are set back to what
		// the other expected numbers assume.
		Screen.width = 960;
		Screen.height = 640;
		System.Console.SetOut (output);
	}

	string Output { get { return output.ToString (); } }

	static GameObject Find (string name) {
		return Program.Find (name);
	}

	static string Text (string name) {
		return Find (name).GetComponent<UILabel> ().text;
	}

	static string Sprite (string name) {
		return Find (name).GetComponent<UISprite> ().spriteName;
	}

	/// <summary>
	/// A button counts as touchable when its BoxCollider is enabled; locked levels and a missing
	/// Next are expected to have it off.
	/// </summary>
	static bool Touchable (string name) {
		return Find (name).GetComponent<BoxCollider> ().enabled;
	}

	/// <summary>
	/// Commands run in order; the forms used here are "click name [x y]", "key name", "wait
	/// seconds", "load scene" and "activate name".
	/// </summary>
	static void Do (params string[] commands) {
		foreach (string command in commands) {
			Program.Do (command);
		}
	}

	static void StartLevel () {
		Program.Start ();
		// On empty prefs level 1 is the only open slot, so this lands in Main on level 1.
		Do ("click LevelIns 1");
	}

	static void OpenShop (int coins) {
		// Set before Start so the shop reads this total when it opens.
		PlayerPrefs.SetInt ("ToTalCoin", coins);
		Program.Start ();
		Do ("click btn_Shop");
	}

	// Select level

	[Fact]
	public void LevelListIsNumberedInSlotOrderAndLockedAboveTheMaxLevel () {
		Program.Start ();
		Assert.Equal ("SelectLevel", Application.loadedLevelName);
		Assert.Equal ("68", Text ("slot 68/LevelIns 68/lNumLevel"));
		Assert.False (Find ("slot 1").GetComponent<UISprite> ().enabled);
		Assert.True (Touchable ("LevelIns 1"));
		Assert.Equal ("bg_lv", Sprite ("LevelIns 1/bg"));
		// With no saved MaxLevel only level 1 is open: level 2 has its collider off and the
		// disabled background.
		Assert.False (Touchable ("LevelIns 2"));
		Assert.Equal ("bg_lv_dis", Sprite ("LevelIns 2/bg"));
		Assert.Equal (1f, Find ("scrollBar").GetComponent<UIScrollBar> ().value);
	}

	[Theory]
	[InlineData ("Home", .876f)]
	[InlineData ("Main", .377f)]
	public void ScrollFollowsMaxLevelFromHomeAndCurrentLevelFromMain (string from, float value) {
		PlayerPrefs.SetInt ("MaxLevel", 12);
		PlayerPrefs.SetInt ("CurrentLevel", 40);
		PlayerPrefs.SetString ("ToSelectScene", from);
		Program.Start ();
		// ToSelectScene picks the level the list scrolls to: MaxLevel 12 from Home gives .876,
		// CurrentLevel 40 from Main gives .377.
		Assert.Equal (value, Find ("scrollBar").GetComponent<UIScrollBar> ().value);
	}

	[Fact]
	public void PickingAnUnlockedLevelOpensIt_ALockedOneDoesNothing () {
		PlayerPrefs.SetInt ("MaxLevel", 3);
		Program.Start ();
		// Level 4 is above MaxLevel 3, so the scene stays; level 3 then opens Main and becomes
		// CurrentLevel.
		Do ("click LevelIns 4");
		Assert.Equal ("SelectLevel", Application.loadedLevelName);
		Do ("click LevelIns 3");
		Assert.Equal ("Main", Application.loadedLevelName);
		Assert.Equal (3, GamePlayerPrefs.GetCurrentLevel ());
		Assert.Equal ("Lv: 3", Text ("lNumLevel"));
	}

	[Theory]
	[InlineData ("btn_Back", "Home")]
	[InlineData ("btn_Shop", "Shop")]
	public void SelectLevelButtonsOpenTheirScenes (string button, string scene) {
		Program.Start ();
		Do ("click " + button);
		Assert.Equal (scene, Application.loadedLevelName);
	}

	// Sound, ads, particles

	[Fact]
	public void SoundManagerIsMadeOnFirstUseAndAPlayingLoopIsNotRestarted () {
		Program.Start ();
		Assert.Null (Object.FindObjectOfType<SoundManager> ());
		SoundManager.PlayMainBG ();
		SoundManager.PlayMainBG ();
		// The second call finds the loop playing, so one play line is written; after StopMainBG
		// the next call plays again, giving two.
		Assert.Single (Output.Split ('\n'), line => line.Trim () == "play soundMainBG");
		SoundManager.StopMainBG ();
		SoundManager.PlayMainBG ();
		Assert.Equal (2, Output.Split ('\n').Count (line => line.Trim () == "play soundMainBG"));
		Assert.Same (SoundManager.Instance, Object.FindObjectOfType<SoundManager> ());
	}

	[Fact]
	public void MusicValueMutesTheBackgroundAndSoundValueMutesAll () {
		PlayerPrefs.SetInt ("MusicValue", 1);
		StartLevel ();
		Assert.Contains ("play soundClickButton", Output);
		Assert.DoesNotContain ("play soundMainBG", Output);
		PlayerPrefs.SetInt ("SoundValue", 1);
		// Cleared so the check sees only lines written after SoundValue became 1.
		output.GetStringBuilder ().Clear ();
		Do ("key escape", "click LevelIns 1");
		Assert.DoesNotContain ("play", Output);
	}

	[Fact]
	public void OneShowAdmobShowsTheBannerAndOutlivesReloads () {
		Program.Start ();
		Assert.Contains ("BannerView Show", Output);
		ShowAdmob first = ShowAdmob.Instance;
		// Reloading must not add a second ShowAdmob: exactly one object carries it and Instance is
		// still the first.
		Do ("load SelectLevel");
		Assert.Single (Engine.All (false), go => go.GetComponent<ShowAdmob> () != null);
		Assert.Same (first, ShowAdmob.Instance);
	}

	[Fact]
	public void InappHidesTheBannerAndTheInterstitial () {
		PlayerPrefs.SetInt ("Inapp", 1);
		StartLevel ();
		// Sixty seconds is enough to win level 1, so any shown ad would have printed; with Inapp 1
		// no " Show" line is expected.
		Do ("wait 60");
		Assert.DoesNotContain (" Show", Output);
	}

	[Fact]
	public void OkShowBannerLeavesNoInterstitialToShowAndNothingFails () {
		PlayerPrefs.SetInt ("OK_ShowBanner", 1);
		StartLevel ();
		ShowAdmob.Instance.ShowInter ();
		Do ("wait 60");
		Assert.Contains ("play playerWin", Output);
		Assert.DoesNotContain ("Exception", Output);
		Assert.DoesNotContain ("InterstitialAd", Output);
	}

	[Fact]
	public void ParticleManagerIsMadeOnceAndKeptAcrossScenes () {
		Program.Start ();
		ParticleManager particles = ParticleManager.Instance;
		Do ("load Home");
		Assert.True (particles != null);
		Assert.Same (particles, ParticleManager.Instance);
	}

	// Main scene

	[Fact]
	public void LevelStartShowsLevelAndCoinsAndEscapeGoesBack () {
		StartLevel ();
		Assert.Equal ("0", Text ("lNumCoin"));
		Assert.Contains ("play soundMainBG", Output);
		Assert.Contains ("HandleInterstitialLoaded", Output);
		Assert.Equal ("Main", GamePlayerPrefs.GetToSelectScene ());
		Do ("key escape");
		Assert.Equal ("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void TimerTicksFillsTheBarMovesTheEnemyAndThenCountsOvertime () {
		StartLevel ();
		Do ("wait 10");
		// The round lasts 55 seconds: after 10 the bar is 10/55 full and the enemy, moving 141/55
		// ≈ 2.5636 per second from x 141, is near 115.36.
		Assert.Equal ("Time10", Text ("lTime"));
		Assert.Equal (10f / 55, Find ("fillAmountBar").GetComponent<UISprite> ().fillAmount);
		Assert.Equal (141 - 10 * 2.5636363f, Find ("enemy").transform.localPosition.x, 3);
		Assert.Contains ("play meokeu2", Output);
		// At 57 seconds the main timer is expected to stop at 55 and overtime to hold the other 2.
		Do ("wait 47");
		Assert.Equal (55, GameContex.timePlayer);
		Assert.Equal (2, GameContex.timePlayerMore);
	}

	[Fact]
	public void WinningTheHighestLevelUnlocksTheNextAndSavesTheCoins () {
		StartLevel ();
		Do ("wait 60");
		Assert.Equal ("Bonus : 135", Text ("lCoinbonus"));
		Assert.Equal ("Coin : 135", Text ("PopupWin/lCoin"));
		Assert.Equal ("TotalCoin : 135", Text ("PopupWin/lTotalCoin"));
		Assert.Equal (2, GamePlayerPrefs.GetMaxLevel ());
		Assert.Equal (135, GamePlayerPrefs.GetToTalCoin ());
		// The interstitial is expected after the total-coin sound.
		Assert.True (Output.IndexOf ("InterstitialAd Show") > Output.IndexOf ("play soundTotalCoin"));
		Assert.Contains ("play playerWin", Output);
		Do ("click btn_Next");
		Assert.Equal ("Lv: 2", Text ("lNumLevel"));
	}

	[Theory]
	[InlineData (3, 1, "Bonus : 67", 3, true)]
	[InlineData (68, 68, "Bonus : 235", 68, false)]
	public void AReplayHalvesTheBonusAndTheLastLevelHasNoNext (int maxLevel, int level, string bonus, int maxAfter, bool next) {
		// Replaying level 1 under MaxLevel 3 pays half of 135, truncated to 67, and leaves
		// MaxLevel alone; level 68 pays 235, has no Next and shows lMaxLevel.
		PlayerPrefs.SetInt ("MaxLevel", maxLevel);
		PlayerPrefs.SetInt ("CurrentLevel", level);
		Program.Start ();
		Do ("load Main", "wait 60");
		Assert.Equal (bonus, Text ("lCoinbonus"));
		Assert.Equal (maxAfter, GamePlayerPrefs.GetMaxLevel ());
		Assert.Equal (next, Touchable ("btn_Next"));
		Assert.True (Touchable ("PopupWin/btn_Reset"));
		Assert.Equal (level == 68, Find ("lMaxLevel").activeSelf);
	}

	[Fact]
	public void AChickenLeftHoldsTheWinAndOvertimeLowersTheBonus () {
		StartLevel ();
		// A child under chickenParent holds the win back past 55 seconds; the expected 129 is 135
		// less 6, the seconds past 55 after 58 plus 3.
		GameObject chicken = new GameObject ("chicken");
		chicken.transform.parent = MainScene.Instance.chickenParent.transform;
		Do ("wait 58");
		Assert.False (Find ("PopupWinRoot").activeSelf);
		Object.Destroy (chicken);
		Do ("wait 3");
		Assert.Equal ("Bonus : 129", Text ("lCoinbonus"));
	}

	[Fact]
	public void NoWinWithNoHpLeft () {
		StartLevel ();
		// With the left player at zero HP the round end brings no win and MaxLevel stays 1.
		MainScene.Instance.archorLeft.numHpPlayer = 0;
		Do ("wait 60");
		Assert.False (Find ("PopupWinRoot").activeSelf);
		Assert.Equal (1, GamePlayerPrefs.GetMaxLevel ());
	}

	[Fact]
	public void FailStopsMusicAndTimerAndAddsTheLevelCoins () {
		PlayerPrefs.SetInt ("ToTalCoin", 100);
		StartLevel ();
		Do ("wait 5");
		// Twelve level coins added to the saved 100 give the expected 112.
		GameContex.numCoinLevel = 12;
		Do ("activate PopupFailRoot");
		Assert.Equal (112, GamePlayerPrefs.GetToTalCoin ());
		Assert.Contains ("play soundGameFail", Output);
		Assert.False (SoundManager.Instance.soundMainBG.isPlaying);
		Do ("wait 3");
		Assert.Equal ("Coin : 12", Text ("PopupFail/lCoin"));
		Assert.Equal ("TotalCoin : 112", Text ("PopupFail/lTotalCoin"));
		Assert.Contains ("InterstitialAd Show", Output);
		// The timer reads 6, not the 8 it would reach by running through the last 3 seconds.
		Assert.Equal (6, GameContex.timePlayer);
		Do ("click PopupFail/btn_Shop");
		Assert.Equal ("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeUntilResume_ResetAndLevelLeave () {
		StartLevel ();
		Do ("click btn_Pause", "wait 5");
		Assert.Equal ("Level : 1", Text ("lLevel"));
		Assert.Equal (0, GameContex.timePlayer);
		Do ("click btn_Resume");
		Assert.False (Find ("PopupPause").activeSelf);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (SoundManager.Instance.soundMainBG.isPlaying);
		MainScene before = MainScene.Instance;
		// Reset reloads the level, so MainScene.Instance is a new object afterwards.
		Do ("click btn_Pause", "click btn_Reset");
		Assert.NotSame (before, MainScene.Instance);
		Do ("click btn_Pause", "click btn_Level");
		Assert.Equal ("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void CoinCounterStepsByFivesThenOnes_TheTweenEndResetsTheScale () {
		StartLevel ();
		// Twelve coins from 0: the label is expected to jump by 5 while at least 5 remain, then by
		// 1, reading 0, 5, 10, 11, 12.
		GameContex.numCoinLevel = 12;
		MainScene.Instance.AddNumCoin ();
		List<string> shown = new List<string> { Text ("lNumCoin") };
		for (int i = 0; i < 30; i++) {
			Engine.Frame ();
			if (shown.Last () != Text ("lNumCoin")) {
				shown.Add (Text ("lNumCoin"));
			}
		}
		Assert.Equal (new[] { "0", "5", "10", "11", "12" }, shown);
		TweenScale pulse = MainScene.Instance.lNumCoin.GetComponent<TweenScale> ();
		// Starts the pulse by hand from scale 1 to 2; after a second it should have ended,
		// switched itself off and left scale x at 1.
		pulse.from = new Vector3 (1, 1, 1);
		pulse.to = new Vector3 (2, 2, 1);
		pulse.enabled = true;
		Do ("wait 1");
		Assert.False (pulse.enabled);
		Assert.Equal (1f, pulse.transform.localScale.x);
	}

	[Theory]
	[InlineData (3, 5, "ButtonGun 3(Clone) -5, ButtonGun 5(Clone) -85")]
	[InlineData (3, 0, "ButtonGun 3(Clone) -5")]
	[InlineData (0, 5, "ButtonGun 5(Clone) -5")]
	public void GunButtonsOfTheSlotsAreLaidOut (int slot2, int slot3, string layout) {
		// Slots hold gun numbers, 0 meaning empty. Buttons are expected 80 apart from y -5, and an
		// empty slot takes no place, so gun 5 alone sits at -5.
		GamePlayerPrefs.SetGunConectBoxUse (2, slot2);
		GamePlayerPrefs.SetGunConectBoxUse (3, slot3);
		StartLevel ();
		IEnumerable<string> buttons = Find ("PanelListButtonGun").transform.Cast<Transform> ().Select (t => t.name + " " + t.localPosition.y);
		Assert.Equal (layout, string.Join (", ", buttons));
	}

	[Fact]
	public void TouchStoresTheWorldPointUnderIt () {
		StartLevel ();
		Do ("click TouchArea 720 480");
		// The expected values fit an orthographicSize of 1, where a pixel is 2/640 units:
		// (720-480)/320 is .75 and (480-320)/320 is .5.
		Assert.Equal (.75f, PositionTouch.pos.x);
		Assert.Equal (.5f, PositionTouch.pos.y);
	}

	[Fact]
	public void ScaleStretchesXToTheScreen () {
		// 1136 by 640 is wider than 480 by 320, so x should stretch by (1136/640)/(480/320) ≈
		// 1.183, moving the bar from 100 to about 118.3.
		Screen.width = 1136;
		StartLevel ();
		Transform bar = Find ("TopBar").transform;
		Assert.Equal (100 * 1136 * 320 / (640 * 480f), bar.localPosition.x, 3);
		Assert.Equal (1136 * 320 / (640 * 480f), bar.localScale.x, 3);
	}

	// Shop

	[Fact]
	public void ShopShowsTheCoinsAndItsTabsSwitchPanels () {
		OpenShop (135);
		Assert.Equal ("135", Text ("lTotalCoin"));
		Assert.Contains ("play soundShopBG", Output);
		// The active tab's bg becomes bg_button_tab_2, the others bg_button_tab, and only its own
		// panel shows.
		Do ("click btn_Coin");
		Assert.True (Find ("panelBuyCoin").activeSelf);
		Assert.False (Find ("PanelBuyGun").activeSelf);
		Assert.Equal ("bg_button_tab_2", Sprite ("btn_Coin/bg"));
		Assert.Equal ("bg_button_tab", Sprite ("btn_Gun/bg"));
		Do ("click btn_Bird");
		Assert.True (Find ("panelViewEnemy").activeSelf);
		Assert.Equal ("bg_button_tab", Sprite ("btn_Coin/bg"));
		Do ("click btn_Gun");
		Assert.True (Find ("PanelBuyGun").activeSelf);
		Assert.Equal ("bg_button_tab_2", Sprite ("btn_Gun/bg"));
		Do ("key escape", "click btn_Shop", "click ShopButton/btn_Back");
		Assert.Equal ("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void BuyingAGunLowersTheTotalAndTurnsItsRowToUse () {
		OpenShop (135);
		Assert.True (Find ("Gun 2/btn_BuyGun").activeSelf);
		Assert.True (Find ("Gun 3/btn_GetCoin").activeSelf);
		// Gun 2 costs 100: 135 falls to 35, its row turns from Buy to Use and its tint from gray
		// to white; Gun 3 is out of reach and offers GetCoin.
		Do ("click Gun 2/btn_BuyGun");
		Assert.Equal (35, GamePlayerPrefs.GetToTalCoin ());
		Assert.False (Find ("Gun 2/btn_BuyGun").activeSelf);
		Assert.True (Find ("Gun 2/btn_UseGun").activeSelf);
		Assert.Equal (Color.white, Find ("Gun 2").GetComponent<UISprite> ().color);
		Do ("wait 2");
		Assert.Equal ("35", Text ("lTotalCoin"));
		Do ("click Gun 3/btn_GetCoin");
		Assert.True (Find ("panelBuyCoin").activeSelf);
	}

	[Fact]
	public void CoinsEqualToThePriceAreEnoughToBuy () {
		// Exactly 100 coins is enough for gun 2, and the unbought row stays gray.
		OpenShop (100);
		Assert.True (Find ("Gun 2/btn_BuyGun").activeSelf);
		Assert.True (Find ("Gun 3/btn_GetCoin").activeSelf);
		Assert.Equal (Color.gray, Find ("Gun 2").GetComponent<UISprite> ().color);
	}

	[Fact]
	public void UseFillsSlotTwoThenThreeThenNothing_TheSlotsComeBackAndAnIconEmptiesItsSlot () {
		foreach (int gun in new[] { 2, 3, 4 }) {
			GamePlayerPrefs.SetGunBuyed (gun);
		}
		OpenShop (0);
		// Use fills slot 2, then slot 3; with both full the third does nothing, so Gun 4 keeps its
		// Use button.
		Do ("click Gun 2/btn_UseGun", "click Gun 3/btn_UseGun", "click Gun 4/btn_UseGun");
		Assert.False (Find ("Gun 2/btn_UseGun").activeSelf);
		Assert.True (Find ("Gun 4/btn_UseGun").activeSelf);
		Do ("load Shop");
		Assert.Equal ("GunInBox 2(Clone)", Find ("boxUse2").transform.GetChild (0).name);
		Assert.Equal ("GunInBox 3(Clone)", Find ("boxUse3").transform.GetChild (0).name);
		Assert.Equal (1, Find ("boxUse3").transform.childCount);
		// Clicking an icon clears only its slot to 0, removes the icon and brings that gun's Use
		// button back.
		Do ("click boxUse3/GunInBox 3(Clone)");
		Assert.Equal (0, GamePlayerPrefs.GetGunConectBoxUse (3));
		Assert.Equal (2, GamePlayerPrefs.GetGunConectBoxUse (2));
		Assert.Equal (0, Find ("boxUse3").transform.childCount);
		Assert.True (Find ("Gun 3/btn_UseGun").activeSelf);
	}
}
