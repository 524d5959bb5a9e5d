/// <summary>
/// Keys for Config's integer settings: Language stores the 1-based language ID and MaxScore the
/// best score.
/// </summary>
public enum ParamInt
{
	DisableRateDialog = 0,
	DisableMusic = 1,
	DisableSound = 2,
	Language = 3,
	Premium = 4,
	MaxScore = 5,
}
