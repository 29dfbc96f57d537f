/*
 * Plays a named raw sound on the top activity at the volume kept in the game settings, with a new
 * player for each call.
 */
using Android.Media;
using KpopQuiz.Core.Services;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;

namespace FruitsQuiz.Droid.Helpers
{
	public class SoundManager : ISoundManager
	{
		private IGameSettings settings;

		public SoundManager()
		{
			settings = Mvx.Resolve<IGameSettings>();
		}

		/// <summary>
		/// plays the raw resource of that name at the settings' volume
		/// </summary>
		public void PlaySound(string name)
		{
			var context = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
			// The name becomes a raw resource id at run time, looked up in the app's own package.
			var player = MediaPlayer.Create(context, context.Resources.GetIdentifier(name, "raw", context.PackageName));
			player.SetVolume(settings.SoundVolumeSetting, settings.SoundVolumeSetting);
			// No reference to the player outlives this method, so it releases itself once the
			// sound completes.
			player.Completion += (sender, e) => player.Release();
			player.Start();
		}
	}
}
