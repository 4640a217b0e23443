/*
 * Delegate for reporting a progress value for an ID, with a success callback.
 */
using System;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
