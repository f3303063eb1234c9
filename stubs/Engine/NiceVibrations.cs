// Stand-in for Nice Vibrations (MoreMountains.NiceVibrations), the device's haptics: a haptic
// writes one line that tells what was asked.
namespace MoreMountains.NiceVibrations
{
	public enum HapticTypes { Selection, Success, MediumImpact, HeavyImpact }

	public static class MMVibrationManager
	{
		public static void Haptic(HapticTypes type) => UnityEngine.Debug.Log("Haptic " + type);
	}
}
