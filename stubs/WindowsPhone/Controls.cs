// Stand-in of the Windows Phone platform: the controls, pages and frame navigation that the app and its XAML use.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
        internal override IEnumerable<object> LogicalChildren => new[] { Content };
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;
        internal void RaiseClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class UserControl : ContentControl { }

    public class Page : UserControl
    {
        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; internal set; }
        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }
        internal void RaiseNavigatedTo(NavigationEventArgs e) => OnNavigatedTo(e);
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
        public event EventHandler<KeyEventArgs> KeyUp;
        internal void RaiseKeyUp() => KeyUp?.Invoke(this, new KeyEventArgs());
    }

    public class ProgressBar : Control
    {
        public bool IsIndeterminate { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new();
        internal override IEnumerable<object> LogicalChildren => Children;
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class SelectionChangedEventArgs : RoutedEventArgs { }

    public class ItemsControl : Control
    {
        private IEnumerable itemsSource;
        private object selectedItem;
        public IList Items { get; } = new List<object>();

        /// <summary>Setting it clears the selection.</summary>
        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set { itemsSource = value; SelectedItem = null; }
        }

        public string DisplayMemberPath { get; set; }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(selectedItem, value)) return;
                selectedItem = value;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            }
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
        internal IEnumerable<object> Shown => (ItemsSource ?? Items).Cast<object>();

        internal string Display(object item) =>
            DisplayMemberPath == null ? item.ToString() : item.GetType().GetProperty(DisplayMemberPath).GetValue(item)?.ToString();
    }

    public class ListBox : ItemsControl { }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; }
    }

    public class NavigationFailedEventArgs : NavigationEventArgs
    {
        internal NavigationFailedEventArgs(Uri uri) : base(uri) { }
    }

    public class NavigationContext
    {
        internal NavigationContext(IDictionary<string, string> queryString) { QueryString = queryString; }
        public IDictionary<string, string> QueryString { get; }
    }

    /// <summary>A page's handle on its frame.</summary>
    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;
        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame) { this.frame = frame; }
        public bool Navigate(Uri source) => frame.Navigate(source);
        public void GoBack() => frame.GoBack();
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : Page
    {
        public ApplicationBar ApplicationBar { get; set; }
    }

    /// <summary>The toolkit's ListPicker.</summary>
    public class ListPicker : ItemsControl
    {
        public static readonly DependencyProperty SelectedItemProperty = new DependencyProperty("SelectedItem");
    }

    /// <summary>Shows one page at a time, loaded by the path of its XAML, and keeps a back stack.</summary>
    public class PhoneApplicationFrame : ContentControl
    {
        private readonly Stack<(PhoneApplicationPage Page, Uri Uri)> pages = new();
        /// <summary>
        /// Registers itself as the app's frame when it is built. The platform's Application has no
        /// such property; there a frame is shown by being set as RootVisual.
        /// </summary>
        public PhoneApplicationFrame() { Application.Current.Frame = this; }
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;
        internal bool CanGoBack => pages.Count > 1;

        /// <summary>
        /// Navigation is finished before this returns, Navigated and OnNavigatedTo included. On the
        /// phone, Navigate only starts it, and the page is loaded and shown later.
        /// </summary>
        public bool Navigate(Uri source)
        {
            var parts = source.OriginalString.Split('?');
            var assembly = Application.Current.GetType().Assembly;
            var xaml = Xaml.Read(assembly, parts[0]);
            if (xaml == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs(source));
                return false;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(xaml.Attribute(Xaml.X + "Class").Value));
            page.NavigationService = new NavigationService(this);
            page.NavigationContext = new NavigationContext((parts.Length > 1 ? parts[1].Split('&') : new string[0])
                .Select(p => p.Split('=')).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1])));
            pages.Push((page, source));
            Show();
            return true;
        }

        public void GoBack()
        {
            pages.Pop();
            Show();
        }

        private void Show()
        {
            var (page, uri) = pages.Peek();
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs(uri));
            page.RaiseNavigatedTo(new NavigationEventArgs(uri));
        }
    }
}
