/*
 * Boots the app under MvvmCross on Android. It supplies the core App, then registers the
 * platform's answers, app info and sound services before the base setup finishes.
 */
using Android.Content;
using FruitsQuiz.Droid.Helpers;
using KpopQuiz.Core.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;

namespace FruitsQuiz.Droid
{
	public class Setup : MvxAndroidSetup
	{
		public Setup(Context applicationContext) : base(applicationContext)
		{
		}

		protected override IMvxApplication CreateApp()
		{
			return new KpopQuiz.Core.App();
		}

		protected override void InitializeLastChance()
		{
			// Lazy registration builds each service on its first resolve, so SoundManager resolves
			// IGameSettings only when first used.
			Mvx.LazyConstructAndRegisterSingleton<IAnswers, Answers>();
			Mvx.LazyConstructAndRegisterSingleton<IAppInfo, AppInfo>();
			Mvx.LazyConstructAndRegisterSingleton<ISoundManager, SoundManager>();
			base.InitializeLastChance();
		}
	}
}
