// Stand-in of the Windows Phone platform: Silverlight's System.Windows as the app uses it, with the XAML
// loader behind Application.LoadComponent. Plain: no layout, drawing, styles or templates.
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    /// <summary>
    /// Width and height are dropped, whereas the real Size keeps them as Width and Height.
    /// </summary>
    public struct Size { public Size(double width, double height) { } }

    public struct Rect { public Rect(double x, double y, double width, double height) { } }

    public class RoutedEventArgs : EventArgs { }

    public class DependencyProperty
    {
        internal DependencyProperty(string name) { Name = name; }
        internal string Name { get; }
    }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
        /// <summary>
        /// Measuring and arranging do nothing here, unlike Silverlight, where they lay out the
        /// element and its children.
        /// </summary>
        public void Measure(Size availableSize) { }
        public void Arrange(Rect finalRect) { }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new();
        internal readonly Dictionary<string, BindingExpression> Bindings = new();
        private object dataContext;
        private bool ownDataContext;
        public string Name { get; set; }

        /// <summary>Setting it updates the bindings of this element and of everything under it.</summary>
        public object DataContext
        {
            get { return dataContext; }
            set { ownDataContext = true; Apply(this, value); }
        }

        internal virtual IEnumerable<object> LogicalChildren => Enumerable.Empty<object>();
        public object FindName(string name) => Names.TryGetValue(name, out var element) ? element : null;

        public BindingExpression GetBindingExpression(DependencyProperty dp) =>
            Bindings.TryGetValue(dp.Name, out var binding) ? binding : null;

        private static void Apply(FrameworkElement element, object source)
        {
            element.dataContext = source;
            foreach (var binding in element.Bindings.Values) binding.UpdateTarget(source);
            // An element with a DataContext of its own keeps it, and so does everything under it.
            foreach (var child in element.LogicalChildren.OfType<FrameworkElement>().Where(c => !c.ownDataContext))
                Apply(child, source);
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        internal ApplicationUnhandledExceptionEventArgs(Exception exception) { ExceptionObject = exception; }
        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application() { Current = this; }
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public IList ApplicationLifetimeObjects { get; } = new List<object>();
        internal PhoneApplicationFrame Frame { get; set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>Fills the given root object from the XAML that the address names.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var path = resourceLocator.OriginalString.Split(";component/")[1];
            Xaml.Fill(component, Xaml.Read(component.GetType().Assembly, path), component);
        }

        /// <summary>True when the app's handler marked the exception handled.</summary>
        internal bool Handle(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public static class MessageBox
    {
        internal static readonly List<string> Shown = new();
        /// <summary>
        /// Records the text and returns at once. Silverlight shows a modal box, blocks until it is
        /// dismissed and returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText) => Shown.Add(messageBoxText);
    }

    internal static class Xaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>The XAML embedded under the given path, or null when there is none.</summary>
        internal static XElement Read(Assembly assembly, string path)
        {
            using var stream = assembly.GetManifestResourceStream(path.TrimStart('/'));
            return stream == null ? null : XElement.Load(stream);
        }

        internal static void Fill(object target, XElement element, object root)
        {
            var type = target.GetType();
            foreach (var attribute in element.Attributes())
            {
                var value = attribute.Value;
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)root).Names[value] = target;
                    if (target is FrameworkElement named) named.Name = value;
                }
                // Namespaced attributes, attached properties and properties the stand-in lacks are skipped.
                if (attribute.Name.NamespaceName != "" || attribute.Name.LocalName.Contains('.')) continue;
                var property = type.GetProperty(attribute.Name.LocalName);
                var handler = type.GetEvent(attribute.Name.LocalName);
                if (handler != null)
                    handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, root, value));
                else if (property == null || (value.StartsWith("{") && !value.StartsWith("{Binding")))
                    continue;
                else if (value.StartsWith("{Binding"))
                    ((FrameworkElement)target).Bindings[property.Name] = new BindingExpression(target, property, BindingPath(value));
                else
                    property.SetValue(target, property.PropertyType.IsAssignableFrom(typeof(string))
                        ? value : TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value));
            }
            foreach (var child in element.Elements())
            {
                var dot = child.Name.LocalName.IndexOf('.');
                var name = dot < 0 ? new[] { "Children", "Content", "Items", "Buttons" }.FirstOrDefault(n => type.GetProperty(n) != null)
                                   : child.Name.LocalName.Substring(dot + 1);
                var property = name == null ? null : type.GetProperty(name);
                if (property == null) continue;
                var values = (dot < 0 ? new[] { child } : child.Elements()).Select(e => Create(e, root)).ToList();
                if (property.GetValue(target) is IList list) values.ForEach(v => list.Add(v));
                else property.SetValue(target, values[0]);
            }
        }

        private static object Create(XElement element, object root)
        {
            var ns = element.Name.NamespaceName;
            var typeName = (ns.StartsWith("clr-namespace:") ? ns.Substring(14).Split(';')[0] : "System.Windows.Controls") + "." + element.Name.LocalName;
            if (typeName == "System.String") return element.Value;
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null);
            var created = Activator.CreateInstance(type);
            Fill(created, element, root);
            return created;
        }

        /// <summary>The path of {Binding Path, Mode=..., UpdateSourceTrigger=...}, with or without "Path=".</summary>
        private static string BindingPath(string markup) =>
            markup.Trim('{', '}').Substring("Binding".Length).Split(',').Select(p => p.Trim())
                  .Select(p => p.StartsWith("Path=") ? p.Substring(5) : p).First(p => !p.Contains('='));
    }
}

namespace System.Windows.Data
{
    /// <summary>Links a target property to a property of the DataContext; written back only by UpdateSource.</summary>
    public class BindingExpression
    {
        private readonly object target;
        private readonly PropertyInfo property;
        private readonly string path;
        private object source;

        internal BindingExpression(object target, PropertyInfo property, string path)
        {
            this.target = target;
            this.property = property;
            this.path = path;
        }

        /// <summary>
        /// Targets are refreshed only when a DataContext is set. Unlike Silverlight, changes that
        /// the source reports through INotifyPropertyChanged are not picked up.
        /// </summary>
        internal void UpdateTarget(object newSource)
        {
            source = newSource;
            var value = source?.GetType().GetProperty(path)?.GetValue(source);
            property.SetValue(target, property.PropertyType == typeof(string) ? Convert.ToString(value, CultureInfo.InvariantCulture) : value);
        }

        public void UpdateSource() => source.GetType().GetProperty(path).SetValue(source, property.GetValue(target));
    }
}

namespace System.Windows.Input
{
    /// <summary>
    /// Carries no Key, unlike Silverlight's KeyEventArgs, which tells which key was released.
    /// </summary>
    public class KeyEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Ink
{
    public class Stroke { }
}

namespace System.Windows.Media
{
    public class Transform { }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard { }
}
