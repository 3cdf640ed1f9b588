/// <summary>
/// Cross-platform codes for dialog outcomes, screen anchors, connection state and per-platform ad
/// engine choice.
/// </summary>
public enum MNDialogResult
{
    YES = 0,
    NO = 1,
    RATED = 2,
    REMIND = 3,
    DECLINED = 4,
    CLOSED = 5
}

public enum ScreenPosition
{
    /// <summary>
    /// Positions go row by row: 0–2 top, 3–5 middle and 6–8 bottom, left to right within each row.
    /// </summary>
    UpperLeft = 0,
    UpperMiddle = 1,
    UpperRight = 2,
    Left = 3,
    Middle = 4,
    Right = 5,
    LowerLeft = 6,
    LowerMiddle = 7,
    LowerRight = 8
}

public enum UM_ConnectionState
{
    UNDEFINED = 0,
    CONNECTING = 1,
    CONNECTED = 2,
    DISCONNECTED = 3
}

public enum UM_IOSAdEngineOprions
{
    iAdAppNetwork = 0,
    GoogleMobileAd = 1
}

public enum UM_WP8AdEngineOprions
{
    GoogleMobileAd = 0
}
