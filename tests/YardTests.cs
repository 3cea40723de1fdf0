// Each test loads the example's scene and drives it through its commands, as a user would.
using Xunit;

public class YardTests
{
	// Runs the commands on a newly loaded scene and returns the state after the last one.
	static string Run(params string[] commands)
	{
		Yard yard = new Yard();
		string state = null;
		foreach (string command in commands)
		{
			state = yard.Run(command);
		}
		return state;
	}

	[Fact]
	public void SlidersStepTheirPartsEachFrameAndHoldAtTheMiddle()
	{
		string moved = Run("Body 1", "Arm 0", "Elbow 1", "Hand 1", "Claw 0", "frames 2");
		Assert.StartsWith("excavator body=8.0 arm=-6.0 elbow=6.0 hand=18.0 clawRight=-8.0 clawLeft=8.0 ", moved);

		string held = Run("Body 1", "Arm 0", "Elbow 1", "Hand 1", "Claw 0", "frames 2",
			"Body 0.5", "Arm 0.5", "Elbow 0.5", "Hand 0.5", "Claw 0.5", "frames 3");
		Assert.StartsWith("excavator body=8.0 arm=-6.0 elbow=6.0 hand=18.0 clawRight=-8.0 clawLeft=8.0 ", held);
	}

	[Fact]
	public void LimitIsCheckedBeforeTheStep()
	{
		// Speed 4 and limits of plus and minus 45: the last step starts at 44 and ends at 48.
		Assert.Contains("body=48.0 ", Run("Body 1", "frames 20"));
		Assert.Contains("body=-48.0 ", Run("Body 1", "frames 20", "Body 0", "frames 40"));
	}

	[Fact]
	public void SoundPlaysWhilePartsMove()
	{
		Assert.Contains("sound=on", Run("Hand 1", "frames 1"));
		Assert.Contains("sound=off", Run("Hand 1", "frames 1", "Hand 0.5", "frames 1"));
		// The body at its limit stops it, as no other part moves in the frame.
		Assert.Contains("sound=off", Run("Body 1", "frames 20"));
	}

	[Fact]
	public void ClawHoldsTheLogUntilItOpensAndLeavesTheRock()
	{
		string held = Run("enter Log", "enter Rock", "frames 1");
		Assert.Contains("\nlog parent=Claw rigidbody=none log2 parent=none rigidbody=10 rock parent=none rigidbody=10\n", held);

		string dropped = Run("enter Log", "frames 1", "Claw 0", "frames 5");
		Assert.Contains("\nlog parent=none rigidbody=10 ", dropped);

		string forgotten = Run("enter Log", "frames 1", "Claw 0", "frames 5", "exit Log", "Claw 1", "frames 10");
		Assert.Contains("ClawState=True", forgotten);
		Assert.Contains("\nlog parent=none rigidbody=10 ", forgotten);

		// A second log touching the claw while it holds one leaves the held log to be dropped.
		string second = Run("enter Log", "frames 1", "enter Log2", "frames 1", "exit Log2", "Claw 0", "frames 5");
		Assert.Contains("\nlog parent=none rigidbody=10 log2 parent=none rigidbody=10 ", second);
	}

	[Fact]
	public void ClawStateDependsOnDirectionBetweenTheThresholds()
	{
		Assert.Contains("clawRight=-12.0 clawLeft=12.0 handWorldX=0.0 handWorldZ=0.0 ClawState=True", Run("Claw 0", "frames 3"));
		Assert.Contains("clawRight=-12.0 clawLeft=12.0 handWorldX=0.0 handWorldZ=0.0 ClawState=False", Run("Claw 0", "frames 5", "Claw 1", "frames 2"));
		Assert.Contains("clawRight=0.0 clawLeft=0.0 handWorldX=0.0 handWorldZ=0.0 ClawState=False", Run("Claw 0", "frames 5", "Claw 1", "frames 5"));
	}

	[Fact]
	public void HandStaysLevelUnderATiltedArm()
	{
		string state = Run("Arm 1", "Elbow 1", "Hand 1", "frames 5");
		Assert.Contains("arm=15.0 elbow=15.0 ", state);
		Assert.Contains("handWorldX=0.0 handWorldZ=0.0 ", state);
	}

	[Fact]
	public void CameraButtonTogglesOrbitAroundItsMachine()
	{
		Assert.EndsWith("\ncamera orbit=on target=Excavator distance=45 yMinLimit=0 excavatorButton=close forkliftButton=move", Run("camera Excavator"));
		Assert.EndsWith("\ncamera orbit=off target=none distance=45 yMinLimit=0 excavatorButton=move forkliftButton=move", Run("camera Excavator", "camera Excavator"));
		Assert.EndsWith("\ncamera orbit=on target=Forklift distance=20 yMinLimit=5 excavatorButton=move forkliftButton=close", Run("camera Forklift"));
	}
}
