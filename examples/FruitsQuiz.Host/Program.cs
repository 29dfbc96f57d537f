// The example host: plays the part of the Android host that starts Fruits Quiz. It makes the
// stand-in activity, runs the app's own Setup and its app start, then reads lines from standard input.
// A line naming a button of the dialog that the device shows presses it; any other line names a
// member of the view model on top: a command runs, a method is called with the words that follow,
// a property is set to the word that follows or else printed (a list, its items).
using System;
using System.Collections;
using System.Linq;
using Android.App;
using FruitsQuiz.Droid;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;

namespace FruitsQuiz.Host
{
	public static class Program
	{
		public static void Main()
		{
			new Setup(new Activity()).Initialize();
			Mvx.Resolve<IMvxAppStart>().Start();
			var presenter = Mvx.Resolve<MvxAndroidViewPresenter>();

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim() == "" || (AlertDialog.Showing != null && AlertDialog.Showing.Press(line.Trim())))
					continue;
				try
				{
					run(presenter.Top, line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
				}
				catch (Exception e)
				{
					Console.WriteLine("error: {0}", (e.InnerException ?? e).Message);
				}
			}
		}

		private static void run(object viewModel, string[] words)
		{
			var type = viewModel.GetType();
			var property = type.GetProperty(words[0]);
			var method = type.GetMethods().FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == words.Length - 1);
			var value = property == null ? null : property.GetValue(viewModel);
			if (value is IMvxCommand)
				((IMvxCommand)value).Execute();
			else if (property != null && words.Length > 1)
				property.SetValue(viewModel, Convert.ChangeType(words[1], property.PropertyType));
			else if (property != null)
				print(value);
			else if (method != null)
			{
				var args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType)).ToArray();
				var result = method.Invoke(viewModel, args);
				if (method.ReturnType != typeof(void))
					print(result);
			}
			else
				Console.WriteLine("{0} has no {1}", type.Name, words[0]);
		}

		private static void print(object value)
		{
			var list = value as IEnumerable;
			Console.WriteLine(value is string || list == null ? value ?? "null" : string.Join(" ", list.Cast<object>()));
		}
	}
}
