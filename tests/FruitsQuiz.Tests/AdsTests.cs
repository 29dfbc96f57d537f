/*
 * Checks that an interstitial built through AdWrapper reports its load to the listener's AdLoaded.
 */
using Admob.Droid;
using FruitsQuiz.Droid;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using Xunit;

namespace FruitsQuiz.Tests
{
	public class AdsTests
	{
		[Fact]
		public void AnInterstitialBuiltTellsItsListenerWhenLoaded()
		{
			Host.Start();
			var loaded = false;
			var listener = new InterstitialListerner();
			listener.AdLoaded += () => loaded = true;

			// The top activity exists only after Host.Start.
			var interstitial = AdWrapper.ConstructFullPageAdd(Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity, Constants.AdMobInter);
			// The listener is set before CustomBuild, so it is in place when the load is reported.
			interstitial.AdListener = listener;
			interstitial.CustomBuild();

			Assert.True(loaded);
		}
	}
}
