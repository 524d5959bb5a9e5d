/*
 * Copies four fonts into Language's static fields. If any of them changed, it reloads the current
 * scene so every InitTransform reads them during Awake. The second load finds the fonts equal and
 * does nothing.
 */
using UnityEngine;

public class InitFonts : MonoBehaviour
{
	public Font fontChinese;
	public Font fontJapanese;
	public Font fontKorean;
	public Font fontThai;
	
	void Awake ()
	{
		if (Language.fontChinese != fontChinese
			|| Language.fontJapanese != fontJapanese
			|| Language.fontKorean != fontKorean
			|| Language.fontThai != fontThai)
		{
			Language.fontChinese = fontChinese;
			Language.fontJapanese = fontJapanese;
			Language.fontKorean = fontKorean;
			Language.fontThai = fontThai;
			Application.LoadLevel (Application.loadedLevel);	
		}
	}
}
