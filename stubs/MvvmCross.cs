// Small working replacement for MvvmCross 4 (MvvmCross.Core, MvvmCross.Platform, MvvmCross.Droid and
// the Visibility plugin), written from the calls that Fruits Quiz, its example host and its tests make:
// the IoC (Mvx), the application and its start, view models with change notices, commands, plugin
// bootstrap actions and the Android setup. The Android screens are played by MvxAndroidViewPresenter:
// it makes each view model shown, hands it its parameters, keeps the stack and writes each view model
// shown or closed to standard output.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Platform
{
	public static class Mvx
	{
		private static readonly Dictionary<Type, Lazy<object>> singletons = new Dictionary<Type, Lazy<object>>();

		public static T Resolve<T>() where T : class
		{
			return (T)singletons[typeof(T)].Value;
		}

		public static void RegisterSingleton<TInterface>(TInterface service) where TInterface : class
		{
			singletons[typeof(TInterface)] = new Lazy<object>(() => service);
		}

		public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
		{
			RegisterLazySingleton(typeof(TType), typeof(TInterface));
		}

		// one instance, made at its first use, answers for each of the service types
		internal static void RegisterLazySingleton(Type type, params Type[] serviceTypes)
		{
			// The type is built with its parameterless constructor, unlike MvvmCross, which fills
			// constructor parameters from registered services.
			var instance = new Lazy<object>(() => Activator.CreateInstance(type));
			foreach (var serviceType in serviceTypes)
				singletons[serviceType] = instance;
		}

		public static void Trace(string format, params object[] args)
		{
			System.Diagnostics.Debug.WriteLine(format, args);
		}
	}
}

namespace MvvmCross.Platform.IoC
{
	public static class MvxTypeExtensions
	{
		public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
		{
			return types.Where(t => t.Name.EndsWith(endingWith));
		}

		public static IEnumerable<KeyValuePair<Type, Type[]>> AsInterfaces(this IEnumerable<Type> types)
		{
			return types.Select(t => new KeyValuePair<Type, Type[]>(t, t.GetInterfaces()));
		}

		public static void RegisterAsLazySingleton(this IEnumerable<KeyValuePair<Type, Type[]>> services)
		{
			foreach (var service in services)
				Mvx.RegisterLazySingleton(service.Key, service.Value);
		}
	}
}

namespace MvvmCross.Platform.Plugins
{
	public interface IMvxPluginLoader
	{
		void EnsureLoaded();
	}

	public interface IMvxBootstrapAction
	{
		void Run();
	}

	public class MvxPluginBootstrapAction<TPlugin> : IMvxBootstrapAction where TPlugin : IMvxPluginLoader, new()
	{
		public virtual void Run()
		{
			Mvx.Resolve<MvxPluginManager>().EnsurePluginLoaded<TPlugin>();
		}
	}

	public class MvxPluginManager
	{
		private readonly HashSet<Type> loaded = new HashSet<Type>();

		public void EnsurePluginLoaded<TPlugin>() where TPlugin : IMvxPluginLoader, new()
		{
			if (loaded.Add(typeof(TPlugin)))
				new TPlugin().EnsureLoaded();
		}

		public bool IsPluginLoaded<TPlugin>()
		{
			return loaded.Contains(typeof(TPlugin));
		}
	}
}

namespace MvvmCross.Plugins.Visibility
{
	public class PluginLoader : IMvxPluginLoader
	{
		// the plugin's visibility converters serve layout bindings: off a device there are none to serve
		public void EnsureLoaded()
		{
		}
	}
}

namespace MvvmCross.Core.ViewModels
{
	public interface IMvxApplication
	{
		void Initialize();
	}

	public class MvxApplication : IMvxApplication
	{
		public virtual void Initialize()
		{
		}

		protected IEnumerable<Type> CreatableTypes()
		{
			return GetType().Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
		}

		protected void RegisterAppStart<TViewModel>() where TViewModel : MvxViewModel
		{
			Mvx.RegisterSingleton<IMvxAppStart>(new MvxAppStart(typeof(TViewModel)));
		}
	}

	public interface IMvxAppStart
	{
		void Start();
	}

	public class MvxAppStart : IMvxAppStart
	{
		private readonly Type viewModelType;
		public MvxAppStart(Type viewModelType) { this.viewModelType = viewModelType; }

		public void Start()
		{
			Mvx.Resolve<MvxAndroidViewPresenter>().Show(viewModelType, null);
		}
	}

	public class MvxViewModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
		}

		protected void ShowViewModel<TViewModel>(object parameterValuesObject = null) where TViewModel : MvxViewModel
		{
			Mvx.Resolve<MvxAndroidViewPresenter>().Show(typeof(TViewModel), parameterValuesObject);
		}

		protected void Close(MvxViewModel viewModel)
		{
			Mvx.Resolve<MvxAndroidViewPresenter>().Close(viewModel);
		}
	}

	public interface IMvxCommand
	{
		void Execute();
	}

	public class MvxCommand : IMvxCommand
	{
		private readonly Action execute;
		public MvxCommand(Action execute) { this.execute = execute; }
		public void Execute() { execute(); }
	}
}

namespace MvvmCross.Platform.Droid.Platform
{
	public interface IMvxAndroidCurrentTopActivity
	{
		Activity Activity { get; }
	}
}

namespace MvvmCross.Droid.Views
{
	public class MvxAndroidViewPresenter
	{
		private readonly List<MvxViewModel> shown = new List<MvxViewModel>();

		public MvxViewModel Top { get { return shown.LastOrDefault(); } }

		public void Show(Type viewModelType, object parameterValuesObject)
		{
			var viewModel = (MvxViewModel)Activator.CreateInstance(viewModelType);
			// In this stub, Init runs only when a parameter object is given, and it gets that
			// object as is. MvvmCross instead reads the object's properties into a bundle, passes
			// them to Init's parameters by name, and calls Init and Start even when no parameters
			// are given.
			if (parameterValuesObject != null)
				viewModelType.GetMethod("Init").Invoke(viewModel, new[] { parameterValuesObject });
			shown.Add(viewModel);
			Console.WriteLine("shown: {0}", viewModelType.Name);
		}

		public void Close(MvxViewModel viewModel)
		{
			if (shown.Remove(viewModel))
				Console.WriteLine("closed: {0}", viewModel.GetType().Name);
		}
	}
}

namespace MvvmCross.Droid.Platform
{
	public abstract class MvxAndroidSetup : IMvxAndroidCurrentTopActivity
	{
		private readonly Context applicationContext;

		protected MvxAndroidSetup(Context applicationContext)
		{
			this.applicationContext = applicationContext;
		}

		// the host's one activity stays on top
		public Activity Activity { get { return (Activity)applicationContext; } }

		protected abstract IMvxApplication CreateApp();

		protected virtual void InitializeLastChance()
		{
		}

		public void Initialize()
		{
			Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(this);
			Mvx.RegisterSingleton(new MvxAndroidViewPresenter());
			Mvx.RegisterSingleton(new MvxPluginManager());
			foreach (var type in GetType().Assembly.GetTypes().Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t) && !t.IsAbstract))
				((IMvxBootstrapAction)Activator.CreateInstance(type)).Run();
			CreateApp().Initialize();
			InitializeLastChance();
		}
	}
}
