using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Firebase.RemoteConfig;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the singletons and the stand-ins' state, run one
// after another.
public class RemoteConfigTests
{
    private static readonly string Template = Path.Combine(AppContext.BaseDirectory, "template.json");
    private static readonly string Bundled = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "bundled.json"));
    /// <summary>
    /// Values in Held's order: menu promo, pause promo, regular and action-phase delays, mediation
    /// and AdMob counts, mediation-first flag.
    /// </summary>
    private const string BundledHeld = "ECDS_1 ECDS_2 10 165 1 3 True";
    private const string RemoteHeld = "NY_1 SF_1 30 120 2 4 False";
    private const string HardcodedHeld = "None None 10 165 1 3 True";

    private readonly StringWriter output = new StringWriter();
    private FirebaseRemoteConfigManager manager;

    private void Launch(string bundledJson, string templatePath)
    {
        // The singletons are static and outlive each test, so they are reset before every launch.
        Singleton<Manager_CrossPromotion>.instance.SetPromoMenuID(0);
        Singleton<Manager_CrossPromotion>.instance.SetPromoPauseID(0);
        Singleton<Manager_Ads>.instance.data = new AdsData();
        Environment.SetEnvironmentVariable("REMOTE_CONFIG_FILE", templatePath);
        // Output is redirected before Awake so that its logs are counted too.
        Console.SetOut(output);
        manager = new FirebaseRemoteConfigManager();
        Engine.SetSerializedField(manager, "defaultEconomyJSON", bundledJson);
        Engine.Awake(manager);
    }

    /// <summary>
    /// With no fetch running, the status is Success or Failure and this returns at once; a fetch
    /// still Pending after five seconds fails the test.
    /// </summary>
    private static void WaitForFetch() =>
        Assert.True(SpinWait.SpinUntil(() => FirebaseRemoteConfig.Info.LastFetchStatus != LastFetchStatus.Pending, 5000));

    // Plays whole seconds, letting a running fetch finish before the next one, as real time would.
    private void Play(int seconds)
    {
        for (int second = 0; second < seconds; second++)
        {
            Engine.Advance(manager, 1.0f);
            WaitForFetch();
        }
    }

    private static string Held()
    {
        Manager_CrossPromotion promotion = Singleton<Manager_CrossPromotion>.instance;
        AdsData data = Singleton<Manager_Ads>.instance.data;
        return promotion.promoMenu + " " + promotion.promoPause + " " + data.regularAdsDelay + " " + data.actionPhaseDelay + " " +
               data.mediationConsecutiveAds + " " + data.admobConsecutiveAds + " " + data.mediationIsFirst;
    }

    /// <summary>
    /// Escaping makes brackets such as those in "[Analytics]" match literally.
    /// </summary>
    private int Count(string text) => Regex.Matches(output.ToString(), Regex.Escape(text)).Count;

    [Fact]
    public void RemoteConfigLoadsAtTheTwoSecondCheck()
    {
        Launch(Bundled, Template);
        Play(65);

        Assert.Equal(RemoteHeld, Held());
        Assert.Equal(1, Count("FIREBASE_JSON_PARSED"));
        Assert.Equal(1, Count("[Analytics]"));
        Assert.Equal(1, Count("[Analytics] remote_config_status status=Success"));
        Assert.Equal(0, Count("tras un minuto"));
    }

    [Fact]
    public void FailedFetchLoadsTheBundledJsonOnceAndRetriesEveryTenSeconds()
    {
        // A fresh temp path that does not exist yet, so every fetch fails until the template is
        // copied there.
        string template = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        Launch(Bundled, template);
        Play(2);
        Assert.Equal(BundledHeld, Held());

        Play(12);
        Assert.Equal(2, Count("FIREBASE_FAILURE: Error al acceder"));
        Assert.Equal(1, Count("FIREBASE_JSON_PARSED"));

        File.Copy(Template, template);
        Play(12);
        File.Delete(template);
        Assert.Equal(RemoteHeld, Held());
    }

    [Fact]
    public void FetchPendingAtTheTwoSecondCheckLoadsTheRemoteJsonOnceItCompletes()
    {
        string pipe = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        // Reading a named pipe blocks until a writer opens it, which keeps the fetch Pending. Play
        // would wait on it, so time is advanced directly.
        Process.Start("mkfifo", pipe).WaitForExit();
        Launch(Bundled, pipe);
        Engine.Advance(manager, 2.0f);
        Assert.Equal(1, Count("FIREBASE_PENDING"));
        Assert.Equal(BundledHeld, Held());

        // Writing unblocks the read, so the fetch can finish before the next second is played.
        File.WriteAllText(pipe, File.ReadAllText(Template));
        WaitForFetch();
        Engine.Advance(manager, 1.0f);
        File.Delete(pipe);
        Assert.Equal(RemoteHeld, Held());
    }

    [Fact]
    public void WithoutSuccessTheStatusIsReportedOnceAtSixtySeconds()
    {
        // A null path makes File.ReadAllText throw, so every fetch ends in Failure.
        Launch(Bundled, null);
        Play(59);
        Assert.Equal(0, Count("[Analytics]"));

        Play(6);
        Assert.Equal(1, Count("[Analytics]"));
        Assert.Equal(1, Count("[Analytics] remote_config_status status=Failure"));
    }

    [Fact]
    public void DelaysReadTheSameOnAPhoneSetToSpanish()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("es-ES");
        try
        {
            // Spanish uses a comma as its decimal separator, so the "7.5" and "16.5" delays show
            // whether parsing depends on the culture.
            Launch(Bundled.Replace("\"10\"", "\"7.5\"").Replace("\"165\"", "\"16.5\""), null);
            Play(2);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
        AdsData data = Singleton<Manager_Ads>.instance.data;
        Assert.Equal((7.5f, 16.5f), (data.regularAdsDelay, data.actionPhaseDelay));
    }

    /// <summary>
    /// The cases are truncated JSON, an empty array, and one entry with unparsable "x" and "yes"
    /// and no regular delay.
    /// </summary>
    [Theory]
    [InlineData("{\"simu_configure_info\":[{", HardcodedHeld)]
    [InlineData("{\"simu_configure_info\":[]}", HardcodedHeld)]
    [InlineData("{\"simu_configure_info\":[{\"promo_menu\":\"x\",\"promo_pause\":\"9\",\"delay_action_phase_ads\":\"120\"," +
                "\"mediation_consecutive_ads\":\"2\",\"admob_consecutive_ads\":\"4\",\"mediation_is_first\":\"yes\"}]}",
                "None SF_1 10 120 2 4 True")]
    public void EachFieldThatDoesNotParseKeepsItsHardcodedValue(string bundledJson, string held)
    {
        Launch(bundledJson, null);
        Play(2);
        Assert.Equal(held, Held());
    }
}
