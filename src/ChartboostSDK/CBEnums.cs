/*
 * Integer-backed enums for click error kinds, level-type categories and status bar handling
 * choices.
 */
namespace ChartboostSDK
{
	public enum CBClickError: int
	{
	    UriInvalid, UriUnrecognized, AgeGateFailure, Internal
	}

	public enum CBLevelType: int
	{
		/// <summary>
		/// These values start at 1, not at the default 0.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1, CURRENT_AREA = 2, CHARACTER_LEVEL = 3, OTHER_SEQUENTIAL = 4, OTHER_NONSEQUENTIAL = 5
	}

	public enum CBStatusBarBehavior: int
	{ 
		Ignore, RespectButtons, Respect 
	}
}
