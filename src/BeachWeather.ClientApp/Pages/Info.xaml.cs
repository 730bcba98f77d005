/*
 * Handles a page's two buttons: one goes back, and the other opens the browser at the button's own
 * text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace BeachWeather.ClientApp.Pages
{
    public partial class Info : PhoneApplicationPage
    {
        // Constructor
        public Info()
        {
            InitializeComponent();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            NavigationService.GoBack();
        }

        private void btOpenHome_Click(object sender, RoutedEventArgs e)
        {
            WebBrowserTask task = new WebBrowserTask();
            // The clicked button's Content must be a TextBlock, and its text becomes the address.
            task.URL = ((TextBlock)((Button)sender).Content).Text;
            task.Show();
        }


    }
}
