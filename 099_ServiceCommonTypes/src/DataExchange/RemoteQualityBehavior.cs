namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// What a consuming tag shows when its remote source is disconnected or reports bad quality.
    /// UseRemoteQuality is the name some callers use for InvalidOnDisconnect.
    /// </summary>
    public enum RemoteQualityBehavior
    {
        InvalidOnDisconnect = 0,
        LastGoodWithUncertainQuality = 1,
        UseFallbackValue = 2,
        UseFallbackValueWithUncertainQuality = 3,
        UseRemoteQuality = InvalidOnDisconnect
    }
}
