/*
 * Checks app start: the services it registers, the loaded Visibility plugin, the start screen on
 * top, and where Play and About lead.
 */
using KpopQuiz.Core.Services;
using KpopQuiz.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Visibility;
using Xunit;

namespace FruitsQuiz.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartRegistersTheServicesLoadsVisibilityAndShowsTheStartScreen()
		{
			var presenter = Host.Start();

			Assert.IsType<StartViewModel>(presenter.Top);
			// These registrations come from the core App, not from Setup.
			Assert.IsType<GameSettingsService>(Mvx.Resolve<IGameSettings>());
			Assert.IsType<GameHelperService>(Mvx.Resolve<IGameHelper>());
			Assert.True(Mvx.Resolve<MvxPluginManager>().IsPluginLoaded<PluginLoader>());
		}

		[Fact]
		public void PlayShowsTheGameAtTheAllowedLevelAndAboutShowsAbout()
		{
			var presenter = Host.Start();
			var start = (StartViewModel)presenter.Top;

			start.Play.Execute();
			Assert.Equal(1, ((GameViewModel)presenter.Top).Level);

			// Raising the allowed level after the start screen exists still changes where Play
			// goes, since the level is read at each press.
			Mvx.Resolve<IGameSettings>().AllowedLevelSetting = 3;
			start.Play.Execute();
			Assert.Equal(3, ((GameViewModel)presenter.Top).Level);

			start.About.Execute();
			Assert.IsType<AboutViewModel>(presenter.Top);
		}
	}
}
