/*
 * Holds constant values for the plugin's version, as an integer and as a string, and a minimum
 * required Play Services version code.
 */
using System;

namespace GooglePlayGames
{
    public class PluginVersion
    {
        // Version in integer format.
        public const int VersionInt = 2306;

        // Version in string format.
        public const string VersionString = "0.9.02";

        // Minimum version of Google Play Services that this plugin requires.
        public const long MinGmsCoreVersionCode = 4452000L;
    }
}
