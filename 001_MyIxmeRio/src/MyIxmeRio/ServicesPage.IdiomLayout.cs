/*
 * Sets up the services page for the current device idiom by showing or hiding frames, search bars
 * and labels, filling the labels from StringTable and sizing panels from
 * ClassDeviceInfo.GetAltezza(). ApplyServicesLayout, ApplyServicesLayoutAlt and
 * ApplyServicesLayoutCopy each apply the same settings. Phone, tablet and desktop each work on
 * their own set of controls, and any other idiom leaves the page unchanged. HideIdiomPanels hides
 * the main panel that those methods show for the current idiom. ShowLoadErrorAlert queues a
 * two-button alert on the main thread, then either ends the app or resets the connection state and
 * navigates to a VerifyPage.
 */
using System;
using Newtonsoft.Json;
using Xamarin.Forms;
using App.Text;

namespace MyIxmeRio
{
    public partial class ServicesPage : ContentPage
    {
        /// <summary>
        /// Shows the phone, tablet or desktop version of the services summary, chosen by
        /// Device.Idiom. At most one branch runs, and on an idiom such as Watch or TV no control is
        /// touched. The method only sets values and never reverts them, so it relies on each
        /// control's starting state for anything it does not set.
        /// </summary>
        private void ApplyServicesLayout()
        {
            if (Device.Idiom == TargetIdiom.Phone)
            {
                // headerFrame is the phone container for the summary, and HideIdiomPanels hides it
                // again.
                headerFrame.IsVisible = true;
                headerFrame.BackgroundColor = Color.FromHex(StringTable.GetString407());
                // The later assignment overrides this one on the Text0 platform, so it must stay
                // after this line. With GetAltezza() = 700, the height is 200 here and about 66.7 after the
                // override.
                summaryFrame.HeightRequest = ClassDeviceInfo.GetAltezza() / 3.5;
                // The platform check compares Device.RuntimePlatform with a StringTable value.
                // Only an exact string match selects the smaller height.
                if (Device.RuntimePlatform == StringTable.Text0())
                    summaryFrame.HeightRequest = ClassDeviceInfo.GetAltezza() / 10.5;
                // The list, name and search controls are hidden, so only the header and its two
                // labels remain visible on phone.
                listFrame.IsVisible = false;
                nameFrame.IsVisible = false;
                searchBar.IsVisible = false;
                // The color is set even though the bar is hidden, so it is already in place if
                // other code later makes the bar visible.
                searchBar.BackgroundColor = Color.FromHex(StringTable.Text173());
                summaryLabel.IsVisible = true;
                summaryLabel.Text = StringTable.GetString408();
                summaryLabel.TextColor = Color.White;
                summaryLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                summaryLabel.HorizontalTextAlignment = TextAlignment.Center;
                detailLabel.IsVisible = true;
                detailLabel.Text = StringTable.GetString409();
                detailLabel.TextColor = Color.FromHex(StringTable.Text286());
                // The detail text is reduced to the platform's Small label size only on the Text74
                // platform. On other platforms the label keeps its existing font size.
                if (Device.RuntimePlatform == StringTable.Text74())
                    detailLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

                // Negative spacing draws the two labels 5 units closer than touching, so they
                // overlap slightly. The padding is 20 on the left and right, 10 on top and none at
                // the bottom.
                headerStack.Spacing = -5;
                headerStack.Padding = new Thickness(20, 10, 20, 0);
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                // The tablet branch uses its own controls (bodyFrame, topPanel, the tablet frames
                // and search bar, bodyLabel, middleLabel), so no phone control changes here.
                bodyFrame.IsVisible = true;
                bodyFrame.BackgroundColor = Color.FromHex(StringTable.GetString407());
                // The Text0 platform again overrides the general value. With GetAltezza() = 900, this gives
                // 100, or 60 after the override.
                topPanel.HeightRequest = ClassDeviceInfo.GetAltezza() / 9;
                if (Device.RuntimePlatform == StringTable.Text0())
                    topPanel.HeightRequest = ClassDeviceInfo.GetAltezza() / 15;
                tabletListFrame.IsVisible = false;
                tabletPanelFrame.IsVisible = false;
                tabletSearchBar.IsVisible = false;
                bodyLabel.IsVisible = true;
                bodyLabel.Text = StringTable.GetString408();
                bodyLabel.TextColor = Color.White;
                bodyLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                bodyLabel.HorizontalTextAlignment = TextAlignment.Center;
                // middleLabel gets the same text and color that detailLabel gets on phone. Unlike
                // the phone branch, it has no platform check for font size.
                middleLabel.IsVisible = true;
                middleLabel.Text = StringTable.GetString409();
                middleLabel.TextColor = Color.FromHex(StringTable.Text286());

                // This gives the same overlap and padding as the phone header stack.
                bodyStack.Spacing = -5;
                bodyStack.Padding = new Thickness(20, 10, 20, 0);
                // The fixed 500-unit widths keep topPanel and bodyFrame the same width on any
                // tablet screen.
                topPanel.WidthRequest = 500;
                bodyFrame.WidthRequest = 500;
            }
            else if (Device.Idiom == TargetIdiom.Desktop)
            {
                // The desktop branch hides footerGrid and shows footerStack.
                footerGrid.IsVisible = false;
                footerStack.IsVisible = true;
                // On desktop the action controls are shown inside footerStack, while footerGrid
                // and desktopStack are hidden.
                footerStack.Children.Add(actionStack);

                desktopStack.IsVisible = false;

                // actionFrame takes the same background color that the phone and tablet branches
                // give headerFrame and bodyFrame.
                actionFrame.BackgroundColor = Color.FromHex(StringTable.GetString407());
                actionFrame.WidthRequest = 500;
                actionFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                // With GetAltezza() = 900, the panel is 180 high. Its width is fixed at 500, matching
                // actionFrame.
                bottomPanel.HeightRequest = ClassDeviceInfo.GetAltezza() / 5;
                // bottomPanel's width matches actionFrame's 500 units, so the two stay aligned
                // when both are centered.
                bottomPanel.WidthRequest = 500;
                bottomPanel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                desktopSearchBar.IsVisible = false;
                // Unlike the phone and tablet labels, secondaryLabel is centered but does not have
                // its visibility or text alignment set here.
                secondaryLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                secondaryLabel.Text = StringTable.GetString408();
                secondaryLabel.TextColor = Color.White;
                // This adds 10 units of space above tertiaryLabel. On desktop tertiaryLabel shows
                // GetString410, where phone and tablet show GetString409 in their second label.
                tertiaryLabel.Margin = new Thickness(0, 10, 0, 0);
                tertiaryLabel.IsVisible = true;
                tertiaryLabel.Text = StringTable.GetString410();
                tertiaryLabel.TextColor = Color.FromHex(StringTable.Text286());
            }
        }

