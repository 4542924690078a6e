/*
 * Enumerations for banner screen placement and a user's gender in ad requests.
 */
namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight
	}

	public enum Gender
	{
		Unknown, Male, Female
	}
}
