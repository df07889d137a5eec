namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Gender.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is the zero value, so an unset Gender reads as Unknown.
		/// </summary>
		Unknown = 0,
		Male = 1,
		Female = 2,
	}
}
