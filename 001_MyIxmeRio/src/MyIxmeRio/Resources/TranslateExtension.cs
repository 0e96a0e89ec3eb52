// The {i18nx:Translate key} markup extension of the XAML views: the value of key in Resources/AppResources.resx.
using System;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio.Resources
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        static readonly ResourceManager Risorse = new ResourceManager("MyIxmeRio.Resources.AppResources", typeof(TranslateExtension).Assembly);

        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return Risorse.GetString(Text);
        }
    }
}
