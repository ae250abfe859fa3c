/*
 * Checks the main-menu scripts: character and hat choice, the logo and text for each language, the
 * look-at, the moving car, the gallery animation, the coins counter and saving. Saved values go
 * into PlayerPrefs before Scene.Build, so the scripts find them when they start. Reshow switches
 * an object off and on again, which reruns the logic that each script runs on enable.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	FoxChocaCon Fox => Get<FoxChocaCon>("FoxCollider");

	/// <summary>
	/// Returns the given names whose objects are active, in the order given.
	/// </summary>
	static string[] Active(params string[] names) => names.Where(n => Object(n).active).ToArray();

	[Fact]
	public void TheCharacterSelectShowsTheSavedCharacterOutsidePlayMode()
	{
		PlayerPrefs.SetInt("selectedCharacter", 2);
		Scene.Build();
		Engine.Play(0.1f);
		// Saved character 2 leaves only char02 active, and also sets it as the animator's
		// animation and the fox collider's renderer.
		Assert.Equal(new[] { "char02" }, Active("char01", "char02", "char03", "char04", "char05"));
		Assert.Same(Get<Animation>("char02"), Get<AnimationFoxUnl>("FoxAnim").nicoAnim);
		Assert.Same(Get<Renderer>("RUFUS001"), Fox.malla02);
		Assert.True(Fox.malla02.enabled);
		// This animation starts between 0.1 and 0.25 seconds, not on the first frame.
		Assert.False(Get<Animation>("plano1_1").isPlaying);
		Engine.Play(0.15f);
		Assert.True(Get<Animation>("plano1_1").isPlaying);
		Score.selectedCharacter = 4;
		Reshow("PJ");
		Assert.Equal(new[] { "char04" }, Active("char01", "char02", "char03", "char04", "char05"));
		// An index with no matching object leaves the previous character on show.
		Score.selectedCharacter = 9;
		Reshow("PJ");
		Assert.Equal(new[] { "char04" }, Active("char01", "char02", "char03", "char04", "char05"));
		// In play mode a reshow keeps the current character and ignores the new index.
		Get<MenuGUI>("MenuGUI").inPlayMode = true;
		Score.selectedCharacter = 1;
		Reshow("PJ");
		Assert.Equal(new[] { "char04" }, Active("char01", "char02", "char03", "char04", "char05"));
	}

	[Fact]
	public void TheHatSelectShowsTheSavedHatWithItsMaterial()
	{
		PlayerPrefs.SetInt("selectedCustom", 3);
		Scene.Build();
		Engine.Play(0.2f);
		Assert.Equal(new[] { "custom03" }, Active("custom01", "custom02", "custom03", "custom04"));
		Assert.Equal("hat03", Get<Renderer>("PJ").sharedMaterial.name);
		Assert.Same(Get<Renderer>("custom03"), Fox.malla03);
		// Hat 5 has no object, so hat 3 and its material stay.
		Score.selectedCustom = 5;
		Reshow("PJ");
		Engine.Play(0.2f);
		Assert.Equal(new[] { "custom03" }, Active("custom01", "custom02", "custom03", "custom04"));
		Assert.Equal("hat03", Get<Renderer>("PJ").sharedMaterial.name);
	}

	/// <summary>
	/// The device LANG picks the logo unless a saved language overrides it. "C" falls back to
	/// English. The plain "Logo" object is left out of the check.
	/// </summary>
	[Theory]
	[InlineData("es_ES.UTF-8", "", "LogoSpanish")]
	[InlineData("es_ES.UTF-8", "zh-Hans", "LogoChinese")]
	[InlineData("C", "", "LogoEnglish")]
	public void TheLogoIsInTheDeviceLanguage(string lang, string saved, string logo)
	{
		Environment.SetEnvironmentVariable("LANG", lang);
		PlayerPrefs.SetString("language", saved);
		Scene.Build();
		Engine.Frame();
		Assert.Equal(new[] { logo }, Engine.Objects.Where(o => o.active && o.name.StartsWith("Logo") && o.name != "Logo").Select(o => o.name));
	}

	[Fact]
	public void TheLookAtTurnsTowardsItsTargetOnly()
	{
		Scene.Build();
		Engine.Frame();
		// Clearing the target leaves the facing as it was, and the frame still runs.
		Assert.Equal("(-0.71, 0, -0.71)", Get<Transform>("LookAt").forward.ToString());
		Get<lookAtCameraEditor>("LookAt").target = null;
		Engine.Frame();
		Assert.Equal("(-0.71, 0, -0.71)", Get<Transform>("LookAt").forward.ToString());
	}

	[Fact]
	public void TheCarStartsBackAtEachEnableAndMovesLeft()
	{
		Scene.Build();
		Engine.Play(1);
		// After one second the car is at x 5. A reshow puts it back at 14.83, and half a second
		// later it is at 9.83, which is 10 units per second to the left.
		Assert.Equal("(5, 0.2, 5)", Get<Transform>("Car").localPosition.ToString());
		Reshow("Car");
		Assert.Equal("(14.83, 0.2, 5)", Get<Transform>("Car").localPosition.ToString());
		Engine.Play(0.5f);
		Assert.Equal("(9.83, 0.2, 5)", Get<Transform>("Car").localPosition.ToString());
	}

	[Fact]
	public void TheGalleryCharacterPlaysItsIntroThenLoops()
	{
		Scene.Build();
		Engine.Play(0.5f);
		var animation = Get<Animation>("GalleryCharacter");
		Assert.True(animation.IsPlaying("galeria2"));
		Engine.Play(0.5f);
		Assert.True(animation.IsPlaying("galeria1"));
		// Repeated shows each start one of the two intros and return to the loop within a second.
		for (int show = 0; show < 8; show++)
		{
			Reshow("GalleryCharacter");
			Assert.True(animation.IsPlaying("galeria2") || animation.IsPlaying("galeria3"));
			Engine.Play(1);
			Assert.True(animation.IsPlaying("galeria1"));
		}
	}

	[Fact]
	public void TheCoinsCounterShowsTheSavedTotal()
	{
		PlayerPrefs.SetInt("totalCoins", 1500);
		Scene.Build();
		Engine.Frame();
		// The counter shows the saved total and follows a later change within one frame.
		Assert.Equal("1500", Get<TextMesh>("CoinsCounter").text);
		Score.totalCoins = 1600;
		Engine.Frame();
		Assert.Equal("1600", Get<TextMesh>("CoinsCounter").text);
	}

	[Fact]
	public void TheTranslatorGivesTheDeviceLanguageOrTheTextAsGiven()
	{
		Environment.SetEnvironmentVariable("LANG", "es_ES.UTF-8");
		Scene.Build();
		// The global instance's translator is the component on GameGlobal.
		var translate = GameGlobal.GetInstance().translate;
		Assert.Same(Get<Translate>("GameGlobal"), translate);
		// A known phrase is translated, and unknown text comes back unchanged.
		Assert.Equal("100000 MONEDAS", translate.traducir("100000 COINS"));
		Assert.Equal("HELLO", translate.traducir("HELLO"));
		// Changing LANG after the build changes the result, so the language is read on each call.
		Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
		Assert.Equal("100000 COINS", translate.traducir("100000 COINS"));
	}

	[Fact]
	public void TheSavedStateIsReadBackByANewScene()
	{
		Scene.Build();
		Engine.Frame();
		// An empty prefs file gives 1 for all three fields.
		Assert.Equal((1, 1, 1), (Score.selectedCharacter, Score.selectedCustom, Score.mundoToLoad));
		Score.selectedCharacter = 3;
		Score.numBoost02PU = 7;
		Score.writeToDisk();
		// The reset keeps the prefs file, so the new scene reads back the written values.
		Engine.Reset();
		Scene.Build();
		Engine.Frame();
		Assert.Equal((3, 7, 1), (Score.selectedCharacter, Score.numBoost02PU, Score.selectedCustom));
	}
}
