/*
 * Keeps three unit labels, for temperature, wind speed and wave height, and derives a numeric
 * factor from each one. Each label setter stores the value and then raises PropertyChanged with
 * that property's name, so bound views see the change. Each factor getter compares the current
 * label with the constructor's default, and the factor setters throw away the value they are
 * given.
 */
using System.ComponentModel;

namespace BeachWeather.ClientApp.DataManager
{
    public class Settings : INotifyPropertyChanged
    {
        private string _stringTemperature;
        private string _stringWindSpeed;
        private string _stringWaveHeight;

        /// <summary>
        /// Starts with the same labels the factor getters test against, so a new instance reports
        /// 1.0 for all three factors.
        /// </summary>
        public Settings()
        {
            StringTemperature = "ºC";
            StringWindSpeed = "Knots";
            StringWaveHeight = "meters";
        }

        public string StringTemperature
        {
            get
            {
                return _stringTemperature;
            }

            set
            {
                // The field is set before the event fires, so a handler that reads the property
                // gets the new value.
                _stringTemperature = value;
                NotifyPropertyChanged("StringTemperature");
            }
        }

        public string StringWindSpeed
        {
            get
            {
                return _stringWindSpeed;
            }

            set
            {
                _stringWindSpeed = value;
                NotifyPropertyChanged("StringWindSpeed");
            }
        }

        public string StringWaveHeight
        {
            get
            {
                return _stringWaveHeight;
            }

            set
            {
                _stringWaveHeight = value;
                NotifyPropertyChanged("StringWaveHeight");
            }
        }

        public double TemperatureConv
        {
            get
            {
                // The label is compared by exact, case-sensitive string equality, so "ºF" and "ºc"
                // both fall through to 2.0.
                if (StringTemperature == "ºC")
                    return 1.0;
                return 2.0;
            }
            // Any value assigned here is dropped, and no notification is raised.
            set
            { //nothing happens
            }
        }
        public double WindSpeedConv
        {
            get
            {
                if (StringWindSpeed == "Knots")
                    return 1.0;
                return 2.0;
            }
            set
            {  //nothing happens
            }
        }
        public double WaveHeightConv
        {
            get
            {
                if (StringWaveHeight == "meters")
                    return 1.0;
                return 2.0;
            }
            set
            {  //nothing happens
            }
        }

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
            // With no subscribers the event is null, so nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
