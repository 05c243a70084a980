// Stand-in for the Firebase SDK's Remote Config. The backend can't be had, so the published
// template is read from the file that the environment variable REMOTE_CONFIG_FILE names: a JSON
// object of key to string value. Nothing is kept between launches.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public enum LastFetchStatus
    {
        Success,
        Failure,
        Pending
    }

    public class ConfigInfo
    {
        public LastFetchStatus LastFetchStatus { get; internal set; }

        internal Dictionary<string, string> fetched;
    }

    public struct ConfigValue
    {
        public string StringValue { get; internal set; }
    }

    public static class FirebaseRemoteConfig
    {
        private static IDictionary<string, object> defaults = new Dictionary<string, object>();
        private static Dictionary<string, string> active = new Dictionary<string, string>();

        public static ConfigInfo Info { get; private set; } = new ConfigInfo();

        // A launch's first call: starts with nothing fetched or active.
        public static void SetDefaults(IDictionary<string, object> defaults)
        {
            FirebaseRemoteConfig.defaults = defaults;
            active = new Dictionary<string, string>();
            Info = new ConfigInfo();
        }

        // Pending while the template is read; then Success with the values kept as fetched, or
        // Failure when there is no template or it is not a JSON object of strings.
        public static Task FetchAsync()
        {
            ConfigInfo info = Info;
            string path = Environment.GetEnvironmentVariable("REMOTE_CONFIG_FILE");
            info.LastFetchStatus = LastFetchStatus.Pending;
            return Task.Run(() =>
            {
                try
                {
                    info.fetched = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                        ?? throw new InvalidDataException("The template is null.");
                    info.LastFetchStatus = LastFetchStatus.Success;
                }
                catch (Exception)
                {
                    info.LastFetchStatus = LastFetchStatus.Failure;
                }
            });
        }

        // Fetched values are not seen until activated.
        public static void ActivateFetched()
        {
            if (Info.fetched != null)
            {
                active = Info.fetched;
            }
        }

        // The active value, else the default.
        public static ConfigValue GetValue(string key)
        {
            if (active.TryGetValue(key, out string value))
            {
                return new ConfigValue { StringValue = value };
            }
            defaults.TryGetValue(key, out object defaultValue);
            return new ConfigValue { StringValue = defaultValue?.ToString() };
        }
    }
}
