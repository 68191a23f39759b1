// The rules and branches the game rests on.
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Every rule test runs level 2 with truck 1 and changes only the platform.
	/// </summary>
	static DriveScript Level(string platform)
	{
		return GameTests.Level(1, 2, platform).driveScript;
	}

	[Fact]
	public void GearCyclesForwardReverseNeutral()
	{
		HudCameraScript hud = Level("Android").hudScript;
		SpriteRenderer gear = Play.Find("Gear").GetComponent<SpriteRenderer>();
		// Each touch and release of Gear steps the direction through 1, -1 and 0 in that order and
		// shows the matching sprite.
		foreach (var (direction, sprite) in new[] { (1, "Gear1"), (-1, "Gear3"), (0, "Gear2") })
		{
			Play.Run("touch Gear");
			Play.Run("release Gear");
			Assert.Equal(direction, hud.direction);
			Assert.Equal("2D/GamePlay/" + sprite, gear.sprite.name);
		}
	}

	[Theory]
	[InlineData(2000)]
	[InlineData(-1200)]
	public void MotorIsCutAboveTopSpeedAndAtFullReverse(float rpm)
	{
		DriveScript drive = Level("Android");
		Play.Run("touch Race");
		Play.Run("rpm " + rpm);
		Play.Run("wait 0.1");
		Assert.Equal(0, Play.Find("Wheel 2").GetComponent<WheelCollider>().motorTorque);
		Assert.Equal(30, drive.power);
	}

	[Fact]
	public void InTheEditorTheAxesAndSpaceDrive()
	{
		// On an editor platform the axes and the space key drive the truck. Horizontal 1 steers
		// 25, space brakes 2000 and Vertical -1 gives -30 torque after a frame.
		DriveScript drive = Level("WindowsEditor");
		Play.Run("axis Vertical -1");
		Play.Run("axis Horizontal 1");
		Play.Run("key space");
		Assert.Equal(25, Play.Find("Wheel 1").GetComponent<WheelCollider>().steerAngle);
		Assert.Equal(2000, Play.Find("Wheel 3").GetComponent<WheelCollider>().brakeTorque);
		Assert.True(drive.reverseLights.activeSelf);
		Play.Run("wait 0.1");
		Assert.Equal(-30, Play.Find("Wheel 3").GetComponent<WheelCollider>().motorTorque);
	}
}
