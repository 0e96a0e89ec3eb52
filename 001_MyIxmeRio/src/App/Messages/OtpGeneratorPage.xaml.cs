using System;
using MyIxmeRio;
using Xamarin.Forms;

namespace App.Messages
{
    public partial class OtpGeneratorPage : ContentPage
    {
        public OtpGeneratorPage()
        {
            InitializeComponent();
        }

        void close_Tapped(object sender, EventArgs e)
        {
            ClassProfile.TerminaApp();
        }

        void button_Tapped(object sender, EventArgs e)
        {
            Label code = Device.Idiom == TargetIdiom.Tablet ? otpLabel1 : Device.Idiom == TargetIdiom.Desktop ? otpLabel2 : otpLabel;
            ClassProfile.CopiaTesto(code.Text);
        }
    }
}
