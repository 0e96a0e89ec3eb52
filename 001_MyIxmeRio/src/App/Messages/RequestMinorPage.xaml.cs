/*
 * Shows one pending minor request, taken from a shared global slot, and lets the user allow or
 * reject it with a value typed into the entry or picked on a 1 to 60 stepper. Each button shows a
 * spinner overlay, sends the choice to a REST service with the device push token and the entry
 * text, then hides the overlay, shows an alert and pops the page. Any failure while building the
 * page queues an error dialog that either ends the app or logs out and returns to the verify page.
 */
using App.Text;
using MyIxmeRio;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App.Messages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestMinorPage : ContentPage
    {
        readonly RequestItem minorRequest = ClassGlobal.Default.minorRequest;

        public RequestMinorPage()
        {   
            try
            {   
                InitializeComponent();
                
                ClassGlobal.Default.minorRequest = null;

                var stepper = new Stepper();
                // The handler is attached before the limits are set, so clamping the value to the
                // new minimum can already write into the entry.
                stepper.ValueChanged += StepperChanged;
                stepper.Minimum = 1;
                stepper.Maximum = 60;
                stepper.HorizontalOptions = LayoutOptions.Center;
                stepper.BackgroundColor = Color.Transparent;

                // On the matching platform the stepper goes into grid cell column 1, row 1, beside
                // a toolbar icon; elsewhere it is appended to ContentVerify.
                if (Device.RuntimePlatform == StringTable.Text1()){

                    NavigationPage.SetTitleIcon(this, StringTable.Text35());

                    var accept = new ToolbarItem();
                    accept.Icon = StringTable.Text36();
                    this.ToolbarItems.Add(accept);

                    GridVerify.Children.Add(stepper,1,1);
                }
                else{
                    ContentVerify.Children.Add(stepper);
                }

                LblUser.Text = minorRequest.Descrizione;

                NavigationPage.SetHasBackButton(this, true);

            } catch(Exception) {
                // Error only queues its dialog onto the main thread and returns, so this task
                // finishes at once and is not awaited.
                Task<bool> task = Task.Run(()=>Error());
            }
        }

        public void TogglePasswordVisibility(object sender, EventArgs e)
        {
            try
            {
                EntryInserisci.IsPassword = !EntryInserisci.IsPassword;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Platforms matching neither string get no overlay.
        /// </summary>
        public void ShowOverlay()
        {
            try
            {
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    AbsoluteLayoutSpinner.IsVisible = true;
                }
                else if (Device.RuntimePlatform == StringTable.Text0())
                {
                    Device.BeginInvokeOnMainThread(Attendi);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The task is not awaited; the hide itself is queued onto the main thread by Spegni.
        /// </summary>
        public void RunBackgroundCheck()
        {
            try
            {
                Task<bool> task = Task.Run(() => Spegni());
            }
            catch
            {
            }
        }

        async void BtnAllow_Clicked(object sender, EventArgs e)
        {
            ShowOverlay();
            // The reply counts as success only when it equals StringTable.Text3(); any other reply
            // takes the failure alert, but the page is popped in both cases.
            string risposta = await new PushNotificationClient().ConnectRESTService(NotificationStatus.Verified, minorRequest.Numero, DependencyService.Get<IPushNotifications>().GetToken(), true, EntryInserisci.Text);
            if (risposta.Equals(StringTable.Text3()))
            {
                // The overlay is hidden before the alert in both branches, so it never stays over
                // the dialog.
                RunBackgroundCheck();
                await Application.Current.MainPage.DisplayAlert(StringTable.Text3(), StringTable.GetString667(), StringTable.GetString601());
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            else
            {
                RunBackgroundCheck();
                await DisplayAlert(StringTable.GetString576(), StringTable.GetString668(), StringTable.Text210());
                await Application.Current.MainPage.Navigation.PopAsync();
            }
        }

        async void BtnDissent_Clicked(object sender, EventArgs e)
        {   
            ShowOverlay();
            // Same flow as the allow button, but sends Rejected and shows a different success
            // message.
            string risposta = await new PushNotificationClient().ConnectRESTService(NotificationStatus.Rejected, minorRequest.Numero, DependencyService.Get<IPushNotifications>().GetToken(), true, EntryInserisci.Text);
            if (risposta.Equals(StringTable.Text3()))
            {
                RunBackgroundCheck();
                await Application.Current.MainPage.DisplayAlert(StringTable.Text3(), StringTable.GetString669(), StringTable.GetString601());
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            else
            {
                RunBackgroundCheck();
                await DisplayAlert(StringTable.GetString576(), StringTable.GetString668(), StringTable.Text210());
                await Application.Current.MainPage.Navigation.PopAsync();
            }
        }

        void StepperChanged(object sender, ValueChangedEventArgs e)
        {   
            EntryInserisci.Text = e.NewValue.ToString();
        }

        protected override bool OnBackButtonPressed()
        {   
            // Returning false lets the default back navigation go ahead.
            return false;
        }

        bool Error()
        {
            Device.BeginInvokeOnMainThread(async () => {
                // Confirming ends the app; cancelling marks a disconnection, deletes stored
                // credentials, returns to the root page, reloads global state and opens
                // VerifyPage.
                bool res = await DisplayAlert(StringTable.GetString576(), StringTable.GetString612(), StringTable.GetString578(), StringTable.GetString579());
                if (res)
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
            });
            return true;
        }
        void Attendi()
        {
            AbsoluteLayoutSpinner.IsVisible = true;
        }

        /// <summary>
        /// Also stops the spinner animation, which nothing in this page starts.
        /// </summary>
        bool Spegni()
        {
            Device.BeginInvokeOnMainThread(()=> {
                this.AbsoluteLayoutSpinner.IsVisible = false;
                this.SpinnerBaseRequest.IsRunning = false;
            });
            return true;
        }
    }
}