        /// <summary>
        /// Sets the same controls to the same values, in the same order, as ApplyServicesLayout. A
        /// change to either method leaves the other as it was.
        /// </summary>
        private void ApplyServicesLayoutAlt()
        {
            if (Device.Idiom == TargetIdiom.Phone)
            {
                headerFrame.IsVisible = true;
                headerFrame.BackgroundColor = Color.FromHex(StringTable.GetString407());
                summaryFrame.HeightRequest = ClassDeviceInfo.GetAltezza() / 3.5;
                if (Device.RuntimePlatform == StringTable.Text0())
                    summaryFrame.HeightRequest = ClassDeviceInfo.GetAltezza() / 10.5;
                listFrame.IsVisible = false;
                nameFrame.IsVisible = false;
                searchBar.IsVisible = false;
                searchBar.BackgroundColor = Color.FromHex(StringTable.Text173());
                summaryLabel.IsVisible = true;
                summaryLabel.Text = StringTable.GetString408();
                summaryLabel.TextColor = Color.White;
                summaryLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                summaryLabel.HorizontalTextAlignment = TextAlignment.Center;
                detailLabel.IsVisible = true;
                detailLabel.Text = StringTable.GetString409();
                detailLabel.TextColor = Color.FromHex(StringTable.Text286());
                if (Device.RuntimePlatform == StringTable.Text74())
                    detailLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

                headerStack.Spacing = -5;
                headerStack.Padding = new Thickness(20, 10, 20, 0);
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                bodyFrame.IsVisible = true;
                bodyFrame.BackgroundColor = Color.FromHex(StringTable.GetString407());
                topPanel.HeightRequest = ClassDeviceInfo.GetAltezza() / 9;
                if (Device.RuntimePlatform == StringTable.Text0())
                    topPanel.HeightRequest = ClassDeviceInfo.GetAltezza() / 15;
                tabletListFrame.IsVisible = false;
                tabletPanelFrame.IsVisible = false;
                tabletSearchBar.IsVisible = false;
                bodyLabel.IsVisible = true;
                bodyLabel.Text = StringTable.GetString408();
                bodyLabel.TextColor = Color.White;
                bodyLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                bodyLabel.HorizontalTextAlignment = TextAlignment.Center;
                middleLabel.IsVisible = true;
                middleLabel.Text = StringTable.GetString409();
                middleLabel.TextColor = Color.FromHex(StringTable.Text286());

                bodyStack.Spacing = -5;
                bodyStack.Padding = new Thickness(20, 10, 20, 0);
                topPanel.WidthRequest = 500;
                bodyFrame.WidthRequest = 500;
            }
            else if (Device.Idiom == TargetIdiom.Desktop)
            {
                footerGrid.IsVisible = false;
                footerStack.IsVisible = true;
                // The desktop branch here also adds actionStack to footerStack's children, as
                // ApplyServicesLayout does.
                footerStack.Children.Add(actionStack);

                desktopStack.IsVisible = false;

                actionFrame.BackgroundColor = Color.FromHex(StringTable.GetString407());
                actionFrame.WidthRequest = 500;
                actionFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                bottomPanel.HeightRequest = ClassDeviceInfo.GetAltezza() / 5;
                bottomPanel.WidthRequest = 500;
                bottomPanel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                desktopSearchBar.IsVisible = false;
                secondaryLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                secondaryLabel.Text = StringTable.GetString408();
                secondaryLabel.TextColor = Color.White;
                tertiaryLabel.Margin = new Thickness(0, 10, 0, 0);
                tertiaryLabel.IsVisible = true;
                tertiaryLabel.Text = StringTable.GetString410();
                tertiaryLabel.TextColor = Color.FromHex(StringTable.Text286());
            }
        }

