// The start: plays Unity's part for FirebaseRemoteConfigManager. The bundled JSON, which the
// Inspector holds in the game, comes from the file named on the command line.
using System.IO;
using System.Threading;
using UnityEngine;

var manager = new FirebaseRemoteConfigManager();
Engine.SetSerializedField(manager, "defaultEconomyJSON", File.ReadAllText(args[0]));
Engine.Awake(manager);

// 65 seconds of game time at ten times real speed: a second a frame, so the fetch has real time
// to run between frames.
for (int second = 0; second < 65; second++)
{
    Engine.Advance(manager, 1.0f);
    Thread.Sleep(100);
}
