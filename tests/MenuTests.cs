/*
 * Checks the main menu and the screens it opens. Each test begins on the main menu after Play's
 * fresh start, with the splash screen already asked for. Tests tap buttons, send back, and check
 * the scene, the texts, the buttons and the activity's printed calls.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void StartOpensTheSplashScreenAskingForAdsUnlessPremiumThenTheMenu()
	{
		// Saved settings start empty, so the player is not premium and the splash screen asks for
		// ads.
		Assert.Contains("activity: openSplashScreen(True)", printed.ToString());
		Assert.Equal("MenuMain", Scene);

		Config.setPremium(true);
		// The host is started again so the saved premium flag is read at start.
		Host.Start();
		Assert.Contains("activity: isPremium = True", printed.ToString());
		Assert.Contains("activity: openSplashScreen(False)", printed.ToString());
		Assert.Equal("MenuMain", Scene);
	}

	[Fact]
	public void MainMenuOpensEachScreenAndLayerAndBackQuits()
	{
		Config.setInt(ParamInt.MaxScore, 120);
		Run("tap ButtonLeaderboard", "tap ButtonMore");
		Assert.Contains("activity: showLeaderboard(120)", printed.ToString());
		Assert.Contains("activity: showMore()", printed.ToString());

		foreach (var (button, scene) in new[] { ("ButtonHelp", "MenuHelp"), ("ButtonSettings", "MenuSettings"), ("ButtonPlay", "GameLevel") })
		{
			// The host restarts on each pass so every button is tapped from the main menu.
			Host.Start();
			Run("tap " + button);
			Assert.Equal(scene, Scene);
		}

		Host.Start();
		Run("tap ButtonBuy");
		Assert.Equal(new[] { "ButtonBuy", "ButtonBack" }, Buttons);
		// The first back closes the buy layer and the second quits from the main menu.
		Run("back", "back");
		Assert.True(Application.quit);
	}

	[Fact]
	public void HelpReturnsToTheMenuByItsButtonOrBack()
	{
		Run("tap ButtonHelp", "tap ButtonBack");
		Assert.Equal("MenuMain", Scene);
		Run("tap ButtonHelp", "back");
		Assert.Equal("MenuMain", Scene);
	}

	[Fact]
	public void SettingsToggleAndKeepSoundAndMusicSignInAndPickALanguage()
	{
		Run("tap ButtonSettings", "tap ButtonMusic", "tap ButtonSound");
		Assert.False(Config.getEnableMusic() || Config.getEnableSound());
		Run("tap ButtonOK", "tap ButtonSettings");
		// On reopening, the first two buttons show the Off sprite, so both toggles were kept.
		Assert.Equal(new[] { "Off", "Off" }, System.Array.ConvertAll(Host.Buttons()[..2], b => b.GetComponent<SpriteRenderer>().sprite.name));
		Run("tap ButtonMusic", "tap ButtonSound");
		Assert.True(Config.getEnableMusic() && Config.getEnableSound());

		Run("tap ButtonSignIn");
		Assert.Contains("Sign out", Texts);
		Assert.DoesNotContain("Sign in", Texts);
		Run("tap ButtonSignIn");
		Assert.Contains("Sign in", Texts);

		// Id 10 is French, and the settings screen shows "Français" right away.
		Run("tap ButtonLanguage", "pick 10");
		Assert.Equal(10, Config.getInt(ParamInt.Language));
		Assert.Contains("Français", Texts);
		Run("back");
		Assert.Equal("MenuMain", Scene);
	}

	[Fact]
	public void BuyLayerStaysUnpaidClosesAndTurnsOnPremiumWhenPaid()
	{
		Run("tap ButtonBuy", "tap ButtonBuy");
		Assert.Contains("activity: showBuy()", printed.ToString());
		Assert.False(Config.getPremium());
		Run("tap ButtonBack", "tap ButtonHelp");
		Assert.Equal("MenuHelp", Scene);

		Run("back");
		// Once the activity reports payment, the second buy tap turns premium on and the logo
		// replaces the buy button.
		AndroidActivity.currentActivity.paid = true;
		Run("tap ButtonBuy", "tap ButtonBuy");
		Assert.True(Config.getPremium());
		Assert.DoesNotContain("ButtonBuy", Buttons);
		Assert.Contains(Host.Buttons(), b => b.GetComponent<SpriteRenderer>().sprite.name == "LogoPremium");
	}
}
