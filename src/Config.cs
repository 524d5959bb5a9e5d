/*
 * Static settings are kept in PlayerPrefs under each ParamInt name, and every write saves at once.
 * Each on/off flag stores 0 for enabled, so a key that was never set reads as 0 and means on.
 * Premium counts as on only when its stored value equals 1324. setEnableMusic also starts or stops
 * the AudioSource on the object tagged Music right away.
 */
using UnityEngine;

public static class Config
{
	public static bool isLoginStatus = false;
	/// <summary>
	/// Counts game-over screens in this session only; it is not written to PlayerPrefs.
	/// </summary>
	public static int countGameOver = 0;

	public static int getInt(ParamInt key)
	{
		return PlayerPrefs.GetInt(key.ToString());
	}
	
	public static void setInt(ParamInt key, int value)
	{
		PlayerPrefs.SetInt (key.ToString(), value);
		PlayerPrefs.Save ();
	}
	
	public static bool getEnableRateDialog() {
		return getInt (ParamInt.DisableRateDialog) == 0;
	}
	
	public static void setEnableRateDialog(bool enable) {
		setInt (ParamInt.DisableRateDialog, enable ? 0 : 1);
	}
	
	public static bool getEnableMusic() {
		return getInt (ParamInt.DisableMusic) == 0;
	}
	
	public static void setEnableMusic(bool enable) {
		setInt (ParamInt.DisableMusic, enable ? 0 : 1);
		setMusicNow (enable);
	}
	
	public static void setMusicNow(bool enable) {
		GameObject gm = GameObject.FindGameObjectWithTag ("Music");
		if (gm) {
			AudioSource player = gm.GetComponent <AudioSource> ();
			if (enable && player && !player.isPlaying)
				player.Play ();
			else if (!enable && player && player.isPlaying)
				player.Stop ();
		}
	}
	
	public static bool getEnableSound() {
		return getInt (ParamInt.DisableSound) == 0;
	}
	
	public static void setEnableSound(bool enable) {
		setInt (ParamInt.DisableSound, enable ? 0 : 1);
	}
	
	public static bool getPremium() {
		return getInt (ParamInt.Premium) == 1324;
	}
	
	public static void setPremium(bool enable) {
		setInt (ParamInt.Premium, enable ? 1324 : 0);
	}
}
