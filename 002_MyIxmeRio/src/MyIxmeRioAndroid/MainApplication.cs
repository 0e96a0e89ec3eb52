/*
 * Prepares the application process at startup. OnCreate first calls the base class and registers
 * the application with the current-activity plugin, and only then tries to update the security
 * provider. It tries a synchronous install first. If that throws, it starts an asynchronous
 * install and reports the failure according to the exception's type. If starting the asynchronous
 * install also throws, the original failure is reported with a message about outdated components.
 */
using System;

using Android.App;
using Android.Runtime;
using Android.Gms.Common;
using Android.Gms.Security;
using MyIxmeRioAndroid;

namespace MyIxmeRioAndroid
{
    //You can specify additional application information in this attribute
    [Application]
    public class MainApplication : Application
    {
        /// <summary>
        /// Passes the native handle and its ownership straight to the base Application; nothing
        /// else is set up here.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership transer)
          : base(handle, transer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // Registers this application with the plugin before the provider install runs.
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this);
            try
            {
                // When this returns normally, none of the reporting below runs.
                ProviderInstaller.InstallIfNeeded(Application.Context);
            }
            catch (Exception e)
            {
                try
                {
                    // The asynchronous install reports to its listener, so startup does not wait for
                    // it. An exception thrown while starting it lands in the handler below.
                    ProviderInstaller.InstallIfNeededAsync(Application.Context, new SecurityProviderInstaller(this));
                    // Only these two exception types get a message here; any other failure of the
                    // synchronous install goes to the async retry with no report.
                    if (e is GooglePlayServicesNotAvailableException)
                    {
                        CommonFunctions.ExceptionJson(e, "Check the details by pressing the question mark icon, and if it still does not continue; Please contact the Pritetor Support Center (555) by sending an e-mail with details.");
                    }

                    else if (e is GooglePlayServicesRepairableException)
                    {
                        CommonFunctions.ExceptionJson(e, "Check the details by pressing the question mark icon, and if it still does not continue; Please contact the Pritetor Support Center (555) by sending an e-mail with details.");
                    }
                }
                catch (Exception ignored)
                {
                    // Reports the original exception e, not the one thrown while starting the
                    // async install.
                    CommonFunctions.ExceptionJson(e, "Some security components are out of date. Please check the details by pressing the question mark icon, and if it still does not continue; Please contact the Pritetor Support Center (555) by sending an e-mail with details.");
                }
            }
        }
    }
}
