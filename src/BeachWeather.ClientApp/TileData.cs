/*
 * A plain holder for two text lines and an image source string.
 */
namespace BeachWeather.ClientApp
{
    public class TileData
    {
        public string Text1 { get; set; }
        public string Text2 { get; set; }
        public string ImageSource { get; set; }

        public TileData()
        {
        }
    }
}
