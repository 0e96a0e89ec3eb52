using App.Text;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
	public partial class InsertPersonalCode : ContentPage
	{
		private async void YesDisconnectionButtonTapped(object sender, EventArgs e)
		{
			// DisplayAlert returns true for the accept button, so TerminaApp() runs on that choice and the
			// disconnection path runs only when the alert returns false.
			if (await DisplayAlert
				(StringTable.GetString576(),
				StringTable.GetString633(),
				StringTable.GetString578(),
				StringTable.GetString579()))
			{
				ClassProfile.TerminaApp();
			}
			else
			{
				// The order is flag, DeleteAllCredentials(), pop to root, reload, then push, so VerifyPage sits
				// directly above the root page.
				ClassGlobal.Default.Disconnessione = true;
				ClassProfile.DeleteAllCredentials();
				await Navigation.PopToRootAsync();
				ClassGlobal.Default.MethodReload();
				await Navigation.PushAsync(new VerifyPage());
			}
		}

		private async void GoToLostPersonalCode(object sender, EventArgs e)
		{
			// The result is ignored, so either button only closes the notice.
			await DisplayAlert
				(StringTable.GetString576(),
				StringTable.GetString614(),
				StringTable.Text210(),
				StringTable.Text334());
		}
		private async void ResetSecureDataTapped(object sender, EventArgs e)
		{
			if (await DisplayAlert
				(StringTable.GetString576(),
				StringTable.GetString635(),
				StringTable.GetString578(),
				StringTable.GetString579()))
			{
				ClassProfile.TerminaApp();
			}
			else
			{
				ClassGlobal.Default.Disconnessione = true;
				ClassProfile.DeleteAllCredentials();
				await Navigation.PopToRootAsync();
				ClassGlobal.Default.MethodReload();
				await Navigation.PushAsync(new VerifyPage());
			}
		}
		private async void InviaPermessoPer_rubrica(object sender, EventArgs e)
		{
			// VerifyAuthToken() runs before the profile page is pushed.
			ClassProfile.VerifyAuthToken();
			await Navigation.PushAsync(new ProfilePage());
		}

		private async void ApriQrScanner(object sender, EventArgs e)
		{
			// Awaiting the alert makes DeleteCredentials() and TerminaApp() run only after the notice is dismissed.
			await DisplayAlert
				(StringTable.GetString576(),
				StringTable.GetString636(),
				StringTable.GetString578());
			ClassProfile.DeleteCredentials();
			ClassProfile.TerminaApp();
		}
		private async void YesDeleteAccountDevice(object sender, EventArgs e)
		{
			// Only the accept button continues. Cancel leaves the flag and the account unchanged.
			if (await DisplayAlert
				(StringTable.GetString615(),
				StringTable.GetString634(),
				StringTable.GetString617(),
				StringTable.GetString618()))
			{
				ClassGlobal.Default.Disconnessione = true;
				AbilitaActivity();
				GotoDeleteAndSeeAccount();
			}
		}
		private async void YesLostPersonalCode(object sender, EventArgs e)
		{
			if (await DisplayAlert
				(StringTable.GetString576(),
				StringTable.GetString637(),
				StringTable.GetString578(),
				StringTable.GetString579()))
			{
				ClassProfile.TerminaApp();
			}
			else
			{
				ClassGlobal.Default.Disconnessione = true;
				ClassProfile.DeleteAllCredentials();
				await Navigation.PopToRootAsync();
				ClassGlobal.Default.MethodReload();
				await Navigation.PushAsync(new VerifyPage());
			}
		}
	}
}
