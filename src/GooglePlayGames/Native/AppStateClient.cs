/*
 * Internal interface for loading and updating byte data in numbered slots, with results reported
 * through an OnStateLoadedListener.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Native
{
    internal interface AppStateClient
    {
        // Requests to load the state from the server
        void LoadState(int slot, OnStateLoadedListener listener);

        // This function updates the data in memory and also
        // marks the state as pending to write.
        void UpdateState(int slot, byte[] data, OnStateLoadedListener listener);
    }
}
