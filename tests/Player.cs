using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Xunit;

// The app and the stand-in are one phone: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BuscaMinas.Tests
{
    /// <summary>Starts the app as examples/Start does and uses it as a player does.</summary>
    internal static class Player
    {
        internal static App Start()
        {
            // These queues are static and outlive an app. Clearing them keeps one test's answers
            // and messages out of the next.
            MessageBox.Answers.Clear();
            MessageBox.Shown.Clear();
            App app = new App();
            // Open expects the menu as the frame's content.
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            return app;
        }

        /// <summary>Clicks the menu's tile: 0 play, 1 high scores, 2 about.</summary>
        internal static T Open<T>(App app, int tile)
        {
            MainPage menu = Assert.IsType<MainPage>(app.RootFrame.Content);
            ((Panel)menu.Content).Children.OfType<Button>().ElementAt(tile).RaiseClick();
            return Assert.IsType<T>(app.RootFrame.Content);
        }

        /// <summary>The image that the rectangle shows, or null for a plain colour.</summary>
        internal static string Image(Rectangle rectangle)
        {
            // The cast throws unless the brush's source is a BitmapImage.
            return rectangle.Fill is ImageBrush brush ? ((BitmapImage)brush.ImageSource).UriSource.OriginalString : null;
        }
    }
}
