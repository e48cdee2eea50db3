using UnityEngine;
using Xunit;
using static HeroLevelTests;

// The rules the hero level's jobs rest on.
public class HeroRuleTests
{
	// Under 40 from the pad centre zooms the camera out, 40-150 turns only, 150-215 walks, beyond does nothing.
	[Theory]
	[InlineData(30, false, false, true)]
	[InlineData(100, false, true, false)]
	[InlineData(149, false, true, false)]
	[InlineData(200, true, true, false)]
	[InlineData(230, false, false, false)]
	public void MovePadRings(int dx, bool walks, bool turns, bool zooms)
	{
		PlayerMovementMaster hero = Start();
		Host.Click(PadX + dx, PadY);
		Host.Frames(20);
		Assert.Equal(walks, hero.transform.position.x > 0.5f);
		Assert.Equal(turns, hero.transform.forward.x > 0.3f);
		Assert.Equal(zooms, Host.Find<CameraControlLevel2>().IsZoomCanStart);
	}

	// The level file's borders (-55..55 on x and z) hold the hero, and reaching one ends the walk.
	[Theory]
	[InlineData(53, 0, 200, 0, 55, 0)]
	[InlineData(-53, 0, -200, 0, -55, 0)]
	[InlineData(0, 53, 0, -200, 0, 55)]
	[InlineData(0, -53, 0, 200, 0, -55)]
	public void BorderStopsTheHero(float x, float z, int dx, int dy, float endX, float endZ)
	{
		PlayerMovementMaster hero = Start();
		hero.transform.position = new Vector3(x, 0, z);
		Host.Click(PadX + dx, PadY + dy);
		Host.Frames(60);
		Assert.Equal(new Vector3(endX, 0, endZ), hero.transform.position);
		Assert.False(hero.GetComponent<Animator>().GetBool(Animator.StringToHash("IsWalking")));
	}

	// A step into the 2.5-wide box around a civilian is refused and the walk stops short of it.
	[Fact]
	public void CivilianBlocksTheWalk()
	{
		PlayerMovementMaster hero = Start();
		hero.transform.position = new Vector3(-10, 0, 6);
		Host.Click(PadX, PadY - 200);
		Host.Frames(60);
		Assert.InRange(hero.transform.position.z, 7.5f, 8.74f);
		Assert.Equal(-10f, hero.transform.position.x, 3);
		Assert.False(hero.GetComponent<Animator>().GetBool(Animator.StringToHash("IsWalking")));
	}
}