        /// <summary>
        /// Sets the same values as ApplyServicesLayout and ApplyServicesLayoutAlt. Because the
        /// three methods are separate, a change made in one does not reach the others.
        /// </summary>
        private void ApplyServicesLayoutCopy()
        {
            if (Device.Idiom == TargetIdiom.Phone)
            {
                headerFrame.IsVisible = true;
                headerFrame.BackgroundColor = Color.FromHex(StringTable.GetString407());
                summaryFrame.HeightRequest = ClassDeviceInfo.GetAltezza() / 3.5;
                if (Device.RuntimePlatform == StringTable.Text0())
                    summaryFrame.HeightRequest = ClassDeviceInfo.GetAltezza() / 10.5;
                listFrame.IsVisible = false;
                nameFrame.IsVisible = false;
                searchBar.IsVisible = false;
                searchBar.BackgroundColor = Color.FromHex(StringTable.Text173());
                summaryLabel.IsVisible = true;
                summaryLabel.Text = StringTable.GetString408();
                summaryLabel.TextColor = Color.White;
                summaryLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                summaryLabel.HorizontalTextAlignment = TextAlignment.Center;
                detailLabel.IsVisible = true;
                detailLabel.Text = StringTable.GetString409();
                detailLabel.TextColor = Color.FromHex(StringTable.Text286());
                if (Device.RuntimePlatform == StringTable.Text74())
                    detailLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

                headerStack.Spacing = -5;
                headerStack.Padding = new Thickness(20, 10, 20, 0);
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                bodyFrame.IsVisible = true;
                bodyFrame.BackgroundColor = Color.FromHex(StringTable.GetString407());
                topPanel.HeightRequest = ClassDeviceInfo.GetAltezza() / 9;
                if (Device.RuntimePlatform == StringTable.Text0())
                    topPanel.HeightRequest = ClassDeviceInfo.GetAltezza() / 15;
                tabletListFrame.IsVisible = false;
                tabletPanelFrame.IsVisible = false;
                tabletSearchBar.IsVisible = false;
                bodyLabel.IsVisible = true;
                bodyLabel.Text = StringTable.GetString408();
                bodyLabel.TextColor = Color.White;
                bodyLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                bodyLabel.HorizontalTextAlignment = TextAlignment.Center;
                middleLabel.IsVisible = true;
                middleLabel.Text = StringTable.GetString409();
                middleLabel.TextColor = Color.FromHex(StringTable.Text286());

                bodyStack.Spacing = -5;
                bodyStack.Padding = new Thickness(20, 10, 20, 0);
                topPanel.WidthRequest = 500;
                bodyFrame.WidthRequest = 500;
            }
            else if (Device.Idiom == TargetIdiom.Desktop)
            {
                footerGrid.IsVisible = false;
                footerStack.IsVisible = true;
                footerStack.Children.Add(actionStack);

                desktopStack.IsVisible = false;

                actionFrame.BackgroundColor = Color.FromHex(StringTable.GetString407());
                actionFrame.WidthRequest = 500;
                actionFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
                bottomPanel.HeightRequest = ClassDeviceInfo.GetAltezza() / 5;
                bottomPanel.WidthRequest = 500;
                bottomPanel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                desktopSearchBar.IsVisible = false;
                secondaryLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
                secondaryLabel.Text = StringTable.GetString408();
                secondaryLabel.TextColor = Color.White;
                tertiaryLabel.Margin = new Thickness(0, 10, 0, 0);
                tertiaryLabel.IsVisible = true;
                tertiaryLabel.Text = StringTable.GetString410();
                tertiaryLabel.TextColor = Color.FromHex(StringTable.Text286());
            }
        }

