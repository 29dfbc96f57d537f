/*
 * Configures a shared rating prompt and shows it against the activity currently on top. The
 * constructor reads package info and game settings through MvvmCross. RateThisApp sets timing
 * thresholds, localized button texts and a store-not-found toast on the AndroidPlaystoreAudit
 * singleton, then runs it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Widget;
using AuditApp.Android;
using KpopQuiz.Core.Services;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using IGameSettings = KpopQuiz.Core.Services.IGameSettings;

namespace FruitsQuiz.Droid.Helpers
{
	//Not a singleton: lightweight class can be instantiated multiple times
	//across the many separate activities.
	//Contains a Rate this app method.
	public class RateReminder
	{
		private PackageInfo packageInfo;
		private IGameSettings settings;
		private static EventHandler appStoreNotFound;

		public RateReminder()
		{
			// This needs a top activity to exist when the class is constructed.
			packageInfo = CurrentActivity.PackageManager.GetPackageInfo(CurrentActivity.PackageName, 0);
			settings = Mvx.Resolve<IGameSettings>();
		}

		#region Methods

		public void RateThisApp()
		{
			ratePlayStore();
		}

		#endregion

		#region Internal methods

		private void ratePlayStore()
		{
			// No time delay, a prompt after SHOW_REMINDER_ON (3) uses, and TimeSpan(1,0,0,0) means
			// "remind later" waits one day.
			AndroidPlaystoreAudit.Instance.TimeUntilPrompt = new TimeSpan(0, 0, 0);
			AndroidPlaystoreAudit.Instance.UsesUntilPrompt = Constants.SHOW_REMINDER_ON;
			AndroidPlaystoreAudit.Instance.RemindLaterTimeToWait = new TimeSpan (1, 0, 0, 0);

			AndroidPlaystoreAudit.Instance.PromptTitle = CurrentActivity.Resources.GetString(Resource.String.RateThisApp);
			AndroidPlaystoreAudit.Instance.ReviewAppStoreButtonText = CurrentActivity.Resources.GetString(Resource.String.RateThisAppReviewButton);
			AndroidPlaystoreAudit.Instance.DontRemindButtonText = CurrentActivity.Resources.GetString(Resource.String.RateThisAppDontRemind);
			AndroidPlaystoreAudit.Instance.RemindLaterButtonText = CurrentActivity.Resources.GetString(Resource.String.RateThisAppRemindLater);

			// The handler field is static. Removing the previous handler before adding a new one
			// leaves a single toast handler on the singleton, however many instances call this.
			AndroidPlaystoreAudit.Instance.AppStoreNotFound -= appStoreNotFound;
			AndroidPlaystoreAudit.Instance.AppStoreNotFound += appStoreNotFound = (sender, e) => 
			{
				Toast.MakeText(CurrentActivity,"Cannot find appstore",ToastLength.Long).Show();
			};
			AndroidPlaystoreAudit.Instance.Run(CurrentActivity);
		}

		/// <summary>
		/// Resolved on each access, so it follows whichever activity is on top at the moment of the
		/// call.
		/// </summary>
		protected Activity CurrentActivity
		{
			get { return Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity; }
		}


		#endregion
	}
}
