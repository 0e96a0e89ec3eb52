/*
 * Reads connectivity, display size and device identity through Xamarin.Essentials, Xamarin.Forms
 * and Acr.DeviceInfo, and turns most failures into fixed fallback values instead of exceptions.
 * The request classes use GetModel, GetDeviceOS and GetDeviceIMEI to describe the device to the
 * server.
 */
using Acr.DeviceInfo;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public static class ClassDeviceInfo
    {
        /// <summary>
        /// Returns true only for full Internet access. Limited, local or unknown access, and any
        /// exception, give false.
        /// </summary>
        public static bool VerifyConn()
        {
            try
            {
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    return true;
                }
                return false;
            }
            catch(System.Exception exc)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns MainDisplayInfo.Height as reported by Xamarin.Essentials, which is in pixels
        /// rather than device-independent units.
        /// </summary>
        public static double GetAltezza()
        {
            double altezza = DeviceDisplay.MainDisplayInfo.Height;
            return altezza;
        }

        public static double GetLarghezza()
        {
            double larghezza = DeviceDisplay.MainDisplayInfo.Width;
            return larghezza;
        }

        public static string GetModel()
        {
            try
            {
                string model = Xamarin.Essentials.DeviceInfo.Model;
                return model;
            }
            catch(System.Exception exc)
            {
                // A fixed text keeps the model field filled when the lookup fails.
                return "Non disponibile";
            }
        }

        public static string GetVersion()
        {
            try
            {
                return Xamarin.Essentials.DeviceInfo.VersionString;
            }
            catch (System.Exception exc)
            {
                return "";
            }
        }


        /// <summary>
        /// Maps the Xamarin.Forms platform name to a DeviceOS value. Any other platform returns an
        /// empty string.
        /// </summary>
        public static string GetDeviceOS()
        {
            string OS = "";
            if (Device.RuntimePlatform == "UWP")
            {
                OS = DeviceOS.UWP;
            }
            else if (Device.RuntimePlatform == "Android")
            {
                OS = DeviceOS.Android;
            }
            else if (Device.RuntimePlatform == "iOS")
            {
                OS = DeviceOS.iOS;

            }
            return OS;
        }

        public static string GetDeviceIMEI()
        {
            try
            {
                return Acr.DeviceInfo.DeviceInfo.Hardware.DeviceId;
            }
            catch (System.Exception exc)
            {
                // This marker is sent as the device id when the hardware id cannot be read.
                return "NOTDEFINED";
            }
        }
    }
}
