/*
 * Shows help content; its cancel action only steps back in the navigation history to the page that
 * opened it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace BeachWeather.ClientApp.Pages
{
    public partial class Help : PhoneApplicationPage
    {
        public Help()
        {
            InitializeComponent();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.NavigationService.GoBack();
        }
    }
}
