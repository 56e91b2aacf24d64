/// <summary>
/// Five ad size choices; BANNER, the first, is the default zero value.
/// </summary>
public enum AdSize
{
    BANNER,
    IAB_MRECT,
    IAB_BANNER,
    IAB_LEADERBOARD,
    SMART_BANNER,
}
