// Stand-in for the Windows Phone 8 platform: reads a view (.xaml embedded in the app) into its objects.
// Layout (Grid.Row, Margin, sizes, icons, row definitions) is kept in the views for the phone and skipped here.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    internal static class XamlLoader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>The view at "/Assembly;component/Path.xaml", or at "/Path.xaml" in the app's assembly; null if there is none.</summary>
        internal static XElement Read(Uri uri)
        {
            string path = uri.OriginalString.TrimStart('/');
            Assembly assembly = Application.Current.GetType().Assembly;
            int component = path.IndexOf(";component/");
            if (component >= 0)
            {
                assembly = Assembly.Load(path.Substring(0, component));
                path = path.Substring(component + ";component/".Length);
            }
            using (Stream stream = assembly.GetManifestResourceStream(path))
                return stream == null ? null : XElement.Load(stream);
        }

        /// <summary>Creates the view's x:Class, whose InitializeComponent loads the view into it.</summary>
        internal static object CreateClass(XElement view)
        {
            return Activator.CreateInstance(Application.Current.GetType().Assembly.GetType((string)view.Attribute(X + "Class"), true));
        }

        /// <summary>Sets the element's attributes on target and places its children; names and handlers are the component's.</summary>
        internal static void Fill(object component, object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name == X + "Name")
                    component.GetType().GetField(attribute.Value, Members)?.SetValue(component, target);
                if (attribute.Name.Namespace != XNamespace.None)
                    continue;
                EventInfo handled = target.GetType().GetEvent(attribute.Name.LocalName);
                PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName);
                // An attribute that names no event and no string or enum property is dropped
                // without error, whereas the phone's parser converts other values and rejects
                // unknown names.
                if (handled != null)
                {
                    MethodInfo handler = component.GetType().GetMethod(attribute.Value, Members)
                        ?? throw new InvalidOperationException(component.GetType().Name + " has no handler " + attribute.Value + " for " + attribute.Name);
                    handled.AddEventHandler(target, Delegate.CreateDelegate(handled.EventHandlerType, component, handler));
                }
                else if (property != null && property.PropertyType == typeof(string))
                    property.SetValue(target, attribute.Value);
                else if (property != null && property.PropertyType.IsEnum)
                    property.SetValue(target, Enum.Parse(property.PropertyType, attribute.Value));
            }
            foreach (XElement child in element.Elements())
            {
                string name = child.Name.LocalName;
                if (name.Contains('.'))
                {
                    // a property element: <Page.ApplicationBar>, <Application.ApplicationLifetimeObjects>
                    PropertyInfo property = target.GetType().GetProperty(name.Substring(name.IndexOf('.') + 1));
                    if (property != null)
                        foreach (XElement item in child.Elements())
                            Place(property, target, Create(component, item));
                }
                else
                {
                    // The phone chooses an element's content property by its ContentProperty
                    // attribute, while this stub tries Children, Buttons and Content in that
                    // order, and First throws if the target has none of them.
                    PropertyInfo content = new[] { "Children", "Buttons", "Content" }.Select(p => target.GetType().GetProperty(p)).First(p => p != null);
                    Place(content, target, Create(component, child));
                }
            }
        }

        private static object Create(object component, XElement element)
        {
            string ns = element.Name.NamespaceName;
            ns = ns.StartsWith("clr-namespace:") ? ns.Substring("clr-namespace:".Length).Split(';')[0] : "System.Windows";
            Type type = typeof(XamlLoader).Assembly.GetTypes().FirstOrDefault(t => t.IsPublic && t.Name == element.Name.LocalName && t.Namespace.StartsWith(ns))
                ?? throw new InvalidOperationException("No element " + element.Name.LocalName + " in " + ns);
            object created = Activator.CreateInstance(type);
            Fill(component, created, element);
            return created;
        }

        private static void Place(PropertyInfo property, object target, object value)
        {
            if (property.GetValue(target) is IList list)
                list.Add(value);
            else
                property.SetValue(target, value);
        }
    }
}
