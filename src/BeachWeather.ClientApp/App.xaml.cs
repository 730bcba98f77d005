using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using BeachWeather.ClientApp.DataManager;

namespace BeachWeather.ClientApp
{
    public partial class App : Application
    {
        /// <summary>
        /// Created on first access, so the launching and activated handlers, and any page, share
        /// one instance without needing a set-up order.
        /// </summary>
        public static DataManager.DataManager DataManager
        {
            get
            {
                if (_dataManager == null)
                {
                    _dataManager = new DataManager.DataManager();
                }
                return _dataManager;
            }
        }

        static private DataManager.DataManager _dataManager;

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            // Subscribed before InitializeComponent so an exception thrown while the XAML loads
            // still reaches the handler.
            UnhandledException += Application_UnhandledException;

            InitializeComponent();
            InitializePhoneApplication();

            // Keep the application running while debugging.
            if (Debugger.IsAttached)
            {
                // Stops the phone locking the screen during a debug session; only applies while a
                // debugger is attached.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // Loading here and again on activation means settings are read from storage every time
            // the app comes to the foreground, not only on a cold start.
            DataManager.LoadData();
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            DataManager.LoadData();
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        #region Phone application initialization

        private bool phoneApplicationInitialized = false;

        private void InitializePhoneApplication()
        {
            // Guards against creating a second frame if this is ever called twice.
            if (phoneApplicationInitialized)
                return;

            RootFrame = new PhoneApplicationFrame();
            // The frame becomes the root visual only after the first navigation completes, so the
            // splash screen stays up until the first page is ready.
            RootFrame.Navigated += CompleteInitializePhoneApplication;
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;
            // Unhooked after the first navigation; later navigations must not reassign the root
            // visual.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

#endregion
    }
}
