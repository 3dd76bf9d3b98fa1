// Stand-in for the ads SDK's adapter state enum, which src/GoogleMobileAds/Api/AdapterStatus.cs uses.
namespace GoogleMobileAds.Api
{
    public enum AdapterState { NotReady = 0, Ready = 1 }
}
