using System;
using System.IO;
using Android.App;
using FruitsQuiz.Droid;
using KpopQuiz.Core.Services;
using KpopQuiz.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using Xunit;

// the IoC is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FruitsQuiz.Tests
{
	/// <summary>Starts the app as its host does: the stand-in activity, the app's Setup, the app start.</summary>
	public static class Host
	{
		public static MvxAndroidViewPresenter Start()
		{
			// Each start runs a new Setup on a new activity, so the static registrations are made
			// again for each test.
			new Setup(new Activity()).Initialize();
			Mvx.Resolve<IMvxAppStart>().Start();
			return Mvx.Resolve<MvxAndroidViewPresenter>();
		}

		public static GameViewModel Play(int allowedLevel = 1)
		{
			var presenter = Start();
			// The allowed level is set before Play, since Play reads it to choose the game's
			// level.
			Mvx.Resolve<IGameSettings>().AllowedLevelSetting = allowedLevel;
			((StartViewModel)presenter.Top).Play.Execute();
			return (GameViewModel)presenter.Top;
		}

		/// <summary>What the device shows while the action runs, a line each.</summary>
		public static string Device(Action action)
		{
			var output = new StringWriter();
			var standardOutput = Console.Out;
			Console.SetOut(output);
			try
			{
				action();
			}
			finally
			{
				// The console is given back in finally, so an action that throws doesn't leave
				// later output captured.
				Console.SetOut(standardOutput);
			}
			// Each device line ends in a newline, so the expected strings end with one too.
			return output.ToString();
		}
	}
}
