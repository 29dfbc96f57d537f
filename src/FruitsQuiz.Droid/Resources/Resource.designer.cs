#pragma warning disable 1591
[assembly: global::Android.Runtime.ResourceDesignerAttribute("FruitsQuiz.Droid.Resource", IsApplication=true)]

namespace FruitsQuiz.Droid
{
	public partial class Resource
	{
		public partial class Raw
		{
			// aapt resource value: 0x7f040000
			public const int click = 2130968576;
		}

		public partial class String
		{
			// aapt resource value: 0x7f050000
			public const int ApplicationName = 2131034112;
			// aapt resource value: 0x7f050001
			public const int RateThisApp = 2131034113;
			// aapt resource value: 0x7f050002
			public const int RateThisAppReviewButton = 2131034114;
			// aapt resource value: 0x7f050003
			public const int RateThisAppDontRemind = 2131034115;
			// aapt resource value: 0x7f050004
			public const int RateThisAppRemindLater = 2131034116;
		}
	}
}
