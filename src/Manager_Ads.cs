/// <summary>
/// Holds the ads settings that FirebaseRemoteConfigManager loads.
/// </summary>
public class Manager_Ads
{
    public AdsData data = new AdsData();
}

[System.Serializable]
public class AdsData
{
    public float regularAdsDelay;
    public float actionPhaseDelay;
    public int mediationConsecutiveAds;
    public int admobConsecutiveAds;
    public bool mediationIsFirst;
}
