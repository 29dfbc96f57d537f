// Small working replacement for AuditApp's AndroidPlaystoreAudit (a "rate this app" prompt after a
// number of uses and a wait), written from FruitsQuiz.Droid's RateReminder: it keeps its counts in
// memory for as long as the app runs and shows its prompt as a dialog on the Android stand-in.
using System;
using Android.App;
using Android.Content;

namespace AuditApp.Android
{
	public class AndroidPlaystoreAudit
	{
		public static AndroidPlaystoreAudit Instance { get; } = new AndroidPlaystoreAudit();

		public TimeSpan TimeUntilPrompt { get; set; }
		public int UsesUntilPrompt { get; set; }
		public TimeSpan RemindLaterTimeToWait { get; set; }
		public string PromptTitle { get; set; }
		public string ReviewAppStoreButtonText { get; set; }
		public string DontRemindButtonText { get; set; }
		public string RemindLaterButtonText { get; set; }

		public event EventHandler AppStoreNotFound;

		private readonly DateTime firstUse = DateTime.Now;
		private DateTime remindAfter = DateTime.MinValue;
		private int uses;
		private bool stopped;

		/// <summary>Counts a use, and prompts once the uses and the waits are reached.</summary>
		public void Run(Context context)
		{
			uses++;
			if (stopped || uses < UsesUntilPrompt || DateTime.Now - firstUse < TimeUntilPrompt || DateTime.Now < remindAfter)
				return;

			new AlertDialog.Builder(context)
				.SetTitle(PromptTitle)
				.SetPositiveButton(ReviewAppStoreButtonText, (sender, e) => review(context))
				.SetNeutralButton(RemindLaterButtonText, (sender, e) => remindAfter = DateTime.Now + RemindLaterTimeToWait)
				.SetNegativeButton(DontRemindButtonText, (sender, e) => stopped = true)
				.Show();
		}

		private void review(Context context)
		{
			try
			{
				context.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("market://details?id=" + context.PackageName)));
				stopped = true;
			}
			catch (ActivityNotFoundException)
			{
				AppStoreNotFound?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
