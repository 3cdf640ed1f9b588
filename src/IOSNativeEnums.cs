/// <summary>
/// Codes for iOS date pickers, dialogs, gallery image format, purchases and music playback, repeat
/// and shuffle.
/// </summary>
public enum IOSDateTimePickerMode
{
    /// <summary>
    /// Modes start at 1, so a default 0 names no mode.
    /// </summary>
    Time = 1,
    Date = 2,
    DateAndTime = 3,
    CountdownTimer = 4
}

public enum IOSDialogResult
{
    YES = 0,
    NO = 1,
    RATED = 2,
    REMIND = 3,
    DECLINED = 4
}

public enum IOSGalleryLoadImageFormat
{
    /// <summary>
    /// PNG is 0 here, while AndroidCameraImageFormat gives 0 to JPG.
    /// </summary>
    PNG = 0,
    JPEG = 1
}

public enum InAppPurchaseState
{
    Purchased = 0,
    Failed = 1,
    Deferred = 2,
    Restored = 3
}

public enum MP_MusicPlaybackState
{
    Stopped = 0,
    Playing = 1,
    Paused = 2,
    MPMInterrupted = 3,
    SeekingForward = 4,
    SeekingBackward = 5
}

public enum MP_MusicRepeatMode
{
    Default = 0,
    None = 1,
    One = 2,
    All = 3
}

public enum MP_MusicShuffleMode
{
    Default = 0,
    Off = 1,
    Songs = 2,
    Albums = 3
}
