/*
 * Edits the shared application settings held by App.DataManager, using that object as the page's
 * binding source.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace BeachWeather.ClientApp.Pages
{
    public partial class Settings : PhoneApplicationPage
    {
        public Settings()
        {
            InitializeComponent();
            try
            {
                // If reading the settings throws, a new default Settings object replaces them, so
                // the page still has something to bind.
                this.DataContext = App.DataManager.Settings;
            }
            catch (Exception)
            {
                App.DataManager.Settings = new DataManager.Settings();
                this.DataContext = App.DataManager.Settings;
            }
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Each ListPicker selection is pushed into the settings object by hand before SaveData
            // persists it; Save then navigates forward to MainPage, while Cancel goes back without
            // saving.
            this.txtTemperature.GetBindingExpression(Microsoft.Phone.Controls.ListPicker.SelectedItemProperty).UpdateSource();
            this.txtWaveHeight.GetBindingExpression(Microsoft.Phone.Controls.ListPicker.SelectedItemProperty).UpdateSource();
            this.txtWindSpeed.GetBindingExpression(Microsoft.Phone.Controls.ListPicker.SelectedItemProperty).UpdateSource();
            App.DataManager.SaveData();
            this.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.NavigationService.GoBack();
        }
    }
}
