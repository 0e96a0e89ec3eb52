/*
 * Builds the row cell for the services page, with a bold name label and a 55×55 icon side by side
 * in a fixed grid, a centered status label below, and a 3-unit blue divider. Each control binds to
 * the cell's binding context through paths read from StringTable. The icon's source binding passes
 * through a converter looked up by key, first in the page's resources and then in the
 * application's.
 */
using App.Text;

using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class ServicesPage : ContentPage
    {
        /// <summary>
        /// Each call creates new control instances, so no view is shared between the cells it
        /// returns.
        /// </summary>
        private ViewCell cell()
        {
            var nameLabel = new Label() // in the first block grid
            {
                TextColor = Color.FromRgba(3, 45, 114, 255),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof ( Label ) ),
                FontAttributes =  FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontFamily = new OnPlatform<string>
                {
                iOS = StringTable.Text51(),
                Android = StringTable.Text52(),
                WinPhone = StringTable.Text52()
                }
            };
            nameLabel.SetBinding(Label.TextProperty, StringTable.GetString695());
            // Row and column are attached properties, which the grid built at the end reads once
            // nameLabel is added to it.
            Grid.SetRow(nameLabel, 0);
            Grid.SetColumn(nameLabel, 0);

            object iconConverter;
            // The page's own resources are checked first, so a page-level converter under the same
            // key overrides the application-wide one. If neither has it, iconConverter stays null
            // and the cast below yields a null converter, so the raw bound value is used as the
            // source.
            if (!Resources.TryGetValue(StringTable.Text121(), out iconConverter))
                Application.Current.Resources.TryGetValue(StringTable.Text121(), out iconConverter);

            var icon = new Image()
            {
                HeightRequest = 55,
                WidthRequest = 55,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            // A resource found under the key that is not an IValueConverter makes this cast throw
            // InvalidCastException.
            icon.SetBinding(Image.SourceProperty, new Binding(StringTable.GetString697(), converter: (IValueConverter)iconConverter));
            Grid.SetRow(icon, 0);
            Grid.SetColumn(icon, 1);

            var statusLabel = new Label()
            {
                TextColor = Color.FromRgba(3, 45, 114, 255),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof ( Label ) ),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                FontFamily = new OnPlatform<string>
                {
                iOS = StringTable.Text51(),
                Android = StringTable.Text52(),
                WinPhone = StringTable.Text52()
                }
            };
            // statusLabel gets no grid row or column because it sits directly in the StackLayout,
            // below the grid.
            statusLabel.SetBinding(Label.TextProperty, StringTable.GetString698());

            return new ViewCell
            {
                View = new StackLayout
                {
                    Padding = new Thickness(10),
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                            {
                                new Grid
                                {
                                    // The grid is fixed at 200 high and 400 wide (300 + 100). The
                                    // 55-wide icon with EndAndExpand sits at the right edge of its
                                    // 100-wide column.
                                    RowDefinitions = { new RowDefinition { Height = 200 } },
                                    ColumnDefinitions =
                                    {
                                        new ColumnDefinition {Width = 300},
                                        new ColumnDefinition{Width = 100}
                                    },
                                    Children =
                                    {
                                        nameLabel,
                                        icon
                                    }
                                },
                                statusLabel,

                                new BoxView()
                                {
                                    Color = Color.FromRgba(21, 114, 190, 255),
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    HeightRequest = 3
                                }
                                }
                    }

                };
        }

        }
    }
