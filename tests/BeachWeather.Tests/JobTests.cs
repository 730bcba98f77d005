/*
 * End-to-end tests drive the beach weather app in an emulator with text commands through phone.Do,
 * and check the screen text each command returns. A class fixture starts the web service
 * in-process once for the test class, and one test stops it and starts it again. Storage, pinned
 * tiles and App.DataManager.Settings are static and outlive a test, so the constructor resets all
 * three before each test. Parallel runs are turned off because every test shares that state and
 * the one service address.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using BeachWeather.ClientApp;
using Microsoft.Phone.Emulation;
using Microsoft.Phone.Shell;
using WPUtils;
using Xunit;
using Settings = BeachWeather.ClientApp.DataManager.Settings;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BeachWeather.Tests
{
    /// <summary>The service stand-in, started in-process at the address of ServiceReferences.ClientConfig.</summary>
    public sealed class ServiceFixture : IDisposable
    {
        /// <summary>
        /// Start reassigns this field, so a Start after Dispose builds a new application rather
        /// than reusing the stopped one.
        /// </summary>
        private Microsoft.AspNetCore.Builder.WebApplication service;

        public ServiceFixture() { Start(); }

        public void Start()
        {
            // Empty arguments mean no command-line overrides. Wait blocks because the constructor
            // cannot await.
            service = Services.Service.Build(new string[0]);
            service.StartAsync().Wait();
        }

        /// <summary>
        /// Stopping leaves the fixture usable, since a later Start builds a fresh service.
        /// </summary>
        public void Dispose() => service.StopAsync().Wait();
    }

    /// <summary>Each job as a user does it in the emulator, through App and its pages.</summary>
    public class JobTests : IClassFixture<ServiceFixture>
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own emulator
        /// that starts at MainPage.
        /// </summary>
        private readonly Emulator phone = new Emulator(() => new App(), "/MainPage.xaml");
        private readonly ServiceFixture service;

        public JobTests(ServiceFixture service)
        {
            this.service = service;
            // A clean phone: nothing stored, nothing pinned, and no settings left in memory by another test.
            IsolatedStorageFile.GetUserStoreForApplication().Remove();
            // Removing tiles from earlier tests lets Assert.Single and Assert.Empty count only the
            // tiles this test pins.
            foreach (var tile in ShellTile.ActiveTiles) tile.Delete();
            App.DataManager.Settings = new Settings();
        }

        /// <summary>
        /// Reads the same "settings" key that the seeding step writes, so assertions see what was
        /// persisted rather than what is in memory.
        /// </summary>
        private static Settings Stored() => (Settings)StorageFiles.Read<Settings>("settings");

        private void SearchAndPick(string name, string place)
        {
            phone.Do("start");
            phone.Do("type txtName " + name);
            phone.Do("tap btSearch");
            // A pin item without "(disabled)" shows that picking a place enables pinning.
            Assert.Contains("[pin]", phone.Do("pick Locals " + place));
        }

        [Fact]
        public void StartLoadsSavedSettingsAndOpensMainPageWithSearchAndPinDisabled()
        {
            // Settings are seeded before start so the test can show they are loaded at launch.
            StorageFiles.Write<Settings>("settings", new Settings { StringTemperature = "ºF" });

            var screen = phone.Do("start");

            Assert.Equal("ºF", App.DataManager.Settings.StringTemperature);
            Assert.Contains("--- MainPage ---", screen);
            Assert.Contains("button btSearch (disabled)", screen);
            Assert.Contains("[pin (disabled)]", screen);
        }

        [Fact]
        public void SearchNeedsThreeLettersAndListsMatchingPlacesOrSaysNotFound()
        {
            phone.Do("start");
            // Two letters keep search disabled and a third enables it. "PRA" also matches "Praia"
            // places, which shows case does not matter.
            Assert.Contains("button btSearch (disabled)", phone.Do("type txtName pr"));
            Assert.Contains("button btSearch:", phone.Do("type txtName PRA"));

            var screen = phone.Do("tap btSearch");
            Assert.Contains("- Praia da Rocha", screen);
            Assert.Contains("- Praia do Guincho", screen);
            Assert.DoesNotContain("Playa de la Concha", screen);
            Assert.DoesNotContain("No beach was found", screen);

            phone.Do("type txtName zzz");
            Assert.Contains("No beach was found", phone.Do("tap btSearch"));
        }

        [Fact]
        public void PinSavesTileImageAndPinsOneTilePerBeachAndNothingWithoutAPick()
        {
            SearchAndPick("guincho", "Praia do Guincho");
            // The second tap on pin must not add another tile for the same beach, which
            // Assert.Single checks.
            phone.Do("tap pin");
            Assert.Contains("* Praia do Guincho", phone.Do("tap pin"));

            var tile = Assert.Single(ShellTile.ActiveTiles);
            Assert.Equal("/Pages/BeachDetail.xaml?ID=102", tile.NavigationUri.OriginalString);
            using (var image = IsolatedStorageFile.GetUserStoreForApplication().OpenFile("/Shared/ShellContent/tile102.jpg", FileMode.Open))
                Assert.Equal(new[] { 0xFF, 0xD8 }, new[] { image.ReadByte(), image.ReadByte() });

            tile.Delete();
            // Searching again clears the pick, so the pin tap that follows has nothing to pin.
            phone.Do("tap btSearch");
            phone.Do("tap pin");
            Assert.Empty(ShellTile.ActiveTiles);
        }

        [Fact]
        public void OpeningAPinnedTileShowsThatBeachsForecast()
        {
            SearchAndPick("naz", "Nazaré");
            phone.Do("tap pin");
            phone.Do("quit");

            // "open 1" launches the app through the first active tile, that is, the tile pinned
            // above.
            var screen = phone.Do("open 1");

            Assert.Contains("--- BeachDetail ---", screen);
            Assert.Contains("Nazaré", screen);
            Assert.Contains("6.5", screen);
        }

        [Fact]
        public void FailedServiceCallsShowAMessageAndKeepTheAppRunning()
        {
            SearchAndPick("naz", "Nazaré");
            phone.Do("tap pin");
            // The finally block restarts the service so that later tests sharing the fixture can
            // still reach it.
            service.Dispose();
            try
            {
                var screen = phone.Do("tap pin");
                Assert.Contains("message: The server could not be reached", screen);
                // The picked beach stays selected after the failed call.
                Assert.Contains("* Nazaré", screen);
                Assert.Contains("message: The server could not be reached", phone.Do("tap btSearch"));
                phone.Do("quit");
                // A pinned tile still opens the detail page while the server is unreachable.
                Assert.Contains("--- BeachDetail ---", phone.Do("open 1"));
            }
            finally { service.Start(); }
        }

        [Fact]
        public void SettingsSaveStoresUnitsLoadedAtLaunchAndActivationAndCancelStoresNothing()
        {
            phone.Do("start");
            phone.Do("tap settings");
            phone.Do("pick txtTemperature ºF");
            Assert.Contains("--- MainPage ---", phone.Do("tap save"));
            Assert.Equal("ºF", Stored().StringTemperature);

            // Memory is cleared so the check after restart proves the value came from storage.
            App.DataManager.Settings = new Settings();
            phone.Do("quit");
            phone.Do("start");
            Assert.Equal("ºF", App.DataManager.Settings.StringTemperature);

            phone.Do("tap info");
            phone.Do("tap btOpenHome");
            // The reset happens while the browser is shown, so returning with back must reload the
            // settings on activation.
            App.DataManager.Settings = new Settings();
            phone.Do("back");
            Assert.Equal("ºF", App.DataManager.Settings.StringTemperature);

            phone.Do("back");
            phone.Do("tap settings");
            phone.Do("pick txtWindSpeed Km/h");
            Assert.Contains("--- MainPage ---", phone.Do("tap cancel"));
            // Knots is the default, so neither memory nor storage took the cancelled choice.
            Assert.Equal("Knots", App.DataManager.Settings.StringWindSpeed);
            Assert.Equal("Knots", Stored().StringWindSpeed);
        }

        [Fact]
        public void HelpOpensFromTheAppBarAndBackReturns()
        {
            phone.Do("start");
            var screen = phone.Do("tap help");
            Assert.Contains("--- Help ---", screen);
            Assert.Contains("three letters", screen);
            Assert.Contains("--- MainPage ---", phone.Do("tap back"));
        }

        [Fact]
        public void InfoAddressOpensInTheBrowserAndBackReturns()
        {
            phone.Do("start");
            Assert.Contains("--- Info ---", phone.Do("tap info"));
            Assert.Contains("browser: http://www.weatherapp.example", phone.Do("tap btOpenHome"));
            Assert.Contains("--- Info ---", phone.Do("back"));
            Assert.Contains("--- MainPage ---", phone.Do("tap back"));
        }
    }
}
