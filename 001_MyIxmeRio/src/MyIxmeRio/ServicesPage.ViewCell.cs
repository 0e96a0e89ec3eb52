/*
 * Builds, in code, the cell view for one list row and looks up the value converter it needs by
 * resource key. BuildViewCell stacks three rows in a padded white StackLayout: a two-column grid
 * holding a bound label and a bound image, then a bound description label, then a thin divider.
 * The image binding takes its converter from FindResource. FindResource searches Ancestors first,
 * then the application resources. A separate string extension tests whether one string contains
 * another under a given comparison.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.SecureStorage;
using Newtonsoft.Json;
using Plugin.Fingerprint;

using Xamarin.Essentials;
using App.Text;

namespace MyIxmeRio
{
    public partial class ServicesPage : ContentPage
    {
        private sealed partial class ClosureState
        {
            /// <summary>
            /// Searched in array order, and the first match wins; if this is null, only application
            /// resources are searched.
            /// </summary>
            internal object[] Ancestors;

            /// <summary>
            /// Each call returns a new, unshared view tree whose bindings resolve against the
            /// cell's BindingContext.
            /// </summary>
            internal object BuildViewCell()
            {
                var gridLengthConverter = new GridLengthTypeConverter();
                var fontSizeConverter = new FontSizeConverter();
                var textColor = Color.FromHex("#032D72");

                var grid = new Grid();
                // The grid sizes are parsed from strings at runtime, so a malformed value throws
                // here during the build.
                grid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)gridLengthConverter.ConvertFromInvariantString(StringTable.GetString694()) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)gridLengthConverter.ConvertFromInvariantString(StringTable.Text256()) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)gridLengthConverter.ConvertFromInvariantString(StringTable.Text61()) });

                var nameLabel = new Label
                {
                    TextColor = textColor,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = (double)fontSizeConverter.ConvertFromInvariantString(StringTable.Text55()),
                    FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString(StringTable.Text47()),
                    FontFamily = new OnPlatform<string> { iOS = StringTable.Text51(), Android = StringTable.Text52(), WinPhone = StringTable.Text52() }
                };
                nameLabel.SetBinding(Label.TextProperty, StringTable.GetString695());
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 0);
                grid.Children.Add(nameLabel);

                var logoImage = new Image
                {
                    HeightRequest = 55d,
                    WidthRequest = 55d,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                // The converter is resolved now, not at binding time, so a missing key makes
                // BuildViewCell throw KeyNotFoundException, and a resource of another type fails
                // the IValueConverter cast.
                logoImage.SetBinding(Image.SourceProperty, new Binding(StringTable.GetString697())
                {
                    Converter = (IValueConverter)FindResource(StringTable.Text121())
                });
                Grid.SetRow(logoImage, 0);
                Grid.SetColumn(logoImage, 1);
                grid.Children.Add(logoImage);

                var descriptionLabel = new Label
                {
                    TextColor = textColor,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    FontSize = (double)fontSizeConverter.ConvertFromInvariantString(StringTable.Text69()),
                    FontFamily = new OnPlatform<string> { iOS = StringTable.Text51(), Android = StringTable.Text52(), WinPhone = StringTable.Text52() }
                };
                // This label is never placed in the grid; it becomes the second stack row, below
                // the name and logo.
                descriptionLabel.SetBinding(Label.TextProperty, StringTable.GetString698());

                var divider = new BoxView
                {
                    Color = Color.FromHex("#1572BE"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 3d
                };

                var stack = new StackLayout
                {
                    Padding = new Thickness(10d),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Color.White
                };
                // The order of adding sets the vertical order: grid, then description, then
                // divider.
                stack.Children.Add(grid);
                stack.Children.Add(descriptionLabel);
                stack.Children.Add(divider);

                var cell = new ViewCell();
                cell.View = stack;
                return cell;
            }

            private object FindResource(string key)
            {
                object value;
                if (Ancestors != null)
                {
                    foreach (var ancestor in Ancestors)
                    {
                        // Elements whose Resources is null are skipped rather than throwing, and
                        // the search goes on to the next ancestor.
                        if (ancestor is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out value))
                            return value;
                        if (ancestor is ResourceDictionary dictionary && dictionary.TryGetValue(key, out value))
                            return value;
                    }
                }

                // Application resources are consulted only after every ancestor misses.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value;

                // The missing key becomes the exception message.
                throw new KeyNotFoundException(key);
            }
        }
    }
}

namespace App.Messages
{
    public static class StringExtensions
    {
        public static bool ContainsText(this string source, string toCheck, StringComparison comp)
        {
            // IndexOf returns -1 when there is no match, so for example
            // "Hello".ContainsText("hell", StringComparison.OrdinalIgnoreCase) gives 0 and true.
            // An empty toCheck also gives 0, so it is true. A null source throws
            // NullReferenceException.
            return source.IndexOf(toCheck, comp) >= 0;
        }
    }
}
