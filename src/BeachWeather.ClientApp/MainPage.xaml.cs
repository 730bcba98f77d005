/*
 * Lets the user search beaches by name and pin a chosen one to the start screen as a tile. A
 * search sends the typed name to the service client and hides the result list behind a progress
 * bar; the completion handler binds the returned places to Locals. Selecting a place enables the
 * first app bar button, whose click requests the beach by the place's IDGuru; that completion
 * handler renders a tile image, saves it to isolated storage and recreates the tile. Other app bar
 * entries navigate to the settings, help and info pages.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;

namespace BeachWeather.ClientApp
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Shared by both requests: shown as indeterminate while a call runs and collapsed again by
        /// each completion handler.
        /// </summary>
        ProgressBar progressBar;
        public MainPage()
        {
            InitializeComponent();
            (this.ApplicationBar.Buttons[0] as Microsoft.Phone.Shell.ApplicationBarIconButton).IsEnabled = false;
            // Built in code and placed into ProgressContent, starting hidden and idle.
            progressBar = new ProgressBar();
            progressBar.IsIndeterminate = false;
            progressBar.Visibility = System.Windows.Visibility.Collapsed;
            this.ProgressContent.Children.Add(progressBar);
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            // Without a network no client is created and only a message is shown, so the list
            // stays visible.
            if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                progressBar.IsIndeterminate = true;
                progressBar.Visibility = System.Windows.Visibility.Visible;
                this.Locals.Visibility = System.Windows.Visibility.Collapsed;
                // A new client per search means the handler is attached once to that client rather
                // than stacked on a shared one.
                BeachWeatherServices.WeatherDataServicesClient _client = new BeachWeatherServices.WeatherDataServicesClient();
                _client.GetBeachesByNameCompleted += new EventHandler<BeachWeatherServices.GetBeachesByNameCompletedEventArgs>(_client_GetBeachesByNameCompleted);
                _client.GetBeachesByNameAsync(this.txtName.Text);
            }
            else
            {
                MessageBox.Show("You need internet to contact the server. Connect your mobile to the internet first.");
            }
        }

        /// <summary>
        /// A failed request shows a message rather than txtNotFound; reading e.Result would rethrow
        /// its error.
        /// </summary>
        void _client_GetBeachesByNameCompleted(object sender, BeachWeatherServices.GetBeachesByNameCompletedEventArgs e)
        {
            // Cleared first so an old list is not shown beside an error; this also drops the
            // current selection.
            this.Locals.ItemsSource = null;
            progressBar.IsIndeterminate = false;
            progressBar.Visibility = System.Windows.Visibility.Collapsed;
            this.Locals.Visibility = System.Windows.Visibility.Visible;
            if (e.Error != null)
            {
                MessageBox.Show("The server could not be reached. Try again later.");
                return;
            }
            // Read only after the Error check, because Result rethrows the failure.
            var results = e.Result;
            // A null or empty list shows txtNotFound; both cases still bind below, leaving Locals
            // empty.
            if (results == null || results.Count == 0)
            {
                this.txtNotFound.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.txtNotFound.Visibility = System.Windows.Visibility.Collapsed;
            }
            this.Locals.ItemsSource = e.Result;
        }

        void _client_GetBeachByIDCompleted(object sender, BeachWeatherServices.GetBeachByIDCompletedEventArgs e)
        {
            progressBar.IsIndeterminate = false;
            progressBar.Visibility = System.Windows.Visibility.Collapsed;
            this.Locals.Visibility = System.Windows.Visibility.Visible;
            if (e.Error != null)
            {
                MessageBox.Show("The server could not be reached. Try again later.");
                return;
            }
            var result = e.Result;

            // The tile control is never in the visual tree, so Measure and Arrange at 173 by 173
            // give it a layout before it is drawn, and Invalidate makes the rendered pixels
            // available to SaveJpeg.
            Tiles.BeachSimple btTemplate = new Tiles.BeachSimple(result);
            btTemplate.Measure(new Size(173, 173));
            btTemplate.Arrange(new Rect(0, 0, 173, 173));

            WriteableBitmap largeTileBmp = new WriteableBitmap(173, 173);
            largeTileBmp.Render(btTemplate, null);
            largeTileBmp.Invalidate();

            System.IO.IsolatedStorage.IsolatedStorageFile myStore =
            System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForApplication();

            // create a directory for the tile image locally
            string isoTilePath = "/Shared/ShellContent/tile" + result.ID + ".jpg";
            // Shell tiles load isostore: images from /Shared/ShellContent, so the folder is
            // created if it is missing.
            if (!myStore.DirectoryExists("/Shared/ShellContent"))
            {
                myStore.CreateDirectory("/Shared/ShellContent");
            }

            // write to local storage
            using (System.IO.IsolatedStorage.IsolatedStorageFileStream fileStream = myStore.OpenFile(isoTilePath, System.IO.FileMode.Create))
            {
                // Orientation 0, quality 100 of 0–100; FileMode.Create replaces any earlier
                // image of this beach.
                largeTileBmp.SaveJpeg(fileStream, 173, 173, 0, 100);
            }


            // The isostore: URI points the tile at the JPEG just written; for example, beach ID 42
            // gives isostore:/Shared/ShellContent/tile42.jpg.
            var tileData = new Microsoft.Phone.Shell.StandardTileData()
            {
                BackgroundImage = new Uri("isostore:" + isoTilePath, UriKind.Absolute)
            };

            // Built from the Beach ID in the response, not the IDGuru that was sent, so the tile
            // file and the detail link use the same number.
            var _navURL = new Uri("/Pages/BeachDetail.xaml?ID=" + result.ID, UriKind.Relative);

            // An existing tile for this beach is found by its navigation URI and deleted, because
            // ShellTile.Create does not accept a second tile with the same URI; this swaps in the
            // fresh image.
            var activeTile = Microsoft.Phone.Shell.ShellTile.ActiveTiles.FirstOrDefault(tile => tile.NavigationUri == _navURL);
            if (activeTile != null)
            {
                activeTile.Delete();
            }
            Microsoft.Phone.Shell.ShellTile.Create(_navURL, tileData);
        }

        /// <summary>
        /// Search is enabled only at three or more characters: "Ri" keeps btSearch off and "Rio"
        /// turns it on.
        /// </summary>
        private void Name_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.txtName.Text.Length >= 3)
            {
                btSearch.IsEnabled = true;
            }
            else
            {
                btSearch.IsEnabled = false;
            }
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            if(System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                // The selection can be empty while the button is enabled, since a search clears
                // ItemsSource, so nothing is requested then.
                if (this.Locals.SelectedItem == null)
                {
                    return;
                }
            
                progressBar.IsIndeterminate = true;
                progressBar.Visibility = System.Windows.Visibility.Visible;
                this.Locals.Visibility = System.Windows.Visibility.Collapsed;

                // Items come from the List<Place> bound in the search handler, so the cast holds;
                // IDGuru, not ID, is passed to the service.
                var sItem = (BeachWeatherServices.Place)this.Locals.SelectedItem;
                BeachWeatherServices.WeatherDataServicesClient _client = new BeachWeatherServices.WeatherDataServicesClient();
                _client.GetBeachByIDCompleted += new EventHandler<BeachWeatherServices.GetBeachByIDCompletedEventArgs>(_client_GetBeachByIDCompleted);
                _client.GetBeachByIDAsync(sItem.IDGuru);
            }
            else
            {
                MessageBox.Show("You need internet to contact the server. Connect your mobile to the internet first.");
            }
        }

        /// <summary>
        /// Enables the first app bar button on any change, including a change to no selection; the
        /// click handler guards that case.
        /// </summary>
        private void Locals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (this.ApplicationBar.Buttons[0] as Microsoft.Phone.Shell.ApplicationBarIconButton).IsEnabled = true;
        }

        /// <summary>
        /// Settings, help and info are reached by forward navigation, so Back returns to this page.
        /// </summary>
        private void ApplicationBarIconButton_Click_Settings(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Pages/Settings.xaml", UriKind.Relative));
        }

        private void ApplicationBarIconButton_Click_Help(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Pages/Help.xaml", UriKind.Relative));
        }

        private void ApplicationBarMenuItem_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Pages/Info.xaml", UriKind.Relative));
        }
    }
}
