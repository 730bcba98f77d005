using System.Windows.Controls;

namespace BeachWeather.ClientApp.Tiles
{
    /// <summary>
    /// The face of a beach's tile: its name, and a short forecast line of temperatures and wind.
    /// </summary>
    public partial class BeachSimple : UserControl
    {
        public BeachSimple(BeachWeatherServices.Beach beach)
        {
            InitializeComponent();
            this.DataContext = new TileData()
            {
                Text1 = beach.Name,
                Text2 = string.Format("{0}º/{1}º wind {2}", beach.TemperaturaMin, beach.TemperaturaMax, beach.Vento)
            };
        }
    }
}
