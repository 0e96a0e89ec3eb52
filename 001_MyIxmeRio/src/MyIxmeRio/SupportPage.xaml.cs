/*
 * Shows a collapsible FAQ list. allGroupsList keeps every group with its answers and expanded
 * flag, and UpdateListContent rebuilds currentGroupsList from it as copies that carry answers only
 * for expanded groups, then binds and sizes the list view. Tapping a header flips one group's flag
 * and rebuilds. If the constructor or the support tap throws, an alert is shown, and declining it
 * calls ClassProfile.TerminaApp.
 */
using MyIxmeRio.Utils;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MyIxmeRio
{
    public partial class SupportPage : ContentPage
    {
        /// <summary>
        /// Source of truth for the FAQ content and each group's expanded state; it is never shown
        /// directly.
        /// </summary>
        private ObservableCollection<FAQGroup> allGroupsList;
        /// <summary>
        /// Display copy rebuilt on every update, in the same order as allGroupsList.
        /// </summary>
        private ObservableCollection<FAQGroup> currentGroupsList;

        public SupportPage()
        {
            try
            {
                InitializeComponent();
                allGroupsList = FAQGroup.All;
                UpdateListContent();
                if (Device.RuntimePlatform == Titoli.iOS)
                {
                    NavigationPage.SetTitleIcon(this, Titoli.LogoTitleImage());
                    var item = new ToolbarItem();
                    item.Icon = Titoli.LogoIndietroImage();
                    ToolbarItems.Add(item);
                }
            }
            catch (Exception)
            {

                // The constructor cannot await, so the alert is posted to the main thread from a
                // background task.
                var t = System.Threading.Tasks.Task.Run(() =>
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        bool esito = await DisplayAlert(Titoli.msgAttenzione, Titoli.SessioneScaduta, Titoli.AccediButton, Titoli.cancel);
                        if (esito == false)
                        {
                            ClassProfile.TerminaApp();
                        }
                    });
                    return true;
                });

            }
        }

        void TapGestureRecognizer_Tapped_Support(object sender, System.EventArgs e)
        {
            try
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(() => Device.OpenUri(new Uri(Titoli.UriSupport)));
                });
            }
            catch (Exception)
            {

                var t = Task.Run(() =>
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        bool esito = await DisplayAlert(Titoli.msgAttenzione, Titoli.SessioneScaduta, Titoli.AccediButton, Titoli.cancel);
                        if (esito == false)
                        {
                            ClassProfile.TerminaApp();
                        }
                    });
                    return true;
                });

            }


        }
        void HeaderTapped(object sender, EventArgs args)
        {
            // The index found in the display list is used on allGroupsList, which holds because
            // UpdateListContent adds exactly one copy per group in the same order.
            int index = currentGroupsList.IndexOf((FAQGroup)((Button)sender).CommandParameter);
            allGroupsList[index].Expanded = !allGroupsList[index].Expanded;
            UpdateListContent();
        }

        void UpdateListContent()
        {
            currentGroupsList = new ObservableCollection<FAQGroup>();
            foreach (FAQGroup group in allGroupsList)
            {
                // The copy keeps the question and the flag, and gets answers below only when
                // expanded.
                FAQGroup g = new FAQGroup(group.FAQ, group.Expanded);
                if (group.Expanded)
                {
                    foreach (string answer in group)
                        g.Add(answer);
                }

                currentGroupsList.Add(g);
            }

            // For example, two groups where one is expanded with three answers give (3+1)+(0+1)=5
            // rows, so a height of 200.
            faqListView.ItemsSource = currentGroupsList;
            // The height is 40 per row: each group header plus the item rows of expanded groups.
            faqListView.HeightRequest = 40 * currentGroupsList.Sum(g => g.Count + 1);
        }
    }
}
