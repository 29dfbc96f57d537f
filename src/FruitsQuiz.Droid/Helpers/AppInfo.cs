using System;
using Android.App;
using Android.Content;
using KpopQuiz.Core.Services;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace FruitsQuiz.Droid.Helpers
{
	public class AppInfo : IAppInfo
	{
		#region Properties

		public string AppTitle
		{
			get { return CurrentActivity.Resources.GetString(Resource.String.ApplicationName); }
		}

		public string Version
		{
			get { return CurrentActivity.PackageManager.GetPackageInfo(CurrentActivity.PackageName, 0).VersionName; }
		}

		public string Publisher
		{
			get { return Constants.PUBLISHER; }
		}

		public string CopyrightYear
		{
			// The end year is read from the clock on each get, so the range moves on without a
			// rebuild.
			get { return string.Format("{0}-{1}", Constants.COPYRIGHT_YEAR_START, DateTime.Now.Year); }
		}

		#endregion

		#region Methods

		public void PrivacyPolicy()
		{
			open(Intent.ActionView, Constants.PRIVACY_POLICY_URL);
		}

		public void MoreApps()
		{
			open(Intent.ActionView, "https://play.google.com/store/search?q=pub:" + Constants.PUBLISHER);
		}

		public void EmailUs()
		{
			open(Intent.ActionSendto, "mailto:" + Constants.SUPPORT_EMAIL);
		}

		public void RateThisGame()
		{
			new RateReminder().RateThisApp();
		}

		public void Facebook()
		{
			open(Intent.ActionView, Constants.FACEBOOK_URL);
		}

		public void Twitter()
		{
			open(Intent.ActionView, Constants.TWITTER_URL);
		}

		public void Website()
		{
			open(Intent.ActionView, Constants.WEBSITE_URL);
		}

		public void ChangeLog()
		{
			open(Intent.ActionView, Constants.CHANGELOG_URL);
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Wraps the string as an Android Uri and lets the top activity find an app for the action:
		/// VIEW opens the address and SENDTO writes a mail to the mailto recipient.
		/// </summary>
		private void open(string action, string uri)
		{
			CurrentActivity.StartActivity(new Intent(action, Android.Net.Uri.Parse(uri)));
		}

		/// <summary>
		/// Resolved on each use rather than cached, so every member follows whichever activity is
		/// on top at that moment.
		/// </summary>
		protected Activity CurrentActivity
		{
			get { return Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity; }
		}

		#endregion
	}
}
