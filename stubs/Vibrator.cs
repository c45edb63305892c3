// Stand-in for the phone's vibrator (the Android plug-in behind VibrationManager): it prints each vibration.
using System;

public class Vibrator
{
	public void Init()
	{
	}

	public void Dispose()
	{
	}

	public void Vibrate(int ms)
	{
		Console.WriteLine("vibrate " + ms + " ms");
	}

	public void VibratePattern(long[] pattern, int repeatIndex)
	{
		Console.WriteLine("vibrate pattern " + string.Join(",", pattern) + " repeat " + repeatIndex);
	}
}
