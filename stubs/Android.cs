// Stand-in for the Android device and Xamarin.Android's API (Mono.Android), and for Google's ads
// (Android.Gms.Ads): only the members that Fruits Quiz, its example host and its tests call.
// It lets the app's code run off a device. What the device would show (a toast, a dialog, an opened
// page or mail, a sound, an ad) is written as one line to standard output. The app's manifest and
// resources are read from the build output, where FruitsQuiz.Droid.csproj copies them; the device
// has a browser and a mail app but no app store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public class ResourceDesignerAttribute : Attribute
	{
		public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
		public string FullName { get; }
		public bool IsApplication { get; set; }
	}
}

namespace Android.Net
{
	public class Uri
	{
		private string uriString;
		public static Uri Parse(string uriString) { return new Uri { uriString = uriString }; }
		public string Scheme { get { return uriString.Substring(0, uriString.IndexOf(':')); } }
		public override string ToString() { return uriString; }
	}
}

namespace Android.Content
{
	public class Context
	{
		private static readonly XElement manifest = XElement.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml"));

		public string PackageName { get { return (string)manifest.Attribute("package"); } }
		public PackageManager PackageManager { get { return new PackageManager(manifest); } }
		public Resources Resources { get { return new Resources(); } }

		public void StartActivity(Intent intent)
		{
			if (intent.Data.Scheme == "market")
				throw new ActivityNotFoundException("No Activity found to handle " + intent.Data);
			Console.WriteLine("device: {0} {1}", intent.Action, intent.Data);
		}
	}

	public class Intent
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSendto = "android.intent.action.SENDTO";
		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public string Action { get; }
		public Android.Net.Uri Data { get; }
	}

	public class ActivityNotFoundException : Exception
	{
		public ActivityNotFoundException(string message) : base(message) { }
	}
}

namespace Android.Content.PM
{
	public enum PackageInfoFlags { }

	public class PackageInfo
	{
		public string PackageName { get; set; }
		public string VersionName { get; set; }
	}

	public class PackageManager
	{
		private readonly XElement manifest;
		internal PackageManager(XElement manifest) { this.manifest = manifest; }

		/// <summary>
		/// The package name and flags are ignored, so any name gets this app's version; Android
		/// throws for an unknown package.
		/// </summary>
		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			return new PackageInfo
			{
				PackageName = packageName,
				VersionName = (string)manifest.Attribute(XNamespace.Get("http://schemas.android.com/apk/res/android") + "versionName")
			};
		}
	}
}

namespace Android.Content.Res
{
	public class Resources
	{
		private static readonly XElement strings = XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "values", "Strings.xml"));

		public string GetString(int id)
		{
			var name = NameOf("String", id);
			return strings.Elements("string").First(s => (string)s.Attribute("name") == name).Value;
		}

		public int GetIdentifier(string name, string defType, string defPackage)
		{
			var field = ids(defType).FirstOrDefault(f => f.Name == name);
			return field == null ? 0 : (int)field.GetRawConstantValue();
		}

		internal static string NameOf(string type, int id)
		{
			return ids(type).First(f => (int)f.GetRawConstantValue() == id).Name;
		}

		// the app's Resource class, named by its ResourceDesignerAttribute, holds the ids by type
		private static IEnumerable<FieldInfo> ids(string type)
		{
			var designer = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => a.GetCustomAttributes<ResourceDesignerAttribute>().Select(d => a.GetType(d.FullName + "+" + type, true, true)))
				.First();
			return designer.GetFields();
		}
	}
}

namespace Android.App
{
	public class Activity : Context
	{
	}

	public class DialogClickEventArgs : EventArgs
	{
	}

	public class AlertDialog
	{
		/// <summary>The dialog that the device shows now: the host presses its buttons.</summary>
		public static AlertDialog Showing { get; private set; }

		private readonly Dictionary<string, EventHandler<DialogClickEventArgs>> buttons = new Dictionary<string, EventHandler<DialogClickEventArgs>>();

		public bool Press(string buttonText)
		{
			EventHandler<DialogClickEventArgs> handler;
			if (!buttons.TryGetValue(buttonText, out handler))
				return false;
			Showing = null;
			handler(this, new DialogClickEventArgs());
			return true;
		}

		public class Builder
		{
			private readonly AlertDialog dialog = new AlertDialog();
			private string title;

			public Builder(Context context) { }

			public Builder SetTitle(string title) { this.title = title; return this; }
			/// <summary>
			/// A button replaces an earlier one with the same text, whatever its kind; Android
			/// keeps positive, neutral and negative buttons apart.
			/// </summary>
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.buttons[text] = handler; return this; }
			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { return SetPositiveButton(text, handler); }
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { return SetPositiveButton(text, handler); }

			public AlertDialog Show()
			{
				Showing = dialog;
				Console.WriteLine("device: dialog \"{0}\" [{1}]", title, string.Join("] [", dialog.buttons.Keys));
				return dialog;
			}
		}
	}
}

namespace Android.Widget
{
	public enum ToastLength { Short, Long }

	public class Toast
	{
		private string text;
		/// <summary>
		/// The duration is ignored here.
		/// </summary>
		public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast { text = text }; }
		public void Show() { Console.WriteLine("device: toast \"{0}\"", text); }
	}
}

namespace Android.Media
{
	public class MediaPlayer
	{
		private string name;
		private float volume;

		/// <summary>The player of a raw resource, or null where the app holds no such sound.</summary>
		public static MediaPlayer Create(Context context, int resid)
		{
			var name = Resources.NameOf("Raw", resid);
			var files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "raw"), name + ".*");
			return files.Length == 0 ? null : new MediaPlayer { name = name };
		}

		/// <summary>Raised when the sound has played to its end; the stand-in plays it at once.</summary>
		public event EventHandler Completion;

		/// <summary>
		/// The right volume is ignored here; Android sets each channel.
		/// </summary>
		public void SetVolume(float leftVolume, float rightVolume) { volume = leftVolume; }
		public void Start()
		{
			Console.WriteLine("device: sound {0} at volume {1}", name, volume);
			Completion?.Invoke(this, EventArgs.Empty);
		}
		public void Release() { Console.WriteLine("device: sound {0} released", name); }
	}
}

namespace Android.Gms.Ads
{
	public class AdListener
	{
		public virtual void OnAdLoaded() { }
		public virtual void OnAdClosed() { }
		public virtual void OnAdOpened() { }
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdView
	{
		public AdView(Context context) { }
		public AdSize AdSize { get; set; }
		public string AdUnitId { get; set; }
	}

	public class InterstitialAd
	{
		public InterstitialAd(Context context) { }
		public string AdUnitId { get; set; }
		public AdListener AdListener { get; set; }

		/// <summary>
		/// The listener hears OnAdLoaded at once, before LoadAd returns; the real ad loads later.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("device: interstitial ad {0} loaded", AdUnitId);
			if (AdListener != null)
				AdListener.OnAdLoaded();
		}
	}
}
