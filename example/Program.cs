// The start: does the phone's part and no more. It creates the app and hands it to the phone stand-in's
// emulator at the start page; the emulator's console loop takes the user's actions from standard input.
using Microsoft.Phone.Emulation;

new Emulator(() => new BeachWeather.ClientApp.App(), "/MainPage.xaml").Run(System.Console.In, System.Console.Out);
