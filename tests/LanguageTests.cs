/*
 * Checks language choice by id, with a fallback to the system culture when the id is out of range.
 * It also checks that every language has each text with its placeholders, and that some languages
 * switch the font of the texts.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class LanguageTests : Play
{
	[Fact]
	public void TextsFollowTheChosenLanguageAndTheSystemsWhereNoneIsChosen()
	{
		Language.setLanguage(10);
		Assert.Equal(10, Config.getInt(ParamInt.Language));
		Assert.Equal("Français", Language.getLangID("Language"));
		Assert.Equal("Niveau 3", Language.getLangID("HeaderLevel").Replace("%LEVEL%", "3"));

		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		// Id 99 is out of range: the stored choice becomes 0 and the German system culture decides
		// the texts.
		Language.setLanguage(99);
		Assert.Equal(0, Config.getInt(ParamInt.Language));
		Assert.Equal("Deutsch", Language.getLangID("Language"));

		// The invariant culture's English name starts with "Invariant", which matches no
		// SystemLanguage, and English is expected.
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		Language.setLanguage(0);
		Assert.Equal("Rate the game?", Language.getLangID("TextRate"));
	}

	[Fact]
	public void EveryLanguageHasEachTextWithItsPlaceholders()
	{
		// Ids are 1-based, so Langs[id - 1] names language id, and id 1 is English.
		for (int id = 1; id <= Language.Langs.Length; id++)
		{
			Language.setLanguage(id);
			Assert.True(id == 1 || Language.LangApp.Name != "English", Language.Langs[id - 1] + " falls back to English");
			Assert.Contains("%MAX_POINTS%", Language.getLangID("TextGameOver"));
			Assert.Contains("%POINTS%", Language.getLangID("TextGameOver"));
			Assert.Contains("%LEVEL%", Language.getLangID("HeaderLevel"));
			Assert.Contains("%COUNT_BALLS%", Language.getLangID("TextLevelReached"));
			Assert.All(new[] { "TextRate", "ButtonYes", "ButtonNo", "Language" }, text => Assert.NotEmpty(Language.getLangID(text)));
		}
	}

	[Fact]
	public void TextsTakeTheFontOfTheirLanguage()
	{
		Assert.NotNull(Language.fontChinese);
		// Each id is paired with the font its texts must use; id 1 expects no font.
		foreach (var (id, font) in new[] { (4, Language.fontChinese), (15, Language.fontJapanese), (16, Language.fontKorean), (26, Language.fontThai), (1, null) })
		{
			Language.setLanguage(id);
			Run("tap ButtonSettings");
			Assert.Same(font, Engine.Live<TextMesh>().Last().font);
			Run("tap ButtonOK");
		}
	}
}
