using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml;
using Acr.DeviceInfo;
using App.Messages;
using App.Text;
using Plugin.SecureStorage;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class SecureCodePage : ContentPage
    {
        /// <summary>
        /// This single recognizer is shared by both confirm frames. It is taken off while a check
        /// runs and re-added by DisabilitaActivity.
        /// </summary>
        TapGestureRecognizer accessTapRecognizer = new TapGestureRecognizer();
        string emptyText = ConnectionChecker.GetStoredUserName();
        string enteredCode = StringTable.Text3();
        string savedCode = StringTable.Text3();
        string pendingCode = StringTable.Text3();
        /// <summary>
        /// Only the Text1 platform gets the title icon, the toolbar item and the 25-unit toggle
        /// images. The navigation back button is hidden on every platform.
        /// </summary>
        public SecureCodePage()
        {
            try
            {
                InitializeComponent();
                LblCodice.Text = StringTable.Text353();
                descriptionLabel.Text = StringTable.Text353();
                if ((Device.RuntimePlatform == StringTable.Text1()))
                {
                    NavigationPage.SetTitleIcon(this, StringTable.Text35());
                    ToolbarItem tbi = new ToolbarItem();
                    tbi.Icon = StringTable.Text36();
                    ToolbarItems.Add(tbi);
                    tabletPasswordToggleImage.HeightRequest = 25;
                    tabletCodeToggleImage.HeightRequest = 25;
                }
                accessTapRecognizer.Tapped += OnTappedAccedi;
                NavigationPage.SetHasBackButton(this, false);
            }
            catch (Exception)
            {
                // The alert is posted to the main thread and the task is not awaited, so the
                // constructor returns without waiting for the alert.
                Task<bool> abilita = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                    });
                    return true;
                });
            }
        }
        /// <summary>
        /// Toggles masking for the confirmation entries on the phone and tablet layouts together.
        /// If either is unmasked, both become masked, which keeps the two layouts in step. Text214
        /// is the masked icon and Text215 the visible one.
        /// </summary>
        public void OnCheckPassTapped(Object sender, EventArgs e)
        {
            try
            {
                if (phonePasswordEntry.IsPassword == false || tabletPasswordEntry.IsPassword == false)
                {
                    phonePasswordEntry.IsPassword = true;
                    phonePasswordToggleImage.Source = StringTable.Text214();
                    tabletPasswordEntry.IsPassword = true;
                    tabletPasswordToggleImage.Source = StringTable.Text214();
                }
                else
                {
                    phonePasswordEntry.IsPassword = false;
                    phonePasswordToggleImage.Source = StringTable.Text215();
                    tabletPasswordEntry.IsPassword = false;
                    tabletPasswordToggleImage.Source = StringTable.Text215();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// The button is greyed (Text287) and its recognizers are cleared first, so further taps
        /// cannot start a second check. DisabilitaActivity puts the recognizer back on every
        /// failure path.
        /// </summary>
        void OnTappedAccedi(Object sender, EventArgs e)
        {
            try
            {
                primaryConfirmFrame.BackgroundColor = (Color.FromHex(StringTable.Text287()));
                primaryConfirmFrame.GestureRecognizers.Clear();
                secondaryConfirmFrame.BackgroundColor = (Color.FromHex(StringTable.Text287()));
                secondaryConfirmFrame.GestureRecognizers.Clear();
            }
            catch
            {

            }
            try
            {
                // The timer fires once, one second after the tap, on the UI thread. Returning
                // false at the end stops it from repeating.
                Device.StartTimer(TimeSpan.FromSeconds(1), () =>
                {
                    if (VerifyFields())
                    {
                        AbilitaActivity();
                        if (ConnectionChecker.IsBiometricAvailable())
                        {
                            if (Device.Idiom == TargetIdiom.Phone)
                            {
                                // The code is trimmed and upper-cased only after validation. For
                                // example, "ab12cd " is stored as "AB12CD".
                                enteredCode = phoneCodeEntry.Text.Trim().ToUpper();
                            }
                            else if (Device.Idiom == TargetIdiom.Tablet)
                            {
                                enteredCode = tabletCodeEntry.Text.Trim().ToUpper();
                            }
                            // The stored user name is what gets passed here, not the entered code.
                            ClassProfile.SetAccount(ConnectionChecker.GetStoredUserName());
                            // Not awaited. The timer callback returns while the server calls are
                            // still running.
                            VerificaTouch();
                        }
                        else
                        {
                            // The alert is shown on the main thread. DisabilitaActivity runs again
                            // once it is dismissed.
                            Task<bool> notifica = Task.Run(() =>
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), "Il tuo dispositivo non supporta l'utilizzo delle biometria o non hai registrato delle impronte.", "Ok");
                                    DisabilitaActivity();
                                });
                                return true;
                            });
                            // Runs right away, so the button comes back without waiting for the
                            // alert to be dismissed.
                            DisabilitaActivity();
                        }
                    }
                    else
                    {
                        DisabilitaActivity();
                    }
                    return false;
                });
            }
            catch (Exception)
            {
                Task<bool> abilita = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                    });
                    return true;
                });
                DisabilitaActivity();
            }
        }
        /// <summary>
        /// Returning true consumes the hardware back button, so the page stays. The session is
        /// invalidated anyway. Together with the hidden navigation back button, this leaves no way
        /// back.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ClassProfile.TerminaApp();
            return true;
        }
        /// <summary>
        /// Shows the loading overlays. On the Text1 platform they are set directly. On the Text0
        /// platform the change is marshalled to the main thread, because this is also called after
        /// an HTTP await. On any other platform nothing changes.
        /// </summary>
        public void AbilitaActivity()
        {
            try
            {
                if ((Device.RuntimePlatform == StringTable.Text1()))
                {
                    phoneLoadingLayout.IsVisible = true;
                    tabletLoadingLayout.IsVisible = true;
                }
                else
                {
                    if ((Device.RuntimePlatform == StringTable.Text0()))
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            phoneLoadingLayout.IsVisible = true;
                            tabletLoadingLayout.IsVisible = true;
                        });
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Re-enables the confirm frames (colour Text281, recognizer re-added) and hides the
        /// loading overlays on the main thread. Every failure path has to reach this method, or the
        /// button stays disabled.
        /// </summary>
        public void DisabilitaActivity()
        {
            try
            {
                primaryConfirmFrame.BackgroundColor = (Color.FromHex(StringTable.Text281()));
                primaryConfirmFrame.GestureRecognizers.Remove(accessTapRecognizer);
                primaryConfirmFrame.GestureRecognizers.Add(accessTapRecognizer);
                secondaryConfirmFrame.BackgroundColor = (Color.FromHex(StringTable.Text281()));
                secondaryConfirmFrame.GestureRecognizers.Remove(accessTapRecognizer);
                secondaryConfirmFrame.GestureRecognizers.Add(accessTapRecognizer);
                Task<bool> disabilita = Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        phoneLoadingLayout.IsVisible = false;
                        phoneActivityIndicator.IsRunning = false;
                        tabletLoadingLayout.IsVisible = false;
                        tabletActivityIndicator.IsRunning = false;
                    });
                    return true;
                });
            }
            catch
            {

            }
        }
        /// <summary>
        /// Validates the code and confirmation fields for the current idiom. After trimming, the
        /// code must be exactly 6 characters, and the confirmation must equal it. The comparison is
        /// case-sensitive, so "ab12cd" against "AB12CD" is a mismatch even though both upper-case
        /// to the same value.
        /// </summary>
        bool VerifyFields()
        {
            // Hides both error labels first, so a message from an earlier attempt does not linger.
            secondErrorLabel.IsVisible = false;
            firstErrorLabel.IsVisible = false;
            secondErrorLabel.IsVisible = false;
            firstErrorLabel.IsVisible = false;
            Boolean campoVuotoCodice = false;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                // "Empty" here means null or equal to StringTable.Text3(). Any other text goes on
                // to the length checks.
                campoVuotoCodice = (phoneCodeEntry.Text == null || phoneCodeEntry.Text.Equals(StringTable.Text3()));
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                campoVuotoCodice = (tabletCodeEntry.Text == null || tabletCodeEntry.Text.Equals(StringTable.Text3()));
            }
            Boolean campoVuotoConferma = false;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                campoVuotoConferma = (phonePasswordEntry.Text == null || phonePasswordEntry.Text.Equals(StringTable.Text3()));
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                campoVuotoConferma = (tabletPasswordEntry.Text == null || tabletPasswordEntry.Text.Equals(StringTable.Text3()));
            }
            Boolean campoCorto = false;
            if (!campoVuotoCodice)
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    campoCorto = (phoneCodeEntry.Text.Trim().Length < 6);
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    campoCorto = (tabletCodeEntry.Text.Trim().Length < 6);
                }
            }
            Boolean campoTroppoLungo = false;
            // Too-long is only checked when the confirmation is filled in. For example, a
            // 7-character code with an empty confirmation reports the missing-confirmation message
            // (Text355).
            if (!campoVuotoCodice && !campoVuotoConferma)
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    campoTroppoLungo = (phoneCodeEntry.Text.Trim().Length > 6);
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    campoTroppoLungo = (tabletCodeEntry.Text.Trim().Length > 6);
                }
            }
            Boolean codiceDiversoConferma = false;
            // The mismatch is only evaluated once both fields are present and the code is not
            // short.
            if (!campoVuotoCodice && !campoVuotoConferma && !campoCorto)
            {
                if (Device.Idiom == TargetIdiom.Phone)
                {
                    codiceDiversoConferma = (!phoneCodeEntry.Text.Trim().Equals(phonePasswordEntry.Text.Trim()));
                }
                else if (Device.Idiom == TargetIdiom.Tablet)
                {
                    codiceDiversoConferma = (!tabletCodeEntry.Text.Trim().Equals(tabletPasswordEntry.Text.Trim()));
                }
            }
            // Messages have a priority order. Code problems (Text354) win over a missing
            // confirmation (Text355), which wins over a mismatch (Text356).
            if (campoVuotoCodice || campoCorto || campoTroppoLungo)
            {
                firstErrorLabel.Text = StringTable.Text354();
                secondErrorLabel.Text = StringTable.Text354();
                secondErrorLabel.IsVisible = true;
                firstErrorLabel.IsVisible = true;
            }
            else if (campoVuotoConferma)
            {
                firstErrorLabel.Text = StringTable.Text355();
                secondErrorLabel.Text = StringTable.Text355();
                secondErrorLabel.IsVisible = true;
                firstErrorLabel.IsVisible = true;
            }
            else if (codiceDiversoConferma)
            {
                firstErrorLabel.Text = StringTable.Text356();
                secondErrorLabel.Text = StringTable.Text356();
                secondErrorLabel.IsVisible = true;
                firstErrorLabel.IsVisible = true;
            }
            else if(campoTroppoLungo)
            {
                firstErrorLabel.Text = StringTable.Text357();
                secondErrorLabel.Text = StringTable.Text357();
                secondErrorLabel.IsVisible = true;
                firstErrorLabel.IsVisible = true;
            }
            // Any single failed rule blocks the submit, even when the message shown refers to a
            // different rule.
            if (campoVuotoCodice || campoVuotoConferma || campoCorto || codiceDiversoConferma || campoTroppoLungo)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        void TapGestureRecognizerAssistenza_Tapped(object sender, EventArgs e)
        {
            string test = StringTable.Text37();
            Task<bool> disabilita = Task.Run(() =>
            {
                return true;
            });
        }
        /// <summary>
        /// Same toggle for the code entries. It keeps the phone and tablet entries and their icons
        /// in step.
        /// </summary>
        public void OnCheckCodiceTapped(Object sender, EventArgs e)
        {
            try
            {
                if (phoneCodeEntry.IsPassword == false || tabletCodeEntry.IsPassword == false)
                {
                    phoneCodeEntry.IsPassword = true;
                    phoneCodeToggleImage.Source = StringTable.Text214();
                    tabletCodeEntry.IsPassword = true;
                    tabletCodeToggleImage.Source = StringTable.Text214();
                }
                else
                {
                    phoneCodeEntry.IsPassword = false;
                    phoneCodeToggleImage.Source = StringTable.Text215();
                    tabletCodeEntry.IsPassword = false;
                    tabletCodeToggleImage.Source = StringTable.Text215();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Order matters. Disponibile must supply the challenge and token before GeneraToken can
        /// encrypt the code. The code is persisted and navigation starts only when both succeed.
        /// Because this is async void, the caller does not wait, and any exception is handled only
        /// by the catches here.
        /// </summary>
        public async void VerificaTouch()
        {
            try
            {
                if (!(await Disponibile()))
                {
                    DisabilitaActivity();
                }
                else
                {
                    if (!(await GeneraToken()))
                    {
                        DisabilitaActivity();
                    }
                    else
                    {
                        // The stored value is enteredCode, a separator, pendingCode, a newline,
                        // then savedCode. It is written only after both server calls report
                        // success.
                        CrossSecureStorage.Current.SetValue(StringTable.TokenMemorizzato(), enteredCode + StringTable.SpazioStringa() + pendingCode + StringTable.Newline() + savedCode);
                        try
                        {
                            // GoToProfile is async void, so this catch sees only exceptions thrown
                            // before that method's first await.
                            GoToProfile();
                        }
                        catch (Exception)
                        {
                            DisabilitaActivity();
                            await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                        }
                    }
                }
            }
            catch (Exception)
            {
                DisabilitaActivity();
                await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
            }
        }
        /// <summary>
        /// Asks URILogin for a challenge and token for this device. The response is parsed inside a
        /// main-thread callback, which sets pendingCode and adds the decrypted token as a request
        /// header on this client.
        /// </summary>
        public async Task<Boolean> Disponibile()
        {
            HttpResponseMessage apiResponseMessage = null;
            HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Add(StringTable.ProprietaVersione(), StringTable.Versione());
            client.DefaultRequestHeaders.Add(StringTable.ProprietaXKey(), StringTable.XKey());
            client.DefaultRequestHeaders.Add(StringTable.ProprietaIsBiometrico(), StringTable.SI());
            client.DefaultRequestHeaders.Add(StringTable.ProprietaIdBiometrico(), CrossDeviceInfo.Current.Id);
            client.BaseAddress = new Uri(StringTable.URILogin());
            client.Timeout = StringTable.QuarantaMilliSecondi();
            try
            {
                apiResponseMessage = await client.SendAsync(new HttpRequestMessage(HttpMethod.Get, new Uri(StringTable.URILogin())));
                AbilitaActivity();
                if (apiResponseMessage.IsSuccessStatusCode)
                {
                    XmlDocument resultXML = new XmlDocument();
                    String ErrorCode = StringTable.QuantosediciZero();
                    String ErrorDescription = StringTable.Text3();
                    String authtoken = StringTable.Text3();
                    String Display = StringTable.Text3();
                    String challenge = StringTable.Text3();
                    string loginResult = StringTable.Text3();
                    await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
                    {
                        try
                        {
                            loginResult = apiResponseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                            resultXML = new XmlDocument();
                            // With no resolver, the parser does not fetch DTDs or external
                            // entities that the server response refers to.
                            resultXML.XmlResolver = null;
                            resultXML.LoadXml(loginResult);

                            try
                            {
                                ErrorCode = resultXML.GetElementsByTagName(StringTable.ESCodiceAzione())[0].InnerText;
                                ErrorDescription = resultXML.GetElementsByTagName(StringTable.ESDescrizioneAzione())[0].InnerText;
                            }
                            catch
                            {
                                DisabilitaActivity();
                                Task<bool> exception = Task.Run(async () =>
                                {
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        firstErrorLabel.IsVisible = true;
                                        firstErrorLabel.Text = StringTable.Attenzione() + StringTable.ErroreGenerico();
                                        await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                                    });
                                    return true;
                                });
                            }
                            try
                            {
                                authtoken = resultXML.GetElementsByTagName(StringTable.ESToken())[0].InnerText;
                            }
                            catch
                            {
                                authtoken = StringTable.Text3();
                            }
                            // An empty token means the server refused. Its description is shown to
                            // the user, and the confirm button is re-enabled.
                            if (authtoken.Equals(StringTable.Text3()))
                            {
                                Task<bool> exception = Task.Run(async () =>
                                {
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        try
                                        {
                                            // The EDDescrizione text is preferred as the message.
                                            // If that element is missing, the action description
                                            // is shown instead.
                                            Display = resultXML.GetElementsByTagName(StringTable.EDDescrizione())[0].InnerText;
                                        }
                                        catch
                                        {
                                            Display = resultXML.GetElementsByTagName(StringTable.ESDescrizioneAzione())[0].InnerText;
                                        }
                                        DisabilitaActivity();
                                        await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), Display, "Ok");
                                    });
                                    return true;
                                });
                            }
                            else
                            {
                                try
                                {
                                    challenge = resultXML.GetElementsByTagName(StringTable.ESNonce())[0].InnerText;
                                }
                                catch
                                {
                                    // If the response has no nonce, LongZero becomes the challenge
                                    // and is still used as the key for both the wrapping and the
                                    // decryption.
                                    challenge = StringTable.LongZero();
                                }
                                // pendingCode is the challenge with StringTable.iC() on both
                                // sides. GeneraToken uses it as the key for the entered code, so
                                // this assignment has to happen before GeneraToken builds its
                                // headers.
                                pendingCode = StringTable.iC() + challenge + StringTable.iC();
                                // The token comes back encrypted under the raw challenge, not
                                // under the wrapped pendingCode, so decryption uses the challenge.
                                authtoken = XmlUtilities.DecryptString(authtoken, challenge);
                                client.DefaultRequestHeaders.Add(StringTable.ProprietaToken(), authtoken);
                            }
                        }
                        catch (Exception)
                        {
                            DisabilitaActivity();
                            Task<bool> exception = Task.Run(async () =>
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    firstErrorLabel.IsVisible = true;
                                    firstErrorLabel.Text = StringTable.Attenzione() + StringTable.ErroreGenerico();
                                    await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                                });
                                return true;
                            });
                        }
                    });
                }
                else
                {
                    DisabilitaActivity();
                    Task<bool> exception = Task.Run(async () =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            firstErrorLabel.IsVisible = true;
                            firstErrorLabel.Text = StringTable.Attenzione() + StringTable.ErroreGenerico();
                            await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                        });
                        return true;
                    });
                }
            }
            catch (Exception)
            {
                DisabilitaActivity();
                Task<bool> exception = Task.Run(async () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        firstErrorLabel.IsVisible = true;
                        firstErrorLabel.Text = StringTable.Attenzione() + StringTable.ErroreGenerico();
                        await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                    });
                    return true;
                });
            }
            // Success is judged by whether a token header was added to this client, not by
            // ErrorCode.
            if (client.DefaultRequestHeaders.Contains(StringTable.ProprietaToken()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Sends the new code to URIPatPIN. The PIN header carries enteredCode encrypted with
        /// pendingCode. The token header carries StringTable.Token() encrypted with LongZero. The
        /// device id is sent alongside the biometric flag.
        /// </summary>
        public async Task<Boolean> GeneraToken()
        {
            HttpResponseMessage apiResponseMessage = null;
            HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.Add(StringTable.ProprietaVersione(), StringTable.Versione());
            client.DefaultRequestHeaders.Add(StringTable.ProprietaXKey(), StringTable.XKey());
            client.DefaultRequestHeaders.Add(StringTable.ProprietaToken(), XmlUtilities.EncryptString(StringTable.Token(), StringTable.LongZero()));
            client.DefaultRequestHeaders.Add(StringTable.ProprietaIsBiometrico(), StringTable.SI());
            client.DefaultRequestHeaders.Add(StringTable.ProprietaIdBiometrico(), CrossDeviceInfo.Current.Id);
            // Both enteredCode, set in the timer callback, and pendingCode, set by Disponibile,
            // must already hold their values when this header is built.
            client.DefaultRequestHeaders.Add(StringTable.ProprietaPIN(), XmlUtilities.EncryptString(enteredCode, pendingCode));
            client.DefaultRequestHeaders.Add(StringTable.ProprietaKeyType(), StringTable.ProprietaStringa());
            client.BaseAddress = new Uri(StringTable.URIPatPIN());
            client.Timeout = StringTable.QuarantaMilliSecondi();
            Boolean esito = false;
            try
            {
                apiResponseMessage = await client.SendAsync(new HttpRequestMessage(HttpMethod.Get, new Uri(StringTable.URIPatPIN())));
                AbilitaActivity();
                if (apiResponseMessage.IsSuccessStatusCode)
                {
                    XmlDocument resultXML = new XmlDocument();
                    String ErrorCode = StringTable.QuantosediciZero();
                    String ErrorDescription = StringTable.Text3();
                    string loginResult = StringTable.Text3();
                    loginResult = apiResponseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    resultXML = new XmlDocument();
                    resultXML.XmlResolver = null;
                    resultXML.LoadXml(loginResult);
                    try
                    {
                        ErrorCode = resultXML.GetElementsByTagName(StringTable.ESCodiceAzione())[0].InnerText;
                        ErrorDescription = resultXML.GetElementsByTagName(StringTable.ESDescrizioneAzione())[0].InnerText;
                        // esito is true only when the returned action code equals
                        // QuantosediciZero. If either element is missing, esito stays false.
                        esito = ErrorCode.Equals(StringTable.QuantosediciZero());
                    }
                    catch
                    {
                        DisabilitaActivity();
                        Task<bool> exception = Task.Run(async () =>
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                firstErrorLabel.IsVisible = true;
                                firstErrorLabel.Text = StringTable.Attenzione() + StringTable.ErroreGenerico();
                                await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                            });
                            return true;
                        });
                    }
                    // When parsing ErrorCode fails, it keeps its initial QuantosediciZero value.
                    // This block is then skipped, and only the generic alert from the catch above
                    // appears.
                    if (!ErrorCode.Equals(StringTable.QuantosediciZero()))
                    {
                        Task<bool> exception = Task.Run(async () =>
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                DisabilitaActivity();
                                await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), ErrorDescription, "Ok");
                            });
                            return true;
                        });
                    }
                }
                else
                {
                    DisabilitaActivity();
                    Task<bool> exception = Task.Run(async () =>
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            firstErrorLabel.IsVisible = true;
                            firstErrorLabel.Text = StringTable.Attenzione() + StringTable.ErroreGenerico();
                            await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                        });
                        return true;
                    });
                }
            }
            catch (Exception)
            {
                DisabilitaActivity();
                Task<bool> exception = Task.Run(async () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        firstErrorLabel.IsVisible = true;
                        firstErrorLabel.Text = StringTable.Attenzione() + StringTable.ErroreGenerico();
                        await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                    });
                    return true;
                });
            }
            // The token header was always added at the top of this method, so the result here
            // comes down to esito.
            if (esito && client.DefaultRequestHeaders.GetValues(StringTable.ProprietaToken()) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// With no stored user name, this goes to AlphanumericUsernamePage. Otherwise
        /// LoginPage.IsFaceApp() chooses between the tax-code page and login. On Android the
        /// navigation runs here directly. On other platforms it is posted to the main thread.
        /// </summary>
        public async void GoToProfile()
        {
            var appProperties = Xamarin.Forms.Application.Current.Properties;
            try
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    if (String.IsNullOrEmpty(ConnectionChecker.GetStoredUserName()))
                    {
                        try
                        {
                            await Navigation.PushAsync(new AlphanumericUsernamePage());
                        }
                        catch (Exception)
                        {
                            DisabilitaActivity();
                            await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                        }
                    }
                    else
                    {
                        if(LoginPage.IsFaceApp())
                        {
                            try
                            {
                                new LoginPage().GoToSalvaCodiceFiscale();
                            }
                            catch (Exception)
                            {
                                DisabilitaActivity();
                                await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                            }
                        }
                        else
                        {
                            try
                            {
                                new LoginPage().GoToLogin();
                            }
                            catch (Exception)
                            {
                                DisabilitaActivity();
                                await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                            }
                        }
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(ConnectionChecker.GetStoredUserName()))
                    {
                        try
                        {
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                Navigation.PushAsync(new AlphanumericUsernamePage());
                            });
                        }
                        catch (Exception)
                        {
                            DisabilitaActivity();
                            Task<bool> errore = Task.Run(async () =>
                            {
                                Device.BeginInvokeOnMainThread(async () =>
                                {
                                    await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                                });
                                return true;
                            });
                        }
                    }
                    else
                    {
                        if (LoginPage.IsFaceApp())
                        {
                            try
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    new LoginPage().GoToSalvaCodiceFiscale();
                                });
                            }
                            catch (Exception)
                            {
                                DisabilitaActivity();
                                Task<bool> errore = Task.Run(async () =>
                                {
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                                    });
                                    return true;
                                });
                            }
                        }
                        else
                        {
                            try
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    new LoginPage().GoToLogin();
                                });
                            }
                            catch (Exception)
                            {
                                DisabilitaActivity();
                                Task<bool> errore = Task.Run(async () =>
                                {
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                                    });
                                    return true;
                                });
                            }
                        }
                    }
                }
                // Clears the application-properties entry under the same key that was written to
                // secure storage. The secure storage value itself is not touched here.
                appProperties[StringTable.TokenMemorizzato()] = null;
            }
            catch (Exception)
            {
                DisabilitaActivity();
                Task<bool> errore = Task.Run(async () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await DisplayAlert(StringTable.AttenzioneIcona() + " " + StringTable.Attenzione(), StringTable.ErroreGenerico(), "Ok");
                    });
                    return true;
                });
            }
        }
    }
}
