/// <summary>
/// Possible results of an Android dialog, including rating and reminder choices.
/// </summary>
public enum AndroidDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
};
