/*
 * Signature for reporting progress on an id, with a success callback.
 */
namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
