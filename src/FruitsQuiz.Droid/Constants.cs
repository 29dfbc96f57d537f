/*
 * Holds compile-time constants for the app: contact and publisher strings, links built from
 * WEBSITE_URL, ad and analytics keys, and the threshold for the rating prompt.
 */
using Android.Content;

namespace FruitsQuiz.Droid
{
	public static class Constants
	{
	    public const string SUPPORT_EMAIL = "support+fruitsquiz@mail.example";
        public const int COPYRIGHT_YEAR_START = 2016;
        public const string PUBLISHER = "WeldeNo.example";
        public const string WEBSITE_URL = "https://weldeno.example";
        /// <summary>
        /// Const concatenation is resolved at compile time, so changing WEBSITE_URL moves every
        /// link derived from it.
        /// </summary>
        public const string PRIVACY_POLICY_URL = WEBSITE_URL + "/fruitsquiz/privacy";
        public const string CHANGELOG_URL = WEBSITE_URL + "/fruitsquiz/changelog";
        public const string FACEBOOK_URL = WEBSITE_URL + "/facebook";
        public const string TWITTER_URL = WEBSITE_URL + "/twitter";

	    public const string AdMobID = "YOUR_ADMOB_BANNER_UNIT_ID";
	    public const string AdMobInter = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	    public const string FlurryID = "YOUR_FLURRY_API_KEY";
        public const string PUBLIC_KEY = "YOUR_PLAY_LICENSE_PUBLIC_KEY";
        /// <summary>
        /// RateReminder passes this value as UsesUntilPrompt.
        /// </summary>
        public const int SHOW_REMINDER_ON = 3;
	}
}
