/*
 * Starts the app on a VerifyPage inside navigation, clears authentication when it sleeps, and
 * records the sleep time in the shared ClassGlobal.Default state for the resume check.
 */
using System;
using Xamarin.Forms;

namespace MyIxmeRio
{
	public class App :Application
	{
		public App()
		{
			try
			{
				MainPage = new NavigationPage (new VerifyPage());
			}
			catch (Exception)
			{

			}
			
		}

		protected override void OnStart()
		{
		}

		protected override void OnSleep()
		{
			ClassGlobal.Default.isAuthenticated = false;
			ClassGlobal.Default.TimeBack = DateTime.UtcNow;
		}
		protected override void OnResume()
		{
			// Session is in minutes: with session 5, sleeping at 10:00 and resuming at 10:06
			// replaces the page.
			if(ClassGlobal.Default.TimeBack< DateTime.UtcNow.AddMinutes(-ClassGlobal.Default.session))
			{
				MainPage = new NavigationPage (new VerifyPage());
			}
			ClassGlobal.Default.onresume = true;
			ClassGlobal.Default.isAuthenticated = false;
		}
	}
}
