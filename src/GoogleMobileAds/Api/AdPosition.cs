namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Indicates the position on the screen where the ad should be placed.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Numeric values are explicit, so reordering members does not change them.
		/// </summary>
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
	}
}
