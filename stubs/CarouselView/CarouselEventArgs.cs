// Stand-in for CarouselView.FormsPlugin.Abstractions' event arguments: the page a carousel settled on, and the direction and offset of a scroll.
using System;

namespace CarouselView.FormsPlugin.Abstractions
{
    public enum ScrollDirection
    {
        Left,
        Right
    }

    public class PositionSelectedEventArgs : EventArgs
    {
        public int NewValue { get; set; }
    }

    public class ScrolledEventArgs : EventArgs
    {
        public ScrollDirection Direction { get; set; }
        public double NewValue { get; set; }
    }
}