        /// <summary>
        /// Hides the panel that the layout methods show for the current idiom. It leaves the other
        /// controls those methods set, such as labels, sizes and stacks, as they are. Idioms other
        /// than phone, tablet and desktop are unaffected.
        /// </summary>
        private void HideIdiomPanels()
        {
            if (Device.Idiom == TargetIdiom.Phone)
                headerFrame.IsVisible = false;
            else if (Device.Idiom == TargetIdiom.Tablet)
                bodyFrame.IsVisible = false;
            else if (Device.Idiom == TargetIdiom.Desktop)
            {
                // On desktop only actionFrame is hidden, and secondaryLabel gets the GetString411
                // text in place of the GetString408 text that the layout methods give it.
                actionFrame.IsVisible = false;
                secondaryLabel.Text = StringTable.GetString411();
            }
        }

        /// <summary>
        /// Returns true as soon as the lambda is queued. The alert appears later on the main
        /// thread, so the return value does not reflect which button the user pressed.
        /// </summary>
        private bool ShowLoadErrorAlert()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // DisplayAlert completes with true when the accept button (GetString578) is
                // pressed and false for the cancel button (GetString579). The title is
                // GetString576 and the message is GetString686.
                bool accepted = await DisplayAlert(StringTable.GetString576(), StringTable.GetString686(), StringTable.GetString578(), StringTable.GetString579());
                        if (accepted)
            {
                // On accept, the app is ended through ClassProfile.TerminaApp and no navigation
                // follows.
                ClassProfile.TerminaApp();
            }
            else if(!accepted)
            {
                // On cancel, the global Disconnessione flag is set first, then credentials are
                // fetched, so both are done before any navigation starts.
                ClassGlobal.Default.Disconnessione = true;
                ClassProfile.GetCredentials();
                // The stack is popped to its root before VerifyPage is pushed, so the new page
                // sits directly above the root page rather than above the page that showed the
                // alert.
                await Navigation.PopToRootAsync();
                // MethodReload runs after the pop completes and before VerifyPage is created.
                ClassGlobal.Default.MethodReload();
                await Navigation.PushAsync(new VerifyPage());
            }
            });

            return true;
        }
    }
}
