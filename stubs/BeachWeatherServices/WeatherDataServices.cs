// Stand-in of the Beach Weather WCF service, which can't be had: a SOAP endpoint (SoapCore) at the address of
// the app's ServiceReferences.ClientConfig, serving the client's contract from the small data file places.json.
using System.ServiceModel;
using System.Text.Json;
using System.Xml.Linq;
using BeachWeather.ClientApp.BeachWeatherServices;
using SoapCore;

namespace BeachWeather.Services
{
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface IWeatherDataServices
    {
        [OperationContract]
        List<Place> GetBeachesByName(string value);

        [OperationContract]
        Beach GetBeachByID(int value);
    }

    public class WeatherDataServices : IWeatherDataServices
    {
        /// <summary>A place as the search finds it, and the forecast of its beach.</summary>
        public class Entry
        {
            public Place Place { get; set; }

            public Beach Beach { get; set; }
        }

        private static readonly List<Entry> Entries =
            JsonSerializer.Deserialize<List<Entry>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "places.json")),
                new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip });

        public List<Place> GetBeachesByName(string value) =>
            Entries.Where(e => e.Place.Name.Contains(value, StringComparison.OrdinalIgnoreCase)).Select(e => e.Place).ToList();

        public Beach GetBeachByID(int value)
        {
            var entry = Entries.FirstOrDefault(e => e.Place.IDGuru == value);
            if (entry == null) return null;
            entry.Beach.ID = value;
            entry.Beach.Name = entry.Place.Name;
            entry.Beach.Country = entry.Place.Country;
            return entry.Beach;
        }
    }

    public static class Service
    {
        /// <summary>The service at the address of ServiceReferences.ClientConfig, ready to start.</summary>
        public static WebApplication Build(string[] args)
        {
            var config = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "ServiceReferences.ClientConfig"));
            var address = new Uri(config.Descendants("endpoint").First().Attribute("address").Value);
            var builder = WebApplication.CreateBuilder(args);
            builder.WebHost.UseUrls(address.GetLeftPart(UriPartial.Authority));
            builder.Services.AddSoapCore();
            builder.Services.AddSingleton<IWeatherDataServices, WeatherDataServices>();
            var app = builder.Build();
            ((IApplicationBuilder)app).UseSoapEndpoint<IWeatherDataServices>(address.AbsolutePath, new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);
            return app;
        }

        public static void Main(string[] args) => Build(args).Run();
    }
}
