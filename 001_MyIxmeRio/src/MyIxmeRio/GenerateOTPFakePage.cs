using System.Reflection;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MyIxmeRio
{
    public partial class GenerateOTPFakePage : ContentPage
    {
        private Grid gridmessageP, gridotpP, gridmessageT, gridotp, gridmessageD, gridotpD;
        private Label messageP, codP, nameAccountP, otpcalculateP, timeP, enterPLabel, guiP, descrP;
        private Label messageT, codT, nameAccountT, otpcalculateT, timeT, guiT, descrT;
        private Label messageD, codD, nameAccountD, otpcalculateD, timeD, guiD, descrD;
        private Frame frameP, enterP, frameP2, frameT, enterT, frameT2, frameD, enterD, frameD2;
        private StackLayout stackotplblP, stackotplblT, stackotplblD;
        private Image accountP, enterPImage, accountT, accountD;
        private CustomProgressBar progressBarP, progressBarT;
        private ProgressBar progressBarPUWP, progressBarD;

        // The view from a XAML file that a resource provider hands over: load it, then bind each named element to its field.
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(GenerateOTPFakePage));
            foreach (var field in typeof(GenerateOTPFakePage).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (typeof(Element).IsAssignableFrom(field.FieldType))
                {
                    field.SetValue(this, this.FindByName<Element>(field.Name));
                }
            }
        }

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        void InitializeComponent()
        {
            var resourceLoader = new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery
            {
                AssemblyName = typeof (GenerateOTPFakePage).GetTypeInfo().Assembly.GetName(),
                ResourcePath =
                    "Page/NativePage/GenerateOTPFakePage.xaml"
            };
            resourceLoader.Instance = this;
            if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor (resourceLoader)) {
                __InitComponentRuntime ();
                return;
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null)
            {
                __InitComponentRuntime ();
                return;
            }
            var messageP = new global::Xamarin.Forms.Label ();
            var gridmessageP = new global::Xamarin.Forms.Grid ();
            var messageLayoutP = new global::Xamarin.Forms.StackLayout ();
            var codP = new global::Xamarin.Forms.Label ();
            var codFrameP = new global::Xamarin.Forms.Frame ();
            var codLayoutP = new global::Xamarin.Forms.StackLayout ();
            var nameAccountP = new global::Xamarin.Forms.Label ();
            var accountP = new global::Xamarin.Forms.Image ();
            var accountLayoutP = new global::Xamarin.Forms.StackLayout ();
            var otpcalculateP = new global::Xamarin.Forms.Label ();
            var gridotpP = new global::Xamarin.Forms.Grid ();
            var progressBarP = new CustomProgressBar ();
            var progressBarPUWP = new global::Xamarin.Forms.ProgressBar ();
            var timeP = new global::Xamarin.Forms.Label ();
            var otpLayoutP = new global::Xamarin.Forms.StackLayout ();
            var separatorP = new global::Xamarin.Forms.BoxView ();
            var copyRowP = new global::Xamarin.Forms.RowDefinition ();
            var copyColumn1P = new global::Xamarin.Forms.ColumnDefinition ();
            var copyColumn2P = new global::Xamarin.Forms.ColumnDefinition ();
            var enterPImage = new global::Xamarin.Forms.Image ();
            var enterPLabel = new global::Xamarin.Forms.Label ();
            var copyGridP = new global::Xamarin.Forms.Grid ();
            var enterP = new global::Xamarin.Forms.Frame ();
            var stackotplblP = new global::Xamarin.Forms.StackLayout ();
            var frameP = new global::Xamarin.Forms.Frame ();
            var guiP = new global::Xamarin.Forms.Label ();
            var guideFrameP = new global::Xamarin.Forms.Frame ();
            var descrP = new global::Xamarin.Forms.Label ();
            var descrLayoutP = new global::Xamarin.Forms.StackLayout ();
            var descrContainerP = new global::Xamarin.Forms.StackLayout ();
            var frameP2 = new global::Xamarin.Forms.Frame ();
            var contentLayoutP = new global::Xamarin.Forms.StackLayout ();
            var mainLayoutP = new global::Xamarin.Forms.StackLayout ();
            var scrollP = new global::Xamarin.Forms.ScrollView ();
            var messageT = new global::Xamarin.Forms.Label ();
            var gridmessageT = new global::Xamarin.Forms.Grid ();
            var messageLayoutT = new global::Xamarin.Forms.StackLayout ();
            var codT = new global::Xamarin.Forms.Label ();
            var codFrameT = new global::Xamarin.Forms.Frame ();
            var codLayoutT = new global::Xamarin.Forms.StackLayout ();
            var nameAccountT = new global::Xamarin.Forms.Label ();
            var accountT = new global::Xamarin.Forms.Image ();
            var accountLayoutT = new global::Xamarin.Forms.StackLayout ();
            var otpcalculateT = new global::Xamarin.Forms.Label ();
            var gridotp = new global::Xamarin.Forms.Grid ();
            var progressBarT = new CustomProgressBar ();
            var timeT = new global::Xamarin.Forms.Label ();
            var otpLayoutT = new global::Xamarin.Forms.StackLayout ();
            var separatorT = new global::Xamarin.Forms.BoxView ();
            var copyRowT = new global::Xamarin.Forms.RowDefinition ();
            var copyColumn1T = new global::Xamarin.Forms.ColumnDefinition ();
            var copyColumn2T = new global::Xamarin.Forms.ColumnDefinition ();
            var copyImageT = new global::Xamarin.Forms.Image ();
            var copyLabelT = new global::Xamarin.Forms.Label ();
            var copyGridT = new global::Xamarin.Forms.Grid ();
            var enterT = new global::Xamarin.Forms.Frame ();
            var stackotplblT = new global::Xamarin.Forms.StackLayout ();
            var frameT = new global::Xamarin.Forms.Frame ();
            var guiT = new global::Xamarin.Forms.Label ();
            var guideFrameT = new global::Xamarin.Forms.Frame ();
            var descrT = new global::Xamarin.Forms.Label ();
            var descrLayoutT = new global::Xamarin.Forms.StackLayout ();
            var descrContainerT = new global::Xamarin.Forms.StackLayout ();
            var frameT2 = new global::Xamarin.Forms.Frame ();
            var contentLayoutT = new global::Xamarin.Forms.StackLayout ();
            var mainLayoutT = new global::Xamarin.Forms.StackLayout ();
            var messageD = new global::Xamarin.Forms.Label ();
            var gridmessageD = new global::Xamarin.Forms.Grid ();
            var messageLayoutD = new global::Xamarin.Forms.StackLayout ();
            var codD = new global::Xamarin.Forms.Label ();
            var codFrameD = new global::Xamarin.Forms.Frame ();
            var codLayoutD = new global::Xamarin.Forms.StackLayout ();
            var nameAccountD = new global::Xamarin.Forms.Label ();
            var accountD = new global::Xamarin.Forms.Image ();
            var accountLayoutD = new global::Xamarin.Forms.StackLayout ();
            var otpcalculateD = new global::Xamarin.Forms.Label ();
            var gridotpD = new global::Xamarin.Forms.Grid ();
            var progressBarD = new global::Xamarin.Forms.ProgressBar ();
            var timeD = new global::Xamarin.Forms.Label ();
            var otpLayoutD = new global::Xamarin.Forms.StackLayout ();
            var separatorD = new global::Xamarin.Forms.BoxView ();
            var copyRowD = new global::Xamarin.Forms.RowDefinition ();
            var copyColumn1D = new global::Xamarin.Forms.ColumnDefinition ();
            var copyColumn2D = new global::Xamarin.Forms.ColumnDefinition ();
            var copyImageD = new global::Xamarin.Forms.Image ();
            var copyLabelD = new global::Xamarin.Forms.Label ();
            var copyGridD = new global::Xamarin.Forms.Grid ();
            var enterD = new global::Xamarin.Forms.Frame ();
            var stackotplblD = new global::Xamarin.Forms.StackLayout ();
            var frameD = new global::Xamarin.Forms.Frame ();
            var otpFrameLayoutD = new global::Xamarin.Forms.StackLayout ();
            var otpColumnD = new global::Xamarin.Forms.StackLayout ();
            var guiD = new global::Xamarin.Forms.Label ();
            var guideFrameD = new global::Xamarin.Forms.Frame ();
            var descrD = new global::Xamarin.Forms.Label ();
            var descrLayoutD = new global::Xamarin.Forms.StackLayout ();
            var descrContainerD = new global::Xamarin.Forms.StackLayout ();
            var frameD2 = new global::Xamarin.Forms.Frame ();
            var infoLayoutD = new global::Xamarin.Forms.StackLayout ();
            var infoColumnD = new global::Xamarin.Forms.StackLayout ();
            var columnsGridD = new global::Xamarin.Forms.Grid ();
            var mainLayoutD = new global::Xamarin.Forms.StackLayout ();
            var scrollD = new global::Xamarin.Forms.ScrollView ();
            var idiomContent = new global::Xamarin.Forms.OnIdiom<global::Xamarin.Forms.View> ();

            global::Xamarin.Forms.Internals.INameScope __namescope = global::Xamarin.Forms.Internals.NameScope.GetNameScope (this);
            if (__namescope == null)  {
                __namescope = new global::Xamarin.Forms.Internals.NameScope ();
            }
            global::Xamarin.Forms.Internals.NameScope.SetNameScope (this, __namescope);
            __namescope.RegisterName ("gridmessageP", gridmessageP);
            if (((global::Xamarin.Forms.Element)gridmessageP).StyleId == null) {
                ((global::Xamarin.Forms.Element)gridmessageP).StyleId = "gridmessageP";
            }
            __namescope.RegisterName ("messageP", messageP);
            if (((global::Xamarin.Forms.Element)messageP).StyleId == null) {
                ((global::Xamarin.Forms.Element)messageP).StyleId = "messageP";
            }
            __namescope.RegisterName ("codP", codP);
            if (((global::Xamarin.Forms.Element)codP).StyleId == null) {
                ((global::Xamarin.Forms.Element)codP).StyleId = "codP";
            }
            __namescope.RegisterName ("frameP", frameP);
            if (((global::Xamarin.Forms.Element)frameP).StyleId == null) {
                ((global::Xamarin.Forms.Element)frameP).StyleId = "frameP";
            }
            __namescope.RegisterName ("stackotplblP", stackotplblP);
            if (((global::Xamarin.Forms.Element)stackotplblP).StyleId == null) {
                ((global::Xamarin.Forms.Element)stackotplblP).StyleId = "stackotplblP";
            }
            __namescope.RegisterName ("nameAccountP", nameAccountP);
            if (((global::Xamarin.Forms.Element)nameAccountP).StyleId == null) {
                ((global::Xamarin.Forms.Element)nameAccountP).StyleId = "nameAccountP";
            }
            __namescope.RegisterName ("accountP", accountP);
            if (((global::Xamarin.Forms.Element)accountP).StyleId == null) {
                ((global::Xamarin.Forms.Element)accountP).StyleId = "accountP";
            }
            __namescope.RegisterName ("gridotpP", gridotpP);
            if (((global::Xamarin.Forms.Element)gridotpP).StyleId == null) {
                ((global::Xamarin.Forms.Element)gridotpP).StyleId = "gridotpP";
            }
            __namescope.RegisterName ("otpcalculateP", otpcalculateP);
            if (((global::Xamarin.Forms.Element)otpcalculateP).StyleId == null) {
                ((global::Xamarin.Forms.Element)otpcalculateP).StyleId = "otpcalculateP";
            }
            __namescope.RegisterName ("progressBarP", progressBarP);
            if (((global::Xamarin.Forms.Element)progressBarP).StyleId == null) {
                ((global::Xamarin.Forms.Element)progressBarP).StyleId = "progressBarP";
            }
            __namescope.RegisterName ("progressBarPUWP", progressBarPUWP);
            if (((global::Xamarin.Forms.Element)progressBarPUWP).StyleId == null) {
                ((global::Xamarin.Forms.Element)progressBarPUWP).StyleId = "progressBarPUWP";
            }
            __namescope.RegisterName ("timeP", timeP);
            if (((global::Xamarin.Forms.Element)timeP).StyleId == null) {
                ((global::Xamarin.Forms.Element)timeP).StyleId = "timeP";
            }
            __namescope.RegisterName ("enterP", enterP);
            if (((global::Xamarin.Forms.Element)enterP).StyleId == null) {
                ((global::Xamarin.Forms.Element)enterP).StyleId = "enterP";
            }
            __namescope.RegisterName ("enterPImage", enterPImage);
            if (((global::Xamarin.Forms.Element)enterPImage).StyleId == null) {
                ((global::Xamarin.Forms.Element)enterPImage).StyleId = "enterPImage";
            }
            __namescope.RegisterName ("enterPLabel", enterPLabel);
            if (((global::Xamarin.Forms.Element)enterPLabel).StyleId == null) {
                ((global::Xamarin.Forms.Element)enterPLabel).StyleId = "enterPLabel";
            }
            __namescope.RegisterName ("guiP", guiP);
            if (((global::Xamarin.Forms.Element)guiP).StyleId == null) {
                ((global::Xamarin.Forms.Element)guiP).StyleId = "guiP";
            }
            __namescope.RegisterName ("frameP2", frameP2);
            if (((global::Xamarin.Forms.Element)frameP2).StyleId == null) {
                ((global::Xamarin.Forms.Element)frameP2).StyleId = "frameP2";
            }
            __namescope.RegisterName ("descrP", descrP);
            if (((global::Xamarin.Forms.Element)descrP).StyleId == null) {
                ((global::Xamarin.Forms.Element)descrP).StyleId = "descrP";
            }
            __namescope.RegisterName ("gridmessageT", gridmessageT);
            if (((global::Xamarin.Forms.Element)gridmessageT).StyleId == null) {
                ((global::Xamarin.Forms.Element)gridmessageT).StyleId = "gridmessageT";
            }
            __namescope.RegisterName ("messageT", messageT);
            if (((global::Xamarin.Forms.Element)messageT).StyleId == null) {
                ((global::Xamarin.Forms.Element)messageT).StyleId = "messageT";
            }
            __namescope.RegisterName ("codT", codT);
            if (((global::Xamarin.Forms.Element)codT).StyleId == null) {
                ((global::Xamarin.Forms.Element)codT).StyleId = "codT";
            }
            __namescope.RegisterName ("frameT", frameT);
            if (((global::Xamarin.Forms.Element)frameT).StyleId == null) {
                ((global::Xamarin.Forms.Element)frameT).StyleId = "frameT";
            }
            __namescope.RegisterName ("stackotplblT", stackotplblT);
            if (((global::Xamarin.Forms.Element)stackotplblT).StyleId == null) {
                ((global::Xamarin.Forms.Element)stackotplblT).StyleId = "stackotplblT";
            }
            __namescope.RegisterName ("nameAccountT", nameAccountT);
            if (((global::Xamarin.Forms.Element)nameAccountT).StyleId == null) {
                ((global::Xamarin.Forms.Element)nameAccountT).StyleId = "nameAccountT";
            }
            __namescope.RegisterName ("accountT", accountT);
            if (((global::Xamarin.Forms.Element)accountT).StyleId == null) {
                ((global::Xamarin.Forms.Element)accountT).StyleId = "accountT";
            }
            __namescope.RegisterName ("gridotp", gridotp);
            if (((global::Xamarin.Forms.Element)gridotp).StyleId == null) {
                ((global::Xamarin.Forms.Element)gridotp).StyleId = "gridotp";
            }
            __namescope.RegisterName ("otpcalculateT", otpcalculateT);
            if (((global::Xamarin.Forms.Element)otpcalculateT).StyleId == null) {
                ((global::Xamarin.Forms.Element)otpcalculateT).StyleId = "otpcalculateT";
            }
            __namescope.RegisterName ("progressBarT", progressBarT);
            if (((global::Xamarin.Forms.Element)progressBarT).StyleId == null) {
                ((global::Xamarin.Forms.Element)progressBarT).StyleId = "progressBarT";
            }
            __namescope.RegisterName ("timeT", timeT);
            if (((global::Xamarin.Forms.Element)timeT).StyleId == null) {
                ((global::Xamarin.Forms.Element)timeT).StyleId = "timeT";
            }
            __namescope.RegisterName ("enterT", enterT);
            if (((global::Xamarin.Forms.Element)enterT).StyleId == null) {
                ((global::Xamarin.Forms.Element)enterT).StyleId = "enterT";
            }
            __namescope.RegisterName ("guiT", guiT);
            if (((global::Xamarin.Forms.Element)guiT).StyleId == null) {
                ((global::Xamarin.Forms.Element)guiT).StyleId = "guiT";
            }
            __namescope.RegisterName ("frameT2", frameT2);
            if (((global::Xamarin.Forms.Element)frameT2).StyleId == null) {
                ((global::Xamarin.Forms.Element)frameT2).StyleId = "frameT2";
            }
            __namescope.RegisterName ("descrT", descrT);
            if (((global::Xamarin.Forms.Element)descrT).StyleId == null) {
                ((global::Xamarin.Forms.Element)descrT).StyleId = "descrT";
            }
            __namescope.RegisterName ("gridmessageD", gridmessageD);
            if (((global::Xamarin.Forms.Element)gridmessageD).StyleId == null) {
                ((global::Xamarin.Forms.Element)gridmessageD).StyleId = "gridmessageD";
            }
            __namescope.RegisterName ("messageD", messageD);
            if (((global::Xamarin.Forms.Element)messageD).StyleId == null) {
                ((global::Xamarin.Forms.Element)messageD).StyleId = "messageD";
            }
            __namescope.RegisterName ("codD", codD);
            if (((global::Xamarin.Forms.Element)codD).StyleId == null) {
                ((global::Xamarin.Forms.Element)codD).StyleId = "codD";
            }
            __namescope.RegisterName ("frameD", frameD);
            if (((global::Xamarin.Forms.Element)frameD).StyleId == null) {
                ((global::Xamarin.Forms.Element)frameD).StyleId = "frameD";
            }
            __namescope.RegisterName ("stackotplblD", stackotplblD);
            if (((global::Xamarin.Forms.Element)stackotplblD).StyleId == null) {
                ((global::Xamarin.Forms.Element)stackotplblD).StyleId = "stackotplblD";
            }
            __namescope.RegisterName ("nameAccountD", nameAccountD);
            if (((global::Xamarin.Forms.Element)nameAccountD).StyleId == null) {
                ((global::Xamarin.Forms.Element)nameAccountD).StyleId = "nameAccountD";
            }
            __namescope.RegisterName ("accountD", accountD);
            if (((global::Xamarin.Forms.Element)accountD).StyleId == null) {
                ((global::Xamarin.Forms.Element)accountD).StyleId = "accountD";
            }
            __namescope.RegisterName ("gridotpD", gridotpD);
            if (((global::Xamarin.Forms.Element)gridotpD).StyleId == null) {
                ((global::Xamarin.Forms.Element)gridotpD).StyleId = "gridotpD";
            }
            __namescope.RegisterName ("otpcalculateD", otpcalculateD);
            if (((global::Xamarin.Forms.Element)otpcalculateD).StyleId == null) {
                ((global::Xamarin.Forms.Element)otpcalculateD).StyleId = "otpcalculateD";
            }
            __namescope.RegisterName ("progressBarD", progressBarD);
            if (((global::Xamarin.Forms.Element)progressBarD).StyleId == null) {
                ((global::Xamarin.Forms.Element)progressBarD).StyleId = "progressBarD";
            }
            __namescope.RegisterName ("timeD", timeD);
            if (((global::Xamarin.Forms.Element)timeD).StyleId == null) {
                ((global::Xamarin.Forms.Element)timeD).StyleId = "timeD";
            }
            __namescope.RegisterName ("enterD", enterD);
            if (((global::Xamarin.Forms.Element)enterD).StyleId == null) {
                ((global::Xamarin.Forms.Element)enterD).StyleId = "enterD";
            }
            __namescope.RegisterName ("guiD", guiD);
            if (((global::Xamarin.Forms.Element)guiD).StyleId == null) {
                ((global::Xamarin.Forms.Element)guiD).StyleId = "guiD";
            }
            __namescope.RegisterName ("frameD2", frameD2);
            if (((global::Xamarin.Forms.Element)frameD2).StyleId == null) {
                ((global::Xamarin.Forms.Element)frameD2).StyleId = "frameD2";
            }
            __namescope.RegisterName ("descrD", descrD);
            if (((global::Xamarin.Forms.Element)descrD).StyleId == null) {
                ((global::Xamarin.Forms.Element)descrD).StyleId = "descrD";
            }
            this.gridmessageP = gridmessageP;
            this.messageP = messageP;
            this.codP = codP;
            this.frameP = frameP;
            this.stackotplblP = stackotplblP;
            this.nameAccountP = nameAccountP;
            this.accountP = accountP;
            this.gridotpP = gridotpP;
            this.otpcalculateP = otpcalculateP;
            this.progressBarP = progressBarP;
            this.progressBarPUWP = progressBarPUWP;
            this.timeP = timeP;
            this.enterP = enterP;
            this.enterPImage = enterPImage;
            this.enterPLabel = enterPLabel;
            this.guiP = guiP;
            this.frameP2 = frameP2;
            this.descrP = descrP;
            this.gridmessageT = gridmessageT;
            this.messageT = messageT;
            this.codT = codT;
            this.frameT = frameT;
            this.stackotplblT = stackotplblT;
            this.nameAccountT = nameAccountT;
            this.accountT = accountT;
            this.gridotp = gridotp;
            this.otpcalculateT = otpcalculateT;
            this.progressBarT = progressBarT;
            this.timeT = timeT;
            this.enterT = enterT;
            this.guiT = guiT;
            this.frameT2 = frameT2;
            this.descrT = descrT;
            this.gridmessageD = gridmessageD;
            this.messageD = messageD;
            this.codD = codD;
            this.frameD = frameD;
            this.stackotplblD = stackotplblD;
            this.nameAccountD = nameAccountD;
            this.accountD = accountD;
            this.gridotpD = gridotpD;
            this.otpcalculateD = otpcalculateD;
            this.progressBarD = progressBarD;
            this.timeD = timeD;
            this.enterD = enterD;
            this.guiD = guiD;
            this.frameD2 = frameD2;
            this.descrD = descrD;
            this.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.9411764740943909, 0.9372549057006836, 0.9372549057006836, 1.0));

            messageLayoutP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            gridmessageP.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0d, 0d, 0d, 0d));
            gridmessageP.SetValue (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("False"));
            messageP.SetValue (global::Xamarin.Forms.Label.TextProperty, " ");
            messageP.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Black);
            messageP.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            messageP.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            messageP.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Small"));
            gridmessageP.Children.Add (messageP);
            messageLayoutP.Children.Add (gridmessageP);
            mainLayoutP.Children.Add (messageLayoutP);
            codLayoutP.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (10d, 10d, 10d, 10d));
            codFrameP.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            codFrameP.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            codFrameP.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 550d);
            codFrameP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            codP.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            codP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            codP.SetValue (global::Xamarin.Forms.Label.TextProperty, "CODICE OTP");
            codP.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            codP.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            codP.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Large"));
            codP.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            codFrameP.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, codP);
            codLayoutP.Children.Add (codFrameP);
            mainLayoutP.Children.Add (codLayoutP);
            contentLayoutP.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (20d, 0d, 20d, 0d));
            frameP.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            frameP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            frameP.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            frameP.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 500d);
            otpLayoutP.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (10d, 10d, 10d, 10d));
            accountLayoutP.SetValue (global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
            nameAccountP.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            nameAccountP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            nameAccountP.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            nameAccountP.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Small"));
            nameAccountP.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            accountLayoutP.Children.Add (nameAccountP);
            accountP.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("multiuser.png"));
            accountP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
            accountP.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            accountP.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 25d);
            accountP.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 25d);
            var __tapGesture1 = new global::Xamarin.Forms.TapGestureRecognizer ();
            __tapGesture1.Tapped += OnTapGestureRecognizerTapped;
            accountP.GestureRecognizers.Add (__tapGesture1);
            accountLayoutP.Children.Add (accountP);
            otpLayoutP.Children.Add (accountLayoutP);
            gridotpP.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (5d));
            otpcalculateP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            otpcalculateP.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            otpcalculateP.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            otpcalculateP.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("50"));
            otpcalculateP.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            otpcalculateP.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            gridotpP.Children.Add (otpcalculateP);
            otpLayoutP.Children.Add (gridotpP);
            otpLayoutP.Children.Add (progressBarP);
            progressBarPUWP.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 300d);
            progressBarPUWP.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 20d);
            progressBarPUWP.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            progressBarPUWP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            otpLayoutP.Children.Add (progressBarPUWP);
            timeP.SetValue (global::Xamarin.Forms.Label.TextProperty, " ");
            timeP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            timeP.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            timeP.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            timeP.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Small"));
            timeP.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0d, 20d, 0d, 0d));
            timeP.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            timeP.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            otpLayoutP.Children.Add (timeP);
            stackotplblP.Children.Add (otpLayoutP);
            separatorP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            separatorP.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 600d);
            separatorP.SetValue (global::Xamarin.Forms.BoxView.ColorProperty, new global::Xamarin.Forms.Color (0.95686274766922, 0.95686274766922, 0.95686274766922, 1.0));
            separatorP.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 1d);
            separatorP.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0d, 0d, 0d, 6d));
            stackotplblP.Children.Add (separatorP);
            enterP.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            enterP.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1725490242242813, 0.43529412150382996, 1.0));
            enterP.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 100d);
            enterP.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 20d);
            enterP.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (10d));
            enterP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            var __tapGesture2 = new global::Xamarin.Forms.TapGestureRecognizer ();
            __tapGesture2.Tapped += OnTappedCopia;
            enterP.GestureRecognizers.Add (__tapGesture2);
            copyRowP.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("1*"));
            copyGridP.RowDefinitions.Add (copyRowP);
            copyColumn1P.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("1*"));
            copyGridP.ColumnDefinitions.Add (copyColumn1P);
            copyColumn2P.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("3*"));
            copyGridP.ColumnDefinitions.Add (copyColumn2P);
            enterPImage.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
            enterPImage.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
            enterPImage.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (3d, 0d, 0d, 0d));
            enterPImage.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("copy.png"));
            enterPImage.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 20d);
            enterPImage.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 20d);
            enterPImage.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            enterPImage.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            copyGridP.Children.Add (enterPImage);
            enterPLabel.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
            enterPLabel.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
            enterPLabel.SetValue (global::Xamarin.Forms.Label.TextProperty, "Copia OTP");
            enterPLabel.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            enterPLabel.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Small"));
            enterPLabel.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            enterPLabel.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            enterPLabel.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            enterPLabel.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            copyGridP.Children.Add (enterPLabel);
            enterP.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, copyGridP);
            stackotplblP.Children.Add (enterP);
            frameP.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, stackotplblP);
            contentLayoutP.Children.Add (frameP);
            guideFrameP.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0d, 10d, 0d, 0d));
            guideFrameP.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            guideFrameP.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.5411764979362488, 0.6039215922355652, 0.6980392336845398, 1.0));
            guideFrameP.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 500d);
            guideFrameP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            guiP.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            guiP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            guiP.SetValue (global::Xamarin.Forms.Label.TextProperty, "Guida");
            guiP.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            guiP.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Start"));
            guiP.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Medium"));
            guiP.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            guideFrameP.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, guiP);
            contentLayoutP.Children.Add (guideFrameP);
            frameP2.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            frameP2.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0d, 0d, 0d, 10d));
            frameP2.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            frameP2.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            frameP2.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 500d);
            descrLayoutP.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (10d, 10d, 10d, 10d));
            descrP.SetValue (global::Xamarin.Forms.Label.TextProperty, "Il codice OTP viene richiesto per completare l'accesso alle operazioni di secondo livello nei servizi della pubblica amministrazione o sul tuo profilo IxmeRio.");
            descrP.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Start"));
            descrP.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            descrP.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            descrP.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            descrP.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            descrLayoutP.Children.Add (descrP);
            descrContainerP.Children.Add (descrLayoutP);
            frameP2.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, descrContainerP);
            contentLayoutP.Children.Add (frameP2);
            mainLayoutP.Children.Add (contentLayoutP);
            scrollP.Content = mainLayoutP;
            idiomContent.Phone = scrollP;

            messageLayoutT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            gridmessageT.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0d, 0d, 0d, 0d));
            gridmessageT.SetValue (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("False"));
            messageT.SetValue (global::Xamarin.Forms.Label.TextProperty, " ");
            messageT.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Black);
            messageT.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            messageT.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            messageT.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Small"));
            gridmessageT.Children.Add (messageT);
            messageLayoutT.Children.Add (gridmessageT);
            mainLayoutT.Children.Add (messageLayoutT);
            codLayoutT.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (5d));
            codFrameT.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            codFrameT.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            codFrameT.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 700d);
            codFrameT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            codT.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            codT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            codT.SetValue (global::Xamarin.Forms.Label.TextProperty, "CODICE OTP");
            codT.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            codT.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            codT.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Large"));
            codT.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            codFrameT.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, codT);
            codLayoutT.Children.Add (codFrameT);
            mainLayoutT.Children.Add (codLayoutT);
            contentLayoutT.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (20d, 0d, 20d, 0d));
            frameT.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            frameT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            frameT.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            frameT.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 680d);
            stackotplblT.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            stackotplblT.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0d, 10d, 0d, 0d));
            otpLayoutT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            otpLayoutT.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (20d, 20d, 20d, 20d));
            accountLayoutT.SetValue (global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
            nameAccountT.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            nameAccountT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            nameAccountT.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            nameAccountT.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Medium"));
            nameAccountT.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            accountLayoutT.Children.Add (nameAccountT);
            accountT.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("multiuser.png"));
            accountT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
            accountT.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            accountT.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 25d);
            accountT.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 25d);
            var __tapGesture3 = new global::Xamarin.Forms.TapGestureRecognizer ();
            __tapGesture3.Tapped += OnTapGestureRecognizerTapped;
            accountT.GestureRecognizers.Add (__tapGesture3);
            accountLayoutT.Children.Add (accountT);
            otpLayoutT.Children.Add (accountLayoutT);
            otpcalculateT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            otpcalculateT.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            otpcalculateT.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            otpcalculateT.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("50"));
            otpcalculateT.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            otpcalculateT.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            gridotp.Children.Add (otpcalculateT);
            otpLayoutT.Children.Add (gridotp);
            otpLayoutT.Children.Add (progressBarT);
            timeT.SetValue (global::Xamarin.Forms.Label.TextProperty, " ");
            timeT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            timeT.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            timeT.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            timeT.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Small"));
            timeT.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0d, 20d, 0d, 0d));
            timeT.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            timeT.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            otpLayoutT.Children.Add (timeT);
            stackotplblT.Children.Add (otpLayoutT);
            separatorT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            separatorT.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 600d);
            separatorT.SetValue (global::Xamarin.Forms.BoxView.ColorProperty, new global::Xamarin.Forms.Color (0.95686274766922, 0.95686274766922, 0.95686274766922, 1.0));
            separatorT.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 1d);
            separatorT.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0d, 0d, 0d, 6d));
            stackotplblT.Children.Add (separatorT);
            enterT.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            enterT.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1725490242242813, 0.43529412150382996, 1.0));
            enterT.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 135d);
            enterT.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 25d);
            enterT.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (10d));
            enterT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            var __tapGesture4 = new global::Xamarin.Forms.TapGestureRecognizer ();
            __tapGesture4.Tapped += OnTappedCopia;
            enterT.GestureRecognizers.Add (__tapGesture4);
            copyRowT.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("1*"));
            copyGridT.RowDefinitions.Add (copyRowT);
            copyColumn1T.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("1*"));
            copyGridT.ColumnDefinitions.Add (copyColumn1T);
            copyColumn2T.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("3*"));
            copyGridT.ColumnDefinitions.Add (copyColumn2T);
            copyImageT.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
            copyImageT.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
            copyImageT.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (1d, 4d, 0d, 0d));
            copyImageT.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("copy.png"));
            copyImageT.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 30d);
            copyImageT.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 30d);
            copyImageT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            copyImageT.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            copyGridT.Children.Add (copyImageT);
            copyLabelT.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
            copyLabelT.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
            copyLabelT.SetValue (global::Xamarin.Forms.Label.TextProperty, "Copia OTP");
            copyLabelT.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            copyLabelT.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Medium"));
            copyLabelT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            copyLabelT.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            copyLabelT.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            copyLabelT.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            copyGridT.Children.Add (copyLabelT);
            enterT.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, copyGridT);
            stackotplblT.Children.Add (enterT);
            frameT.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, stackotplblT);
            contentLayoutT.Children.Add (frameT);
            guideFrameT.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0d, 20d, 0d, 0d));
            guideFrameT.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            guideFrameT.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.5411764979362488, 0.6039215922355652, 0.6980392336845398, 1.0));
            guideFrameT.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 680d);
            guideFrameT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            guiT.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            guiT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            guiT.SetValue (global::Xamarin.Forms.Label.TextProperty, "Guida");
            guiT.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            guiT.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Start"));
            guiT.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Medium"));
            guiT.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            guideFrameT.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, guiT);
            contentLayoutT.Children.Add (guideFrameT);
            frameT2.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            frameT2.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0d, 0d, 0d, 20d));
            frameT2.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            frameT2.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            frameT2.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 680d);
            descrLayoutT.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (10d, 10d, 10d, 10d));
            descrT.SetValue (global::Xamarin.Forms.Label.TextProperty, "Il codice OTP viene richiesto per completare l'accesso alle operazioni di secondo livello nei servizi della pubblica amministrazione o sul tuo profilo IxmeRio.");
            descrT.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Start"));
            descrT.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            descrT.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            descrT.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            descrT.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            descrLayoutT.Children.Add (descrT);
            descrContainerT.Children.Add (descrLayoutT);
            frameT2.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, descrContainerT);
            contentLayoutT.Children.Add (frameT2);
            mainLayoutT.Children.Add (contentLayoutT);
            idiomContent.Tablet = mainLayoutT;

            messageLayoutD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            gridmessageD.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0d, 0d, 0d, 0d));
            gridmessageD.SetValue (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("False"));
            messageD.SetValue (global::Xamarin.Forms.Label.TextProperty, " ");
            messageD.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Black);
            messageD.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            messageD.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            messageD.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Small"));
            gridmessageD.Children.Add (messageD);
            messageLayoutD.Children.Add (gridmessageD);
            mainLayoutD.Children.Add (messageLayoutD);
            codLayoutD.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (10d));
            codFrameD.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            codFrameD.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            codFrameD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            codD.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            codD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            codD.SetValue (global::Xamarin.Forms.Label.TextProperty, "CODICE OTP");
            codD.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            codD.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            codD.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Large"));
            codD.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            codFrameD.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, codD);
            codLayoutD.Children.Add (codFrameD);
            mainLayoutD.Children.Add (codLayoutD);
            otpColumnD.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
            otpColumnD.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
            otpFrameLayoutD.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (20d, 0d, 10d, 30d));
            frameD.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            frameD.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            frameD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            stackotplblD.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            stackotplblD.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0d, 10d, 0d, 0d));
            otpLayoutD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            otpLayoutD.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (20d, 20d, 20d, 20d));
            accountLayoutD.SetValue (global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
            nameAccountD.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            nameAccountD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            nameAccountD.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            nameAccountD.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Medium"));
            nameAccountD.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            accountLayoutD.Children.Add (nameAccountD);
            accountD.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("multiuser.png"));
            accountD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
            accountD.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            accountD.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 30d);
            accountD.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 30d);
            var __tapGesture5 = new global::Xamarin.Forms.TapGestureRecognizer ();
            __tapGesture5.Tapped += OnTapGestureRecognizerTapped;
            accountD.GestureRecognizers.Add (__tapGesture5);
            accountLayoutD.Children.Add (accountD);
            otpLayoutD.Children.Add (accountLayoutD);
            otpcalculateD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            otpcalculateD.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            otpcalculateD.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            otpcalculateD.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("50"));
            otpcalculateD.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            otpcalculateD.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            gridotpD.Children.Add (otpcalculateD);
            otpLayoutD.Children.Add (gridotpD);
            progressBarD.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.9411764740943909, 0.9372549057006836, 0.9372549057006836, 1.0));
            progressBarD.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 25d);
            otpLayoutD.Children.Add (progressBarD);
            timeD.SetValue (global::Xamarin.Forms.Label.TextProperty, " ");
            timeD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            timeD.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
            timeD.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            timeD.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Small"));
            timeD.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0d, 20d, 0d, 0d));
            timeD.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            timeD.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            otpLayoutD.Children.Add (timeD);
            stackotplblD.Children.Add (otpLayoutD);
            separatorD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            separatorD.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 600d);
            separatorD.SetValue (global::Xamarin.Forms.BoxView.ColorProperty, new global::Xamarin.Forms.Color (0.95686274766922, 0.95686274766922, 0.95686274766922, 1.0));
            separatorD.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 1d);
            separatorD.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0d, 0d, 0d, 6d));
            stackotplblD.Children.Add (separatorD);
            enterD.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1725490242242813, 0.43529412150382996, 1.0));
            enterD.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 135d);
            enterD.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 25d);
            enterD.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (10d));
            enterD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            var __tapGesture6 = new global::Xamarin.Forms.TapGestureRecognizer ();
            __tapGesture6.Tapped += OnTappedCopia;
            enterD.GestureRecognizers.Add (__tapGesture6);
            copyRowD.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("1*"));
            copyGridD.RowDefinitions.Add (copyRowD);
            copyColumn1D.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("1*"));
            copyGridD.ColumnDefinitions.Add (copyColumn1D);
            copyColumn2D.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("3*"));
            copyGridD.ColumnDefinitions.Add (copyColumn2D);
            copyImageD.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
            copyImageD.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
            copyImageD.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (5d, 0d, 0d, 0d));
            copyImageD.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("copy.png"));
            copyImageD.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 20d);
            copyImageD.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 20d);
            copyImageD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            copyImageD.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            copyGridD.Children.Add (copyImageD);
            copyLabelD.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
            copyLabelD.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
            copyLabelD.SetValue (global::Xamarin.Forms.Label.TextProperty, "Copia OTP");
            copyLabelD.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            copyLabelD.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Small"));
            copyLabelD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            copyLabelD.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            copyLabelD.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
            copyLabelD.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            copyGridD.Children.Add (copyLabelD);
            enterD.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, copyGridD);
            stackotplblD.Children.Add (enterD);
            frameD.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, stackotplblD);
            otpFrameLayoutD.Children.Add (frameD);
            otpColumnD.Children.Add (otpFrameLayoutD);
            columnsGridD.Children.Add (otpColumnD);
            infoColumnD.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
            infoColumnD.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
            infoLayoutD.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (10d, 0d, 20d, 30d));
            guideFrameD.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.5411764979362488, 0.6039215922355652, 0.6980392336845398, 1.0));
            guideFrameD.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            guideFrameD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            guiD.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            guiD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
            guiD.SetValue (global::Xamarin.Forms.Label.TextProperty, "Guida");
            guiD.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
            guiD.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Start"));
            guiD.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, new global::Xamarin.Forms.FontSizeConverter().ConvertFromInvariantString("Medium"));
            guiD.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            guideFrameD.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, guiD);
            infoLayoutD.Children.Add (guideFrameD);
            frameD2.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            frameD2.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
            frameD2.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            descrLayoutD.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (10d, 10d, 10d, 10d));
            descrD.SetValue (global::Xamarin.Forms.Label.TextProperty, "Il codice OTP viene richiesto per completare l'accesso alle operazioni di secondo livello nei servizi della pubblica amministrazione o sul tuo profilo IxmeRio.");
            descrD.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Start"));
            descrD.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.0117647061124444, 0.1764705926179886, 0.4470588266849518, 1.0));
            descrD.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            descrD.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
            descrD.SetValue (global::Xamarin.Forms.Label.FontFamilyProperty, (string)new global::Xamarin.Forms.OnPlatform<string>{iOS = "HelveticaNeue", Android = "HelveticaNeue.ttf#HelveticaNeue", WinPhone = "HelveticaNeue.ttf#HelveticaNeue"});
            descrLayoutD.Children.Add (descrD);
            descrContainerD.Children.Add (descrLayoutD);
            frameD2.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, descrContainerD);
            infoLayoutD.Children.Add (frameD2);
            infoColumnD.Children.Add (infoLayoutD);
            columnsGridD.Children.Add (infoColumnD);
            mainLayoutD.Children.Add (columnsGridD);
            scrollD.Content = mainLayoutD;
            idiomContent.Desktop = scrollD;
            this.Content = idiomContent;
        }

    }
}
