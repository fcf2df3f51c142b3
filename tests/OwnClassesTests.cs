/*
 * Checks the game's own helpers: the notification center, which calls the method named after a
 * notification on each of its observers, and the animated sprite that steps the explosion's
 * texture offset.
 */
using UnityEngine;
using Xunit;

public class OwnClassesTests : Play
{
	class Oyente : MonoBehaviour
	{
		public int pings, pongs;
		void Ping() { pings++; }
		void Pong() { pongs++; }
	}

	static Oyente Observe(string name)
	{
		Oyente oyente = new GameObject(name).AddComponent<Oyente>();
		NotificationCenter.DefaultCenter().AddObserver(oyente, name);
		return oyente;
	}

	[Fact]
	public void NotificationReachesEachObserverOfThatNameOnceAndNoOther()
	{
		Oyente a = Observe("Ping"), b = Observe("Ping"), c = Observe("Pong");
		// Registering a a second time does not make it receive the notification twice.
		NotificationCenter.DefaultCenter().AddObserver(a, "Ping");
		NotificationCenter.DefaultCenter().PostNotification(a, "Ping");
		NotificationCenter.DefaultCenter().PostNotification(a, "Nobody");
		Assert.Equal((1, 0), (a.pings, a.pongs));
		Assert.Equal((1, 0), (b.pings, b.pongs));
		Assert.Equal((0, 0), (c.pings, c.pongs));
	}

	[Fact]
	public void ObserverDestroyedWithItsSceneIsDroppedAndNotCalled()
	{
		Oyente a = Observe("Ping");
		// Loading GameScene destroys a's object; posting afterwards must neither call it nor fail.
		Click("BotonJugar");
		NotificationCenter.DefaultCenter().PostNotification(null, "Ping");
		Assert.Equal(0, a.pings);
	}

	[Fact]
	public void AnimatedSpriteStepsThroughFramesOnlyWhileEnabled()
	{
		Start();
		Click("botondisparo");
		Run("hit CBall Terrain -9 -20", "wait 0.3");
		Material sheet = Get<Renderer>("ExpGroundanim").material;
		Vector2 frame = sheet.mainTextureOffset;
		Run("wait 0.3");
		Assert.NotEqual(frame, sheet.mainTextureOffset);
		Run("wait 0.6");
		// By 1.2 s after the hit, the sprite has disabled itself and its frame stays put.
		Assert.False(Get<AnimatedSprite>("ExpGroundanim").enabled);
		frame = sheet.mainTextureOffset;
		Run("wait 0.5");
		Assert.Equal(frame, sheet.mainTextureOffset);
	}
}
