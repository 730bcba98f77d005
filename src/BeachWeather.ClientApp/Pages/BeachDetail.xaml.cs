/*
 * A page opened with an ID in its query string. On each navigation to it, a new service client
 * requests that beach's forecast. The completion handler then either reports an unreachable server
 * or makes the returned beach the page's DataContext, which fills its bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace BeachWeather.ClientApp.Pages
{
    public partial class BeachDetail : PhoneApplicationPage
    {
        public BeachDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opened from a pinned tile: fetches the beach of the tile's ID and shows it through the
        /// page's bindings.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            BeachWeatherServices.WeatherDataServicesClient _client = new BeachWeatherServices.WeatherDataServicesClient();
            _client.GetBeachByIDCompleted += new EventHandler<BeachWeatherServices.GetBeachByIDCompletedEventArgs>(_client_GetBeachByIDCompleted);
            // A missing ID key or a value that is not a whole number throws here, before any
            // request is sent.
            _client.GetBeachByIDAsync(int.Parse(this.NavigationContext.QueryString["ID"]));
        }

        void _client_GetBeachByIDCompleted(object sender, BeachWeatherServices.GetBeachByIDCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("The server could not be reached. Try again later.");
                return;
            }
            this.DataContext = e.Result;
        }
    }
}
