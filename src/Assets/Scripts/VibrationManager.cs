/*
 * Keeps one shared Vibrator behind static calls gated by a single flag. The static constructor
 * initializes it, disabling disposes it, and enabling builds and initializes a new one. Vibrate
 * requests made while disabled are dropped.
 */
using UnityEngine;
public static class VibrationManager {

  private static Vibrator vibration = new Vibrator();
  private static bool isActive;

    static VibrationManager()
    {
        vibration.Init();
        isActive = true;
    }
    
    public static void DisableVibration()
    {
        if(isActive)
        {
            vibration.Dispose();
            isActive = false;
        }
    }

    public static void EnableVibration()
    {
        if(!isActive)
        {
           // A new instance is required because the old one was disposed when vibration was
           // disabled.
           vibration = new Vibrator();
           vibration.Init();
           isActive = true;
        }
     }

    public static void StartVibration(int ms)
    {
        if(isActive) {
            vibration.Vibrate(ms);
        }
    }
    
    public static void StartVibrationPattern(long[] pattern, int repeatIndex) {
        if(isActive) {
            vibration.VibratePattern(pattern, repeatIndex);
        }
    }
    
    public static bool GetIsActive()
    {
        return isActive;
    }
}
