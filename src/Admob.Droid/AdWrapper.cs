/*
 * Creates Google Mobile Ads objects and relays their callbacks. The static factories build an
 * interstitial or a banner that is bound to a context and an ad unit id. CustomBuild then sends a
 * plain ad request and returns the same ad, so the calls can be chained. InterstitialListerner
 * turns AdListener callbacks into C# events. TestDevices builds a shared list of eighteen device
 * id strings once, in its static constructor.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Ads;

namespace Admob.Droid
{
	public static class AdWrapper
	{
		/// <summary>
		/// Only sets the unit id; nothing is requested here, so the ad stays empty until
		/// CustomBuild or LoadAd runs on it.
		/// </summary>
		public static InterstitialAd ConstructFullPageAdd(Context con, string UnitID)
         { 
             return new InterstitialAd(con)
             {
                 AdUnitId = UnitID
             };
         }

		/// <summary>
		/// Size and unit id are fixed through the initializer, and no request is sent; the caller
		/// still has to load the banner.
		/// </summary>
		public static AdView ConstructStandardBanner(Context con, AdSize adsize, string UnitID)
         { 
             return new AdView(con)
             {
                 AdSize = adsize,
                 AdUnitId = UnitID
             };
         }  
		
		/// <summary>
		/// Trivial build of ad via helper class/extention method.
		/// </summary>
		/// <param name="ad">Ad.</param>
		/// <returns>The build ad.</returns>
		public static InterstitialAd CustomBuild(this InterstitialAd ad)
		{
			// The builder gets no options, so the ids in TestDevices are not attached to this
			// request.
			var request = new AdRequest.Builder ();
			// Loading is asynchronous; the result comes back later through the ad's listener, such
			// as InterstitialListerner.OnAdLoaded.
			ad.LoadAd(request.Build());
            return ad;
		}
	}

    /// <summary>
    /// Delegates for inner control over interstitial creation.
    /// </summary>
    public class InterstitialListerner : AdListener
    {
        public delegate void AdLoadedEvent();
        public event AdLoadedEvent AdLoaded;

        /// <summary>
        /// Raises AdLoaded for subscribers first and then runs the base handler.
        /// </summary>
        public override void OnAdLoaded()
        {          
            // With no subscribers the event is null, so invoking it without this check would
            // throw.
            if (AdLoaded != null)
            {
                AdLoaded();
            }
            base.OnAdLoaded();
        }

        public delegate void AdClosedEvent();
        public event AdClosedEvent AdClosed;

        /// <summary>
        /// Same pattern as OnAdLoaded: the subscribers run before the base callback.
        /// </summary>
        public override void OnAdClosed()
        {
            if (AdClosed != null)
            {
                AdClosed();
            }

            base.OnAdClosed();
        }

        public delegate void AdOpenedEvent();
        public event AdOpenedEvent AdOpened;

        /// <summary>
        /// Raises AdOpened if anyone subscribed, then runs the base implementation.
        /// </summary>
        public override void OnAdOpened()
        {
            if (AdOpened != null)
            {
                AdOpened();
            }
            base.OnAdOpened();
        }
    }


	/// <summary>
	/// Test devices.
	/// </summary>
	public static class TestDevices
    {
        private const string TestDeviceID = "67C920EF1C9A61AC16EF482360147B8B";
        private const string TestDeviceID2 = "7D4F989BEDC839FADC779139DD3BB3A5";

        private const string TestDeviceID3 = "206A314DB78EAE9ABBD10DF321260A6E";
        private const string TestDeviceID4 = "997737FCDEFEC1329EEAAC951C207C7F";
        private const string TestDeviceID5 = "35F371EF881AD7D30269C379250EDCF6";

        private const string TestDeviceID6 = "AE0B94D933D1E0C01C1481D137BB2931";
        private const string TestDeviceID7 = "2BD6AB602E9768A903EAE57DA3AFEE0D";
        private const string TestDeviceID8 = "F5CCD4429D3ABF93CCBCDBAF5DBF6663";

        private const string TestDeviceID9 = "C5214A1536A1ED2DB676D39351507E4B";
        private const string TestDeviceID10 = "20432771BA2147458698518C99602488";
        private const string TestDeviceID11 = "DB0C75ACC2B90C7FB425F1392F526B00";

        private const string TestDeviceID12 = "66054F46D05D52C82E424076BA910458";
        private const string TestDeviceID13 = "A88EFBE7AC5CB1D89D2779CB42E2441F";
        private const string TestDeviceID14 = "B4EB2E96212BF62D6480DA4C33CA2E1E";

        private const string TestDeviceID15 = "8B6634FED373990A57A4BE7EB99F4E9E";
        private const string TestDeviceID16 = "C634D78D3859FFB29316B9C8AF6C5D68";
        private const string TestDeviceID17 = "5B3D390969BA04D00BD8453A1DE9E1B2";

        private const string TestDeviceID18 = "1DEB4E2F74A48D3320D53DCEECE6DF9A";

        /// <summary>
        /// The runtime runs this once, before the first access to the class. The list keeps the
        /// declaration order of the constants.
        /// </summary>
        static TestDevices()
        {
            var deviceList = new List<string>();
            deviceList.Add(TestDeviceID);
            deviceList.Add(TestDeviceID2);
            deviceList.Add(TestDeviceID3);
            deviceList.Add(TestDeviceID4);
            deviceList.Add(TestDeviceID5);
            deviceList.Add(TestDeviceID6);
            deviceList.Add(TestDeviceID7);
            deviceList.Add(TestDeviceID8);
            deviceList.Add(TestDeviceID9);
            deviceList.Add(TestDeviceID10);
            deviceList.Add(TestDeviceID11);
            deviceList.Add(TestDeviceID12);
            deviceList.Add(TestDeviceID13);
            deviceList.Add(TestDeviceID14);
            deviceList.Add(TestDeviceID15);
            deviceList.Add(TestDeviceID16);
            deviceList.Add(TestDeviceID17);
            deviceList.Add(TestDeviceID18);
            TestDevicesList = deviceList;
        }
    
        /// <summary>
        /// The setter is public and the list is mutable, so any caller can replace or edit the one
        /// shared instance.
        /// </summary>
        public static List<string> TestDevicesList { get; set; }
    }
}
