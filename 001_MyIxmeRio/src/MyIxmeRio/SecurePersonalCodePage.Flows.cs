/*
 * Runs the page's steps after the code is entered, and converts base64 strings to images.
 * GoToProfile awaits GeneraToken, which parses the service's JSON reply into OtpSecret and
 * OtpSerial. On success SetupCredentials stores those values with HashedCode and opens
 * ProfilePage. On a refused reply StartCancelFlow offers to restart or close the app, and an
 * exception in the request leads to StartConfirmFlow instead. ShowDisconnessione either ends the
 * app or wipes the stored credentials and returns to VerifyPage.
 */
using Acr.DeviceInfo;
using App.Messages;
using App.Text;
using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace MyIxmeRio
{
	public partial class SecurePersonalCodePage : ContentPage
	{
		#region PageMethods
		/// <summary>
		/// Accepting the dialog ends the app. Declining sets the flag, deletes every stored
		/// credential, pops to the root page, reloads global state and pushes VerifyPage, in that
		/// order.
		/// </summary>
		async void ShowDisconnessione()
		{
			if (await DisplayAlert(StringTable.GetString576(), StringTable.GetString681(), StringTable.GetString578(), StringTable.GetString579()))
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


		/// <summary>
		/// Returns true only when the response parses and neither field equals "Errore". OtpSecret
		/// and OtpSerial are assigned before that check, so they can hold "Errore" after a false
		/// result.
		/// </summary>
		async Task<bool> GeneraToken()
		{
			try
			{

				string tokenResponse = await new HttpClientHelper().PostGouvernanceApiToken();

				if (tokenResponse != null)
				{
					var token = JObject.Parse(tokenResponse);
					// A missing key yields a null value, and calling ToString on it throws, which
					// lands in the catch below.
					var potential_server = (token[StringTable.Text77()]).ToString();
					OtpSecret = (token["data_protocollo_ws"]).ToString();
					OtpSerial = (token["porta_ws"]).ToString();

					if (OtpSerial.Equals("Errore") || OtpSecret.Equals("Errore"))
					{
						return false;
					}

					return true;
				}

				return false;

			}
			catch (Exception)
			{
				// The dialog task is not awaited, so false returns at once without waiting for the
				// user's answer.
				var t = Task.Run(StartConfirmFlow);
				return false;
			}
		}

		async Task<bool> GenerateTokenAsync()
		{
			return await GeneraToken();
		}

		/// <summary>
		/// Runs once the codes match: the token request, then the credentials and the profile. A
		/// refused request gives the button back and offers to start over.
		/// </summary>
		async void GoToProfile()
		{
			if (await GenerateTokenAsync())
			{
				SetupCredentials();
			}
			else
			{
				DisabilitaActivity();
				StartCancelFlow();
			}
		}

		/// <summary>
		/// Queues the dialog on the main thread and returns true before the user answers. Accepting
		/// pops to the root page and reloads global state; declining ends the app.
		/// </summary>
		bool StartConfirmFlow()
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				if (await DisplayAlert(StringTable.GetString576(), StringTable.GetString682(), StringTable.Text210(), StringTable.GetString604()))
				{
					await Navigation.PopToRootAsync();
					ClassGlobal.Default.MethodReload();
				}
				else
				{
					ClassProfile.TerminaApp();
				}
			});
			return true;
		}

		/// <summary>
		/// Reads OtpSecret, OtpSerial and HashedCode from the page, so it is meant to run only
		/// after GeneraToken returns true. The account is added before its credentials are fetched.
		/// </summary>
		bool SetupCredentials()
		{
			ClassGlobal.Default.firstTime = true;

			ClassGlobal.Default.codiceSblocco = ClassProfile.GetCodiceSblocco();

			ClassProfile.AddAccount(null);

			Credentials credenzialiProfilazione = ClassProfile.GetCredentials(null);

			credenzialiProfilazione.touchID = SessionManager.CanUseTouchId(SessionManager.GetDeviceService().GetDeviceInfo()) ? StringTable.GetString382() : StringTable.GetString381();

			credenzialiProfilazione.color = ClassProfile.GetColor(null);

			credenzialiProfilazione.personalCode = HashedCode;

			credenzialiProfilazione.dataCambioCodice = DateTime.Today.ToString(StringTable.GetString383());

			credenzialiProfilazione.OtpSecret = OtpSecret;

			credenzialiProfilazione.OtpSerial = OtpSerial;

			// If saving fails, no navigation happens and the method still returns true.
			if (ClassProfile.SaveCredentials(credenzialiProfilazione))
			{
				Device.BeginInvokeOnMainThread(async () =>
				{
					ClassGlobal.Default.addAccount = false;
					ClassProfile.VerifyAuthToken();
					await Navigation.PushAsync(new ProfilePage());
				});
			}

			return true;
		}

		/// <summary>
		/// Same as StartConfirmFlow except for the message shown.
		/// </summary>
		bool StartCancelFlow()
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				if (await DisplayAlert(StringTable.GetString576(),
				StringTable.GetString683(), StringTable.Text210(), StringTable.GetString604()))
				{
					await Navigation.PopToRootAsync();
					ClassGlobal.Default.MethodReload();
				}
				else
				{
					ClassProfile.TerminaApp();
				}
			});

			return true;
		}

		#endregion
	}

	#region CONVERTERS
	/// <summary>
	/// A null value gives a null image. A string that is not valid base64 makes FromBase64String
	/// throw a FormatException.
	/// </summary>
	public class ConverterBase64ImageSource : IValueConverter
	{

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var b64String = (string)value;
			if (b64String == null)

			{
				return null;
			}

			var bytes = System.Convert.FromBase64String(b64String);

			// The factory wraps the same byte array in a new stream on each call, so the image can
			// be read more than once.
			return ImageSource.FromStream(() => new MemoryStream(bytes));
			

		}

		/// <summary>
		/// Binding works one way only.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
	#endregion
}
