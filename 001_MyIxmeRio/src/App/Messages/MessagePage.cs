/*
 * Builds a fixed message screen: a colored title frame stacked above a white card holding a
 * message picked by the messageType argument, a thin separator line and a continue button. Fonts,
 * sizes and navigation bar settings change per platform by comparing Device.RuntimePlatform with
 * strings from App.Text.StringTable. Tapping the button recolors it, then starts a background task
 * that hands a push of MyIxmeRio.ProfilePage back to the main thread.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App.Messages
{
    public class MessagePage : ContentPage
    {
        /// <summary>
        /// Kept as a field, unlike the other views, because OnContinueClicked recolors it after
        /// construction.
        /// </summary>
        Button continueButton;
        public MessagePage(string messageType)
        {
            Grid hiddenGrid;
            StackLayout topLayout;
            Label titleLabel;
            Frame titleFrame;
            Label messageLabel;
            BoxView separator;
            StackLayout messageLayout;
            Frame messageFrame;
            StackLayout titleContainer, messageContainer;
            ((hiddenGrid = new Grid()).IsVisible, hiddenGrid.Padding) = (false, new Thickness(0));
            (topLayout = new StackLayout()).HorizontalOptions = LayoutOptions.FillAndExpand;
            topLayout.Children.Add(hiddenGrid);
            titleLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = App.Text.StringTable.GetString428(),
                TextColor = Color.White,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontFamily = Device.OnPlatform(App.Text.StringTable.Text51(), App.Text.StringTable.Text52(), App.Text.StringTable.Text317())
            };
            // On the platform matched by Text74 the title loses bold and shrinks from Large to
            // Medium.
            if (Device.RuntimePlatform == App.Text.StringTable.Text74())
            {
                (titleLabel.FontAttributes, titleLabel.FontSize) = (FontAttributes.None, Device.GetNamedSize(NamedSize.Medium, typeof(Label)));
            }
            titleFrame = new Frame()
            {
                BackgroundColor = Color.FromHex(App.Text.StringTable.GetString429()),
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = titleLabel,
                WidthRequest = 500,
            };
            messageLabel = new Label
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex(App.Text.StringTable.Text320()),
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontFamily = Device.OnPlatform(App.Text.StringTable.Text51(), App.Text.StringTable.Text52(), App.Text.StringTable.Text317())
            };
            // The same platform rule applies to the message text: bold is removed and the size
            // drops from Medium to Small.
            if (Device.RuntimePlatform == App.Text.StringTable.Text74())
            {
                (messageLabel.FontAttributes, messageLabel.FontSize) = (FontAttributes.None, Device.GetNamedSize(NamedSize.Small, typeof(Label)));
            }
            separator = new BoxView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 1000,
                Color = Color.FromHex(App.Text.StringTable.Text323()),
                HeightRequest = 1,
                Margin = new Thickness(0, 10, 0, 0),
            };
            if (Device.RuntimePlatform == App.Text.StringTable.Text74() && Device.Idiom == TargetIdiom.Phone)
            {
                messageLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            }
            continueButton = new Button
            {
                Margin = new Thickness(0, 20, 0, 0),
                Text = App.Text.StringTable.Text325(),
                CornerRadius = 4,
                BackgroundColor = Color.FromHex(App.Text.StringTable.Text281()),
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 100,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                FontFamily = Device.OnPlatform(App.Text.StringTable.Text51(), App.Text.StringTable.Text52(), App.Text.StringTable.Text317())
            };
            // The button font becomes Small on either platform named by Text74 or Text0, and stays
            // Medium elsewhere.
            if (Device.RuntimePlatform == App.Text.StringTable.Text74() || Device.RuntimePlatform == App.Text.StringTable.Text0())
            {
                continueButton.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            };
            // Only these four messageType values set a message; any other value, including null,
            // leaves messageLabel with no text while the title and button still show.
            if (messageType == App.Text.StringTable.GetString430())
            {
                messageLabel.Text = App.Text.StringTable.GetString431();
            }
            else if (messageType == App.Text.StringTable.GetString432())
            {
                messageLabel.Text = App.Text.StringTable.GetString433();
            }
            else if (messageType == App.Text.StringTable.GetString434())
            {
                messageLabel.Text = App.Text.StringTable.GetString435();
            }
            else if (messageType == App.Text.StringTable.GetString436())
            {
                messageLabel.Text = App.Text.StringTable.GetString437();
                // Sets bold again for this message type, because the Text74 platform rule above
                // cleared it.
                messageLabel.FontAttributes = FontAttributes.Bold;
            }
            // The handler stays attached after navigation starts, so each tap starts another
            // NavigateToProfile.
            continueButton.Clicked += OnContinueClicked;
            messageLayout = new StackLayout();
            messageLayout.Children.Add(messageLabel);
            messageLayout.Children.Add(separator);
            messageLayout.Children.Add(continueButton);
            messageFrame = new Frame()
            {
                BackgroundColor = Color.White,
                HasShadow = false,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Content = messageLayout,
                WidthRequest = 500
            };
            titleContainer = new StackLayout
            {
                Padding = new Thickness(20, 10, 20, 0),
            };
            titleContainer.Children.Add(titleFrame);
            messageContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(20, 0, 20, 30)
            };
            messageContainer.Children.Add(messageFrame);
            // A Spacing of -10 pulls each child 10 units up into the one above, so the title frame
            // and the message card overlap slightly; the top padding of 15 keeps the stack off the
            // top edge.
            Content = new StackLayout
            {
                Padding = new Thickness(0, 15, 0, 0),
                Spacing = -10,
                Children = {
                    topLayout,titleContainer,messageContainer
                },
                BackgroundColor = Color.FromHex(App.Text.StringTable.Text173())
            };
            // On the Text1 platform the bar shows a title icon and a toolbar item that has an icon
            // but no command; on the Text74 platform the bar is hidden entirely.
            if (Device.RuntimePlatform == App.Text.StringTable.Text1())
            {
                NavigationPage.SetTitleIcon(this, App.Text.StringTable.Text35());
                ToolbarItems.Add(new ToolbarItem { Icon = App.Text.StringTable.Text36() });
            }
            else if (Device.RuntimePlatform == App.Text.StringTable.Text74())
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
            // The back button is removed on every platform, whichever branch above ran.
            NavigationPage.SetHasBackButton(this, false);
        }
        /// <summary>
        /// Gives the button its pressed color, then starts NavigateToProfile on a thread-pool task
        /// that is not awaited, so the handler returns at once.
        /// </summary>
        private void OnContinueClicked(Object sender, EventArgs e)
        {
            continueButton.BackgroundColor = Color.FromHex(App.Text.StringTable.Text280());
            continueButton.TextColor = Color.White;
            var navigationTask = System.Threading.Tasks.Task.Run(NavigateToProfile);
        }
        /// <summary>
        /// Runs off the UI thread, so PushAsync has to be marshalled through
        /// BeginInvokeOnMainThread. The method returns true as soon as the push is queued, before
        /// navigation finishes; the bool return matches the Func&lt;bool&gt; overload of Task.Run.
        /// </summary>
        private bool NavigateToProfile()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Navigation.PushAsync(new MyIxmeRio.ProfilePage());
            });
            return true;
        }
    }
}
