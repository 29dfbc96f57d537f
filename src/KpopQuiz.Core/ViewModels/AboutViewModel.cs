/*
 * Backs the About screen. Each command plays the "click" sound through the sound manager and then
 * hands the action to the app-info service. Back instead closes this view model. The read-only
 * text properties pass straight through to the same app-info service.
 */
using KpopQuiz.Core.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System;

namespace KpopQuiz.Core.ViewModels
{
    public class AboutViewModel : MvxViewModel
    {
        IAppInfo appInfo;
        ISoundManager soundManager;
        /// <summary>
        /// Both services are resolved from the MvvmCross container at construction, so they must
        /// already be registered before this view model is created. The commands are built here so
        /// bindings find them non-null from the start.
        /// </summary>
        public AboutViewModel()
        {
            appInfo    = Mvx.Resolve<IAppInfo>();
            soundManager = Mvx.Resolve<ISoundManager>();
            MoreApps  = new MvxCommand(MoreAppsExec);
            EmailUs   = new MvxCommand(EmailUsExec);
            RateThisGame   = new MvxCommand(RateThisGameExec);
            Facebook  = new MvxCommand(FacebookExec);
            Twitter   = new MvxCommand(TwitterExec);
            Website   = new MvxCommand(WebsiteExec);
            Back      = new MvxCommand(BackExec);
            PrivacyPolicy = new MvxCommand(PrivacyPolicyExec);
            ChangeLog = new MvxCommand(ChangeLogExec);
        }

        public IMvxCommand PrivacyPolicy { get; protected set; }
        protected void PrivacyPolicyExec()
        {
            soundManager.PlaySound("click");
            appInfo.PrivacyPolicy();
        }

        public IMvxCommand MoreApps { get; protected set; }
        protected void MoreAppsExec()
        {
            soundManager.PlaySound("click");
            appInfo.MoreApps();
        }

        public IMvxCommand EmailUs { get; protected set; }
        protected void EmailUsExec()
        {
            soundManager.PlaySound("click");
            appInfo.EmailUs();
        }

        public IMvxCommand RateThisGame { get; protected set; }
        protected void RateThisGameExec()
        {
            soundManager.PlaySound("click");
            appInfo.RateThisGame();
        }

        public IMvxCommand Facebook { get; protected set; }
        protected void FacebookExec()
        {
            soundManager.PlaySound("click");
            appInfo.Facebook();
        }

        public IMvxCommand Twitter { get; protected set; }
        protected void TwitterExec()
        {
            soundManager.PlaySound("click");
            appInfo.Twitter();
        }

        public IMvxCommand Website { get; protected set; }
        protected void WebsiteExec()
        {
            soundManager.PlaySound("click");
            appInfo.Website();
        }

        public IMvxCommand ChangeLog { get; protected set; }
        protected void ChangeLogExec()
        {
            soundManager.PlaySound("click");
            appInfo.ChangeLog();
        }

        public IMvxCommand Back { get; protected set; }
        /// <summary>
        /// Unlike the other commands, Back calls nothing on the app-info service; it only closes
        /// this view model through MvvmCross.
        /// </summary>
        protected void BackExec()
        {
            soundManager.PlaySound("click");
            Close(this);
        }

        /// <summary>
        /// These getters read the app-info service on every access and raise no change
        /// notifications, so a view sees new values only when it reads them again.
        /// </summary>
        public string CopyrightYear
        {
            get { return appInfo.CopyrightYear; }
        }

        public string AppTitle
        {
            get { return appInfo.AppTitle; }
        }

        public string Version
        {
            get { return appInfo.Version; }
        }


        public string Publisher
        {
            get { return appInfo.Publisher; }
        }
    }
}
