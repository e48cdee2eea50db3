using UnityEngine;
using Xunit;

// Scene 15, the hero level (the walking game): one test a job, played through clicks and frames.
public class HeroLevelTests
{
	// Move pad centre and fire button centre, in screen pixels.
	public const float PadX = 400, PadY = 800, FireX = 1775, FireY = 775;

	// A new save (level 1), a fixed random draw, then scene 15 and its first frames.
	public static PlayerMovementMaster Start(int seed = 1)
	{
		Random.InitState(seed);
		Game.NewAt(15);
		Host.Frames(2);
		return Host.Find<PlayerMovementMaster>();
	}

	[Fact]
	public void PadPressWalksTheHeroThereAndTheCameraFollows()
	{
		PlayerMovementMaster hero = Start();
		Host.Click(PadX + 200, PadY);
		Host.Frames(60);
		Vector3 stop = hero.transform.position;
		Assert.InRange(stop.x, 3f, 3.1f);
		Assert.Equal(0f, stop.z, 2);
		Host.Frames(30);
		Assert.Equal(stop, hero.transform.position);
		Vector3 camera = Host.Find<CameraControlLevel2>().transform.position;
		Assert.Equal(stop.x, camera.x, 3);
		Assert.Equal(stop.z, camera.z, 3);
		Assert.Empty(Engine.log.FindAll(l => l.StartsWith("Exception")));
	}
}
