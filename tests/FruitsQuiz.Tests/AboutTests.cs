/*
 * Checks the about screen through the host: its facts from the manifest, resources and constants,
 * the device lines its links print, and when the rating prompt appears. Each test starts the app
 * afresh and opens About from the start screen.
 */
using System;
using Android.App;
using KpopQuiz.Core.Services;
using KpopQuiz.Core.ViewModels;
using MvvmCross.Platform;
using Xunit;

namespace FruitsQuiz.Tests
{
	public class AboutTests
	{
		/// <summary>
		/// Starts the app, presses About, and returns the view model then on top.
		/// </summary>
		private static AboutViewModel about()
		{
			var presenter = Host.Start();
			((StartViewModel)presenter.Top).About.Execute();
			return (AboutViewModel)presenter.Top;
		}

		[Fact]
		public void AboutShowsTheAppsInfo()
		{
			var about = AboutTests.about();

			Assert.Equal("Fruits Quiz", about.AppTitle);
			Assert.Equal("1.0", about.Version);
			Assert.Equal("WeldeNo.example", about.Publisher);
			// The expected end year is the current one, matching the getter's clock read.
			Assert.Equal("2016-" + DateTime.Now.Year, about.CopyrightYear);
		}

		[Fact]
		public void LinksClickAndOpenTheirTargetAndBackCloses()
		{
			var about = AboutTests.about();
			// Half volume makes the click lines show that the setting reaches the player.
			Mvx.Resolve<IGameSettings>().SoundVolumeSetting = 0.5f;

			// Each command plays a click, which releases itself, before its own action. Back then
			// closes the screen.
			Assert.Equal(
				"device: sound click at volume 0.5\ndevice: sound click released\ndevice: android.intent.action.SENDTO mailto:support+fruitsquiz@mail.example\n" +
				"device: sound click at volume 0.5\ndevice: sound click released\ndevice: android.intent.action.VIEW https://weldeno.example/fruitsquiz/changelog\n" +
				"device: sound click at volume 0.5\ndevice: sound click released\nclosed: AboutViewModel\n",
				Host.Device(() => { about.EmailUs.Execute(); about.ChangeLog.Execute(); about.Back.Execute(); }));
		}

		[Fact]
		public void RateThisGamePromptsOnTheThirdUseAndReviewFindsNoAppStore()
		{
			var about = AboutTests.about();

			// The prompt comes on the third use, so two uses leave no dialog showing.
			about.RateThisGame.Execute();
			about.RateThisGame.Execute();
			Assert.Null(AlertDialog.Showing);

			Assert.Contains("device: dialog \"Enjoying Fruits Quiz? Rate it!\" [Rate it now] [Remind me later] [No, thanks]",
				Host.Device(() => about.RateThisGame.Execute()));
			// The device has no app store, so the review intent fails and the app answers with a
			// toast.
			Assert.Equal("device: toast \"Cannot find appstore\"\n", Host.Device(() => AlertDialog.Showing.Press("Rate it now")));
		}
	}
}
