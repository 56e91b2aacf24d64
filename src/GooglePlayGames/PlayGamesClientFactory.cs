using UnityEngine;

namespace GooglePlayGames
{
    using BasicApi;

    /// <summary>
    /// Factory to construct IPlayGamesClient objects for the current platform.
    /// </summary>
    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
            // Inside the editor a DummyClient is returned; every player build gets the Android
            // client.
            if (Application.isEditor)
            {
                return new DummyClient();
            }
            else
            {
                return new GooglePlayGames.Android.AndroidClient();
            }
        }
    }
}
