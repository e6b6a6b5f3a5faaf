// Stand-in for the Silverlight runtime: the small XAML reader behind Application.LoadComponent.
// It creates the elements, registers x:Name in the component's name scope, sets the attributes
// that match a property or an event, and skips those that the stand-in has no member for.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Silverlight
{
    internal static class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string BlendControls = "http://schemas.microsoft.com/expression/2010/controls";
        private static readonly string[] DefaultNamespaces = {
            "System.Windows", "System.Windows.Controls", "System.Windows.Media",
            "System.Windows.Media.Animation", "System.Windows.Shapes"
        };

        public static void Load(object component, Uri uri) {
            using (var stream = component.GetType().Assembly.GetManifestResourceStream(uri.OriginalString)) {
                if (stream == null) {
                    throw new ArgumentException("No XAML is embedded as " + uri, nameof(uri));
                }
                Fill(component, XElement.Load(stream), component);
            }
        }

        private static void Fill(object target, XElement element, object component) {
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration)) {
                if (attribute.Name == X + "Name") {
                    if (component is FrameworkElement scope) {
                        scope.names[attribute.Value] = target;
                    }
                    Set(target, "Name", attribute.Value, component);
                } else if (attribute.Name.Namespace == XNamespace.None) {
                    Set(target, attribute.Name.LocalName, attribute.Value, component);
                }
            }
            foreach (var child in element.Elements()) {
                int dot = child.Name.LocalName.IndexOf('.');
                if (dot >= 0) {
                    // A property element: X.Resources are only created and named, others are set.
                    string property = child.Name.LocalName.Substring(dot + 1);
                    foreach (var item in child.Elements()) {
                        object value = Create(item, component);
                        // Resource items are named but not added to any dictionary, unlike in
                        // Silverlight, where they can be reached through Resources.
                        if (property != "Resources") {
                            target.GetType().GetProperty(property)?.SetValue(target, value);
                        }
                    }
                } else if (target is Panel panel) {
                    panel.Children.Add((UIElement)Create(child, component));
                } else if (target is FrameworkElement host) {
                    host.SetContent(Create(child, component));
                }
            }
        }

        private static object Create(XElement element, object component) {
            string ns = element.Name.NamespaceName, name = element.Name.LocalName;
            Assembly standIn = typeof(Application).Assembly;
            Type type = ns.StartsWith("clr-namespace:")
                ? component.GetType().Assembly.GetType(ns.Substring(14).Split(';')[0] + "." + name, true)
                : ns == BlendControls
                    ? standIn.GetType("Microsoft.Expression.Controls." + name, true)
                    : DefaultNamespaces.Select(n => standIn.GetType(n + "." + name)).FirstOrDefault(t => t != null);
            if (type == null) {
                throw new TypeLoadException("The stand-in has no element " + name);
            }
            object created = Activator.CreateInstance(type);
            Fill(created, element, component);
            return created;
        }

        /// <summary>
        /// Sets a string, object, bool, double or enum property, or adds the component's handler
        /// method of that name to an event.
        /// </summary>
        private static void Set(object target, string name, string value, object component) {
            PropertyInfo property = target.GetType().GetProperty(name);
            if (property != null && property.CanWrite) {
                Type t = property.PropertyType;
                // Other types, such as brushes or int, are left unset here. Silverlight converts
                // them with type converters and fails on values it cannot convert.
                object converted = t == typeof(string) || t == typeof(object) ? value
                    : t == typeof(bool) || t == typeof(double) ? Convert.ChangeType(value, t, CultureInfo.InvariantCulture)
                    : t.IsEnum ? Enum.Parse(t, value) : null;
                if (converted != null) {
                    property.SetValue(target, converted);
                }
                return;
            }
            EventInfo e = target.GetType().GetEvent(name);
            MethodInfo handler = component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (e != null && handler != null) {
                e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component, handler));
            }
        }
    }
}
