using System.Windows;
using System.ComponentModel;
using WPUtils;

namespace BeachWeather.ClientApp.DataManager
{
    public class DataManager : INotifyPropertyChanged
    {

        #region public members

        public Settings Settings { get; set; }
        public DataManager()
        {
            Settings = new Settings();
        }

        public bool IsDataLoaded { get; private set; }

        public void LoadData()
        {
            // Returns null when nothing has been saved yet, in which case the defaults from the
            // constructor stay in place.
            object newSettings = StorageFiles.Read<Settings>("settings");
            if (newSettings != null)
            {
                // Writes through the shared App instance rather than this one, so the loaded
                // settings land on App.DataManager whichever instance calls this.
                App.DataManager.Settings = (Settings)newSettings;
            }

            // Set even when no file was found, because defaults count as loaded data.
            IsDataLoaded = true;
        }



        public void SaveData()
        {
            // Always saves the shared instance's settings under the same "settings" key that
            // LoadData reads.
            StorageFiles.Write<Settings>("settings", App.DataManager.Settings);
        }



        #endregion

        #region Event Handling
        
        /// <summary>
        /// Raised when a property value is changing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies listeners bindings that a property value has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
