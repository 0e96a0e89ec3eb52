/*
 * Handlers for the code-entry page that show alerts, run touch-based verification and reset the
 * session. Several handlers share one reset sequence: they set the global Disconnessione flag,
 * delete all stored credentials, pop navigation to the root, call MethodReload on
 * ClassGlobal.Default and push a new VerifyPage. Shared state lives in flags on
 * ClassGlobal.Default. Touch-related work is queued onto the main thread with
 * Device.BeginInvokeOnMainThread.
 */
using System;
using App.Text;
using Xamarin.Essentials;
using Xamarin.Forms;
using ZXing;
using ZXing.QrCode;

namespace MyIxmeRio
{
    public partial class InsertCodeApp : ContentPage
    {
        private void EnableTouchAndOpenProfile()
        {
            // The flag is set before GoToProfileAndVerifyCode is called, so it is already true
            // when that method runs.
            Device.BeginInvokeOnMainThread(() =>
            {
                ClassGlobal.Default.isEnabledTouch = true;
                GoToProfileAndVerifyCode();
            });
        }

        /// <summary>
        /// Returns true as soon as the work is queued, so the result says nothing about whether the
        /// alert was shown or Touch was called.
        /// </summary>
        private bool StartAsyncVerification()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // On the first platform the alert appears only when touch is off. On the second
                // platform the alert always appears first, and Touch runs after it is dismissed if
                // touch is on.
                if (Device.RuntimePlatform == StringTable.Text1())
                {
                    bool touchEnabled = ClassProfile.GetTouchID(null);

                    if (touchEnabled)
                    {
                        Touch();
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(StringTable.GetString610(), StringTable.GetString611(), StringTable.Text210());
                    }
                }
                else if (Device.RuntimePlatform == StringTable.Text0())
                {
                    try
                    {
                        await Application.Current.MainPage.DisplayAlert(StringTable.GetString610(), StringTable.GetString611(), StringTable.Text210());

                        if (ClassProfile.GetTouchID(null))
                        {
                            Touch();
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from the alert or from Touch in this branch does not
                        // escape; it only sets deviSalvare.
                        ClassGlobal.Default.deviSalvare = true;
                    }
                }
            });

            return true;
        }

        private async void ChiamaPopToRootVerify()
        {
            ClassGlobal.Default.Disconnessione = true;

            ClassProfile.DeleteAllCredentials();

            // The stack is popped to the root before VerifyPage is pushed, so VerifyPage ends up
            // directly above the root page.
            await Navigation.PopToRootAsync();

            ClassGlobal.Default.MethodReload();

            await Navigation.PushAsync(new VerifyPage());
        }

        private async void ResetToVerify()
        {
            ClassGlobal.Default.Disconnessione = true;

            ClassProfile.DeleteAllCredentials();

            await Navigation.PopToRootAsync();

            ClassGlobal.Default.MethodReload();

            await Navigation.PushAsync(new VerifyPage());
        }

        private async void ScanQRCodePin()
        {
            // DisplayAlert with accept and cancel returns a plain bool, so the two branches cover
            // every answer.
            var answer = await DisplayAlert(StringTable.GetString576(), StringTable.GetString612(), StringTable.GetString578(), StringTable.GetString579());
            
            if (answer == true)
            {
                // Accepting calls TerminaApp; cancelling runs the reset sequence and opens a new
                // VerifyPage.
                ClassProfile.TerminaApp();
            }
            else if (answer == false)
            {
                ClassGlobal.Default.Disconnessione = true;

                ClassProfile.DeleteAllCredentials();

                await Navigation.PopToRootAsync();

                ClassGlobal.Default.MethodReload();

                await Navigation.PushAsync(new VerifyPage());
            }            
        }

        private async void ScanQRCodePassword()
        {
            var answer = await DisplayAlert(StringTable.GetString576(), StringTable.GetString613(), StringTable.GetString578(), StringTable.GetString579());
            
            if (answer == true)
            {
                ClassProfile.TerminaApp();
            }
            else if (answer == false)
            {
                ClassGlobal.Default.Disconnessione = true;

                ClassProfile.DeleteAllCredentials();

                await Navigation.PopToRootAsync();

                ClassGlobal.Default.MethodReload();

                await Navigation.PushAsync(new VerifyPage());
            }
        }

        private async void ShowConfirmAlert()
        {
            // The answer from this two-button alert is discarded; the method only waits for the
            // alert to close.
            await DisplayAlert(StringTable.GetString576(), StringTable.GetString614(), StringTable.Text210(), StringTable.Text334());
        }

        private async void ScanQRCodeResultDelete()
        {
            var answer = await DisplayAlert(StringTable.GetString615(), StringTable.GetString616(), StringTable.GetString617(), StringTable.GetString618());
            
            // Only acceptance acts; cancelling leaves all state unchanged. AbilitaActivity runs
            // before GotoDeleteAll.
            if (answer == true)
            {
                ClassGlobal.Default.Disconnessione = true;

                AbilitaActivity();
                GotoDeleteAll();
            }
        }
    }
}
