// Stand-in for the Windows Phone 8 platform: the frame that shows the app's pages, with its back stack.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : UIElement
    {
        private readonly Stack<object> backStack = new Stack<object>();

        public object Content { get; set; }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>Loads the view at source, creates its x:Class and shows it.</summary>
        public bool Navigate(Uri source)
        {
            // The phone navigates asynchronously and raises Navigated or NavigationFailed later,
            // while this stub shows the page and raises either event before Navigate returns.
            PhoneApplicationPage page = XamlLoader.Read(source) is { } view ? (PhoneApplicationPage)XamlLoader.CreateClass(view) : null;
            if (page == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs(source));
                return false;
            }
            page.NavigationService = new NavigationService(this);
            if (Content != null)
                backStack.Push(Content);
            Show(page, source);
            return true;
        }

        public void GoBack()
        {
            // Going back, the phone gives Navigated the page's Uri, while this stub passes null.
            Show(backStack.Pop(), null);
        }

        private void Show(object content, Uri uri)
        {
            Content = content;
            Navigated?.Invoke(this, new NavigationEventArgs(uri));
        }
    }

    public class TransitionFrame : PhoneApplicationFrame
    {
    }

    public class PhoneApplicationPage : UIElement
    {
        public UIElement Content { get; set; }

        public NavigationService NavigationService { get; internal set; }

        public Shell.ApplicationBar ApplicationBar { get; set; }
    }
}

namespace System.Windows.Navigation
{
    public sealed class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }

        public void GoBack()
        {
            frame.GoBack();
        }
    }

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
    }
}
