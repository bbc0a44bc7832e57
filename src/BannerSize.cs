/// <summary>
/// Banner sizes numbered from one, each following member one higher.
/// </summary>
public enum BannerSize
{
    Banner = 1,
    MediumRectangle,
    IABBanner,
    Leaderboard,
    SmartBanner
}
