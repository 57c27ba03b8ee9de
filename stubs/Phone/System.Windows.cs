// Stand-in for the phone's Silverlight runtime, System.Windows: only the members that Pro Calculator calls or its
// XAML sets. Application.LoadComponent reads the app's XAML the way the phone does.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get; set; }

        /// <summary>
        /// Only names that the XAML loader registered on this element, as the loaded component, are
        /// found; Silverlight's FindName searches the whole namescope from any element in it.
        /// </summary>
        public object FindName(string name)
        {
            object element;
            names.TryGetValue(name, out element);
            return element;
        }

        internal void RegisterName(string name, object element)
        {
            names[name] = element;
        }
    }

    public class DataTemplate
    {
        // The template's XAML, from which the phone draws each row.
        public XElement Content { get; set; }
    }

    public enum MessageBoxButton
    {
        OK,
        OKCancel
    }

    public enum MessageBoxResult
    {
        None,
        OK,
        Cancel
    }

    public static class MessageBox
    {
        // The phone shows the box and returns the user's answer: the phone host, or a test, answers here.
        public static Func<string, string, MessageBoxButton, MessageBoxResult> Answer;

        /// <summary>
        /// Nothing is shown here: the result is whatever Answer returns, and calling Show before
        /// Answer is assigned throws a NullReferenceException, where the phone displays a modal
        /// box.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return Answer(messageBoxText, caption, button);
        }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            path = path.Substring(path.IndexOf(";component/") + ";component/".Length);
            Xaml.Fill(component, Xaml.Read(component.GetType().Assembly, path), component);
        }
    }

    // The phone's XAML parser: creates the elements, sets their attributes, hooks their events to the component's
    // methods and records each x:Name. What only lays out or themes the screen is passed over.
    internal static class Xaml
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly string[] Namespaces = { "System.Windows.Controls", "System.Windows.Media", "System.Windows" };

        internal static XElement Read(Assembly assembly, string path)
        {
            Stream stream = assembly.GetManifestResourceStream(path);
            if (stream == null)
            {
                throw new InvalidOperationException("No XAML at /" + path + " in " + assembly.GetName().Name);
            }
            using (stream)
            {
                return XElement.Load(stream);
            }
        }

        internal static void Fill(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)component).RegisterName(attribute.Value, target);
                    if (target is FrameworkElement)
                    {
                        ((FrameworkElement)target).Name = attribute.Value;
                    }
                }
                else if (!attribute.IsNamespaceDeclaration && attribute.Name.Namespace == XNamespace.None)
                {
                    Set(target, attribute.Name.LocalName, attribute.Value, component);
                }
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains("."))
                {
                    PropertyInfo property = target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1));
                    if (property != null)
                    {
                        property.SetValue(target, Create(child.Elements().Single(), component));
                    }
                }
                else if (target is Panel)
                {
                    ((Panel)target).Children.Add((UIElement)Create(child, component));
                }
                else
                {
                    target.GetType().GetProperty("Content").SetValue(target, Create(child, component));
                }
            }
        }

        static object Create(XElement element, object component)
        {
            object target = Activator.CreateInstance(Resolve(element.Name, component));
            if (target is DataTemplate)
            {
                ((DataTemplate)target).Content = element.Elements().Single();
            }
            else
            {
                Fill(target, element, component);
            }
            return target;
        }

        static Type Resolve(XName name, object component)
        {
            string space = name.NamespaceName;
            string[] namespaces = space.StartsWith("clr-namespace:") ? new[] { space.Substring(14).Split(';')[0] } : Namespaces;
            foreach (string candidate in namespaces)
            {
                Type type = typeof(Xaml).Assembly.GetType(candidate + "." + name.LocalName) ?? component.GetType().Assembly.GetType(candidate + "." + name.LocalName);
                if (type != null)
                {
                    return type;
                }
            }
            throw new InvalidOperationException("No element " + name.LocalName + " in " + space);
        }

        /// <summary>
        /// Attributes that match no event or property, values in braces such as bindings or
        /// resources, and values for properties that take neither a string nor an ImageSource are
        /// skipped silently here, where Silverlight's parser evaluates them or fails on unknown
        /// names.
        /// </summary>
        static void Set(object target, string name, string value, object component)
        {
            EventInfo handled = target.GetType().GetEvent(name);
            PropertyInfo property = target.GetType().GetProperty(name);
            if (handled != null)
            {
                MethodInfo handler = component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (handler == null)
                {
                    throw new InvalidOperationException(component.GetType().Name + " has no method " + value + " for " + name);
                }
                handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, component, handler));
            }
            else if (property != null && !value.StartsWith("{"))
            {
                object parsed = Parse(value, property.PropertyType);
                if (parsed != null)
                {
                    property.SetValue(target, parsed);
                }
            }
        }

        static object Parse(string value, Type type)
        {
            if (type == typeof(ImageSource))
            {
                return new BitmapImage(new Uri(value, UriKind.Relative));
            }
            return type.IsAssignableFrom(typeof(string)) ? value : null;
        }
    }
}
