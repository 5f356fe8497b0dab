// Stand-in for the Windows Phone 8 platform: System.Windows.Application, with no renderer and no window.
using System;
using System.Collections.Generic;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public ApplicationHost Host { get; } = new ApplicationHost();

        public UIElement RootVisual { get; set; }

        /// <summary>The services that App.xaml places here, such as PhoneApplicationService.</summary>
        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();

        /// <summary>Raised by the phone for an exception that nothing caught; the stand-in does not raise it.</summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>Reads the view at resourceLocator ("/Assembly;component/Path.xaml") into component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Markup.XamlLoader.Fill(component, component, Markup.XamlLoader.Read(resourceLocator)
                ?? throw new InvalidOperationException("No view at " + resourceLocator));
        }
    }

    public class ApplicationHost
    {
        public HostSettings Settings { get; } = new HostSettings();
    }

    public class HostSettings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }
}
