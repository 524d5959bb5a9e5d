// A plain stand-in for the Android bridge and the app's activity: ads, billing, sign-in, leaderboard,
// share, store and dialogs are not reached; each call is printed, and answers come back as messages
// to the object named "Invoker" at the next frame, as the platform would send them.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal object target;

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("activity: " + methodName + "(" + string.Join(", ", args) + ")");
			MethodInfo method = target.GetType().GetMethod(methodName) ?? throw new MissingMethodException(target.GetType().Name, methodName);
			method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public void Set<T>(string fieldName, T value)
		{
			Console.WriteLine("activity: " + fieldName + " = " + value);
			(target.GetType().GetField(fieldName) ?? throw new MissingFieldException(target.GetType().Name, fieldName)).SetValue(target, value);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			target = className == "com.unity3d.player.UnityPlayer" ? typeof(AndroidActivity) : throw new TypeLoadException(className);
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() =>
			new T { target = ((Type)target).GetField(fieldName)?.GetValue(null) ?? throw new MissingFieldException(fieldName) };
	}

	/// <summary>The app's activity. Dialogs wait for the user's pick (Pick).</summary>
	public class AndroidActivity
	{
		public static AndroidActivity currentActivity = new AndroidActivity();

		public bool isPremium;
		/// <summary>Billing answers unpaid; only a test's own call sets this, and a purchase then goes through.</summary>
		public bool paid;
		bool login;
		Action<int> dialog;

		static void Answer(string method, object value = null)
		{
			Engine.Post("Invoker", method, value);
		}

		void Ask(string[] choices, Action<int> answer)
		{
			Console.WriteLine("activity: pick " + string.Join(" | ", choices.Select((choice, i) => i + " " + choice)));
			dialog = answer;
		}

		public void Pick(int choice)
		{
			Action<int> answer = dialog;
			dialog = null;
			answer?.Invoke(choice);
		}

		public void setScreenName(string name) { }
		public void openSplashScreen(bool showAds) => Answer("InitGame");
		public void showAds() => Answer("onClosedAds");

		public void showBuy()
		{
			if (paid)
			{
				Answer("setPremiumStatus");
			}
		}

		public void changeLoginStatus()
		{
			login = !login;
			Answer("setLoginStatus", login ? "login" : "logout");
		}

		public void showLanguage(string languages) => Ask(languages.Split(':'), choice => Answer("setLanguage", choice.ToString()));

		public void showRateDialog(string text, string yes, string no) => Ask(new[] { yes, no }, choice =>
		{
			if (choice == 0)
			{
				Answer("setDisableRateDialog");
			}
		});

		public void showLeaderboard(int best) { }
		public void submitScore(int best) { }
		public void showMore() { }
		public void shareFacebook(string text) { }
	}
}
