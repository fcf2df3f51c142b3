/*
 * Drives the main menu: the two mode buttons, play, the scenery choice, the moving backdrop, mute
 * and exit. BackToMenu reaches the menu again by starting a game, pausing it and leaving, so tests
 * can check what survives a menu reload.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static void BackToMenu()
	{
		Click("BotonJugar");
		Run("key Escape");
		Click("BotonSalir");
	}

	[Theory]
	[InlineData("BotonPlay1v2", 0)]
	[InlineData("BotonPlay1vCPU", 1)]
	public void ModeButtonSetsGametypeResetsScoresAndLoadsGameScene(string button, int gametype)
	{
		// Starting from the other gametype and from nonzero scores proves that the button itself
		// writes them.
		Estado.gametype = 1 - gametype;
		Estado.scoreP1 = 2;
		Estado.scoreP2 = 3;
		Click(button);
		Assert.Equal((gametype, 0, 0), (Estado.gametype, Estado.scoreP1, Estado.scoreP2));
		Assert.NotNull(GameObject.Find("CBall"));
	}

	[Fact]
	public void PlayLoadsGameSceneAtTripleSpeed()
	{
		Click("BotonJugar");
		Assert.NotNull(GameObject.Find("CBall"));
		Assert.Equal(3f, Time.timeScale);
	}

	[Theory]
	[InlineData("PlaneDay", "DIA", "DAY", "grass5b")]
	[InlineData("PlaneAfternoon", "TARDE", "AFTERNOON", "grass5b2")]
	[InlineData("PlaneNight", "NOCHE", "NIGHT", "grass5b3")]
	public void SceneryChoiceIsStoredShownAndAppliedWhenTheMenuLoadsAgain(string plane, string choice, string material, string grass)
	{
		// Picking a different scenery first makes the chosen one a real change.
		Click(plane == "PlaneNight" ? "PlaneDay" : "PlaneNight");
		Click(plane);
		// The loop's increment calls BackToMenu, so the checks run on the first load and again
		// after a reload.
		for (int load = 0; load < 2; load++, BackToMenu())
		{
			Assert.Equal(choice, Estado.escenarioescogido);
			Assert.Equal(material, Get<Renderer>("Plane").material.name);
			Assert.Equal(grass, Scenes.GrassColor.GetTexture("_MainTex").name);
			Assert.Equal(Pos(plane), Pos("Selected"));
		}
	}

	[Fact]
	public void BackdropScrollsAndTerrainSlides()
	{
		Run("wait 2");
		// The backdrop's texture offset moves 0.003 and the terrain 0.3 units per second of game
		// time.
		Assert.Equal(Time.time * 0.003f, Get<Renderer>("Plane").material.mainTextureOffset.x, 4);
		Assert.Equal(Time.time * 0.3f, Pos("Terrain").x, 3);
	}

	[Fact]
	public void MuteTogglesTheAudioAndTheIconsFollowItAfterALoad()
	{
		Click("BotonMute");
		Assert.True(AudioListener.pause);
		BackToMenu();
		Assert.NotNull(GameObject.Find("soundoff"));
		Assert.Null(GameObject.Find("soundon"));
		Click("BotonMute");
		Assert.False(AudioListener.pause);
		Assert.NotNull(GameObject.Find("soundon"));
		Assert.Null(GameObject.Find("soundoff"));
	}

	[Theory]
	[InlineData("click")]
	[InlineData("key")]
	public void ExitEndsTheProgram(string how)
	{
		if (how == "click") Click("BotonExit");
		else Run("key Escape");
		Assert.True(Host.Quitted);
	}
}
