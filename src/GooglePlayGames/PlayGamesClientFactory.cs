#if UNITY_ANDROID


namespace GooglePlayGames
{
    using GooglePlayGames.Android;
    using UnityEngine;

    internal class PlayGamesClientFactory
    {
        /// <summary>
        /// Gets the platform-specific Play Games client object. ONLY USED INTERNALLY.
        /// </summary>
        internal static GooglePlayGames.BasicApi.IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (UnityEngine.Application.isEditor)
            {
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            else
            {
                return new GooglePlayGames.Android.AndroidClient();
            }
        }
    }
}

#endif  // UNITY_ANDROID
