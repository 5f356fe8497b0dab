// Stand-in for the Windows Phone 8 platform: the elements that the views lay out, holding their values; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement
    {
        public Visibility Visibility { get; set; }

        public event EventHandler<GestureEventArgs> DoubleTap;

        /// <summary>What the touch screen does on a double tap: runs the handlers that the view wired.</summary>
        public void RaiseDoubleTap()
        {
            DoubleTap?.Invoke(this, new GestureEventArgs());
        }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Controls
{
    public class TextBlock : UIElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : UIElement
    {
        public string Text { get; set; } = "";
    }

    public class Button : UIElement
    {
        public event RoutedEventHandler Click;

        /// <summary>What the touch screen does on a click: runs the handlers that the view wired.</summary>
        public void RaiseClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Panel : UIElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }
}

namespace System.Windows.Shapes
{
    public class Rectangle : UIElement
    {
        public Brush Fill { get; set; }
    }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }

    public abstract class Brush
    {
    }

    public class SolidColorBrush : Brush
    {
        public Color Color { get; set; }
    }

    public abstract class ImageSource
    {
    }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; set; }
    }
}
