using System;
using System.IO;
using Xunit;

public class GameTests
{
	StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		VibrationManager.EnableVibration();
	}

	[Fact]
	public void VibrationSwitchedOffDoesNothingAndOnAgainVibrates()
	{
		VibrationManager.DisableVibration();
		VibrationManager.StartVibration(50);
		Assert.Equal("", output.ToString());

		VibrationManager.EnableVibration();
		VibrationManager.StartVibration(50);
		Assert.Equal("vibrate 50 ms\n", output.ToString());
	}
}
