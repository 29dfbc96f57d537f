/*
 * The core's contract for the app's facts and outward links. On Android, Setup registers AppInfo
 * for it.
 */
namespace KpopQuiz.Core.Services
{
    public interface IAppInfo
    {
        string AppTitle { get; }
        string Version { get; }
        string Publisher { get; }
        string CopyrightYear { get; }

        void PrivacyPolicy();
        void MoreApps();
        void EmailUs();
        void RateThisGame();
        void Facebook();
        void Twitter();
        void Website();
        void ChangeLog();
    }
}
