/// <summary>
/// Codes for ad banner sizes, purchase resolution, gender and banner placement.
/// </summary>
public enum GADBannerSize
{
    /// <summary>
    /// Sizes start at 1, so a default value of 0 names no size.
    /// </summary>
    BANNER = 1,
    SMART_BANNER = 2,
    FULL_BANNER = 3,
    LEADERBOARD = 4,
    MEDIUM_RECTANGLE = 5
}

public enum GADInAppResolution
{
    RESOLUTION_SUCCESS = 0,
    RESOLUTION_FAILURE = 1,
    RESOLUTION_INVALID_PRODUCT = 2,
    RESOLUTION_CANCELLED = 3
}

public enum GoogleGender
{
    Unknown = 0,
    Male = 1,
    Female = 2
}

public enum iAdGravity
{
    TOP = 0,
    BOTTOM = 1
}
