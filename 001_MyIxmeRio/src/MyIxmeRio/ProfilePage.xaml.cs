/*
 * Builds a tabbed profile screen whose first tab is a one-time-password page, followed by
 * settings, support and help tabs. The constructor sets up navigation-bar options and then always
 * calls BuildTabs. Failures at each stage start a background task that marshals its UI work to the
 * main thread. Those tasks show a message page or an alert whose answer either ends the app or
 * deletes all credentials and returns to a VerifyPage. The back button never pops this page.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using App.Messages;
using App.Text;

namespace MyIxmeRio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : TabbedPage
    {
        public ProfilePage()
        {
            try
            {
                // The flag is cleared before InitializeComponent, so it is reset even if page
                // setup later throws.
                ClassGlobal.Default.addAccount = false; 
                InitializeComponent();
                
                if(Device.RuntimePlatform == StringTable.Text1())
                {
                   NavigationPage.SetTitleIcon(this, StringTable.Text35());
                }
                else if(Device.RuntimePlatform == StringTable.Text74())
                {
                   NavigationPage.SetHasNavigationBar(this, false);
                }
                NavigationPage.SetHasBackButton(this, false);
            }
            catch (Exception)
            { 
                // The task is not awaited, so the constructor goes straight on to BuildTabs while
                // the alert is queued on the main thread.
                var taskHandlerErrorConnection = Task.Run(() => sottoErrorConnection());
            }
            // This call is outside the try, so tabs are built whether or not the navigation setup
            // above succeeded.
            BuildTabs();
        }
        
        public void BuildTabs()
        {
            try
            {
                // The inner try isolates the first tab. If creating or adding it throws, ScanQr
                // runs and the remaining three tabs are still added.
                try
                {
                    if(ClassProfile.GetTipoAccount() == StringTable.Text130())
                    {
                        GenerateOTPFakePage OTP = new GenerateOTPFakePage()
                        {
                            Icon = StringTable.Text327(), 
                             Title = StringTable.Text328()
                        };
                        Children.Add(OTP);
                    }
                    else
                    {
                        GenerateOTPFakePage OTP = new GenerateOTPFakePage()
                        {
                            Icon = StringTable.Text327(), 
                             Title = StringTable.Text328()
                        };
                        Children.Add(OTP);
                    }
                }
                catch (Exception)
                {
                    var taskScan = Task.Run(() => ScanQr());
                }
                
                SettingPage SettingPage = new SettingPage()
                {
                    Icon = StringTable.Text329(), Title = StringTable.Text330()
                };
                SupportPage SupportPage = new SupportPage()
                {
                    Icon = StringTable.Text331(), Title = StringTable.Text332()
                };
                HelpPage HelpPage = new HelpPage()
                {
                     Icon = StringTable.Text333(), Title = StringTable.Text334()
                };
                
                // The order of these Add calls sets tab order.
                Children.Add(SettingPage);
                Children.Add(SupportPage);
                Children.Add(HelpPage);
            }
            catch (Exception)
            {
                // A failure while adding the settings, support or help tabs leads to the logout
                // alert, leaving whatever tabs were already added in place.
                var taskErrorLogout = Task.Run(() => sottoErrorLogout());
            }
        }

        protected override bool OnBackButtonPressed() 
        {
            try
            {
                    // The settings, support and help tabs are known by their type, as the first
                    // tab may be missing. Back from any of these pushes a new ProfilePage; back
                    // from the one-time-password tab calls ClassProfile.TerminaApp instead.
                    if(CurrentPage is SettingPage || CurrentPage is SupportPage || CurrentPage is HelpPage)
                    {
                        // The push is not awaited and adds a fresh ProfilePage on top of the stack
                        // rather than returning to an earlier one.
                        Navigation.PushAsync(new ProfilePage());
                    }
                    else
                    {
                        ClassProfile.TerminaApp();
                    }
            }
            catch (Exception)
            { }
            // Returning true marks the press as handled, so the platform never performs its
            // default pop, even when the code above threw.
            return true;
        }

        private bool sottoErrorConnection()
        { 
            // The alert is queued and the method returns true at once, so the return value never
            // reflects the user's answer.
            Device.BeginInvokeOnMainThread(async () =>
           {
                bool answer = await DisplayAlert(StringTable.GetString576(), StringTable.GetString665(),
                    StringTable.GetString578(), StringTable.GetString579());
                    // DisplayAlert yields true for the first button text and false for the second.
                    // The first answer ends the app.
                    if (answer)
                    {
                        ClassProfile.TerminaApp();
                    }
                    else if (!answer)
                    {
                        // Order matters here: the flag and credential wipe come first, then the
                        // stack is reduced to its root, state is reloaded, and VerifyPage is
                        // pushed on top of that root.
                        ClassGlobal.Default.Disconnessione = true;
                        ClassProfile.DeleteAllCredentials();
                        await Navigation.PopToRootAsync();
                        ClassGlobal.Default.MethodReload();
                        await Navigation.PushAsync(new VerifyPage());
                    }
            }); 
            return true;
             
        }

        private bool sottoErrorLogout()
        { 
            Device.BeginInvokeOnMainThread(async () =>
           {
                // Same flow as sottoErrorConnection; only the alert message string differs.
                bool answer = await DisplayAlert(StringTable.GetString576(), StringTable.GetString666(),
                    StringTable.GetString578(), StringTable.GetString579());
                    if (answer)
                    {
                        ClassProfile.TerminaApp();
                    }
                    else if (!answer)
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

        private void ScanQr()
        {
            // Runs on the main thread because it is started from a background task. It reloads
            // global state, then pushes a MessagePage2 built from three table strings without
            // awaiting the push.
            Device.BeginInvokeOnMainThread(() =>
            {
                ClassGlobal.Default.MethodReload();
                Navigation.PushAsync(new MessagePage2(StringTable.Text336(), StringTable.Text337(), StringTable.Text77()));
            }); 
        }
    }

    
    
}
