/// <summary>
/// Rate dialog outcomes; RateMyApp acts only on RATED, REMIND and DECLINED.
/// </summary>
public enum MNDialogResult {
	YES = 0,
	NO = 1,
	RATED = 2,
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5,
}
