/*
 * Predefined Inneractive network banner sizes: a 320×50 banner and a 300×250 rectangle, shared as
 * read-only statics.
 */
namespace FyberPlugin
{
public class InneractiveNetworkBannerSizes
{
    private const string NETWORK_NAME = "Inneractive";

    public static readonly NetworkBannerSize BANNER = new NetworkBannerSize(NETWORK_NAME, new BannerSize(320, 50));
    public static readonly NetworkBannerSize RECTANGLE = new NetworkBannerSize(NETWORK_NAME, new BannerSize(300, 250));

}
}
