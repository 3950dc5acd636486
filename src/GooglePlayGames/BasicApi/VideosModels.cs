namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// -1 marks an unknown value, so real modes keep Android numbering from 0.
    /// </summary>
    public enum VideoCaptureMode
    {
        Unknown = -1,
        File = 0,    // equal to CAPTURE_MODE_FILE
        Stream = 1   // equal to CAPTURE_MODE_STREAM
    }

    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD = 0,     // equal to QUALITY_SD
        HD = 1,     // equal to QUALITY_HD
        XHD = 2,    // equal to QUALITY_XHD
        FullHD = 3  // equal to QUALITY_FULLHD
    }

    /// <summary>
    /// States start at 1, so default(VideoCaptureOverlayState) is 0 and matches no member.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4
    }
}
