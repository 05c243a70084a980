// Stand-in for the Firebase SDK's Analytics: each event is written as one line to standard output.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, string parameterName, string parameterValue) =>
            Console.WriteLine("[Analytics] " + name + " " + parameterName + "=" + parameterValue);
    }
}
