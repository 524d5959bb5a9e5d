/*
 * Checks how Config reads saved settings: with no saved keys, music, sound and the rate dialog
 * read as enabled and premium reads as off.
 */
using UnityEngine;
using Xunit;

public class SettingsRulesTests
{
	[Fact]
	public void UnsetKeysReadAsEnabledAndPremiumHoldsOnlyForItsExactValue()
	{
		PlayerPrefs.DeleteAll();
		Assert.True(Config.getEnableMusic() && Config.getEnableSound() && Config.getEnableRateDialog());
		Assert.False(Config.getPremium());

		Config.setEnableSound(false);
		Assert.False(Config.getEnableSound());
		// A raw 1 under the premium key is not enough; only the value setPremium writes counts as
		// premium.
		PlayerPrefs.SetInt(ParamInt.Premium.ToString(), 1);
		Assert.False(Config.getPremium());
		Config.setPremium(true);
		Assert.True(Config.getPremium());
	}
}
