/*
 * Defines a generic event-argument wrapper, helpers that raise a handler only when it is non-null,
 * and a grid-based progress control. The control stacks three images in the order progress1,
 * background1, progress2, so later ones draw on top. Setting Progress2 clamps the old and new
 * values to 0..1 and rotates the middle image by that fraction of a full turn. The other two
 * images stay unrotated, and the top one is hidden on every update.
 */
using System;
using Xamarin.Forms;

namespace Prilarex.CustomControls
{
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }

    public static class EventExtensions
    {
        /// <summary>
        /// If this event handler is not null, invoke it.
        /// </summary>
        public static void Invoke<T>(this EventHandler<EventArgs<T>> handler, object sender, T value)
        {
            var temp = handler;
            if (temp != null)
            {
                temp(sender, new EventArgs<T>(value));
            }
        }

        /// <summary>
        /// If this event handler is not null, invoke it.
        /// </summary>
        public static bool TryInvoke<T>(this EventHandler<T> handler, object sender, T args)
            where T : EventArgs
        {
            // Returns whether a handler ran, so callers can tell if anything was subscribed.
            EventHandler<T> temp = handler;
            if (temp == null)
            {
                return false;
            }
            else
            {
                temp(sender, args);
                return true;
            }
        }
    }


    public class CircularBarProgress2 : Grid
    {
        View progress1;
        View progress2;
        View background1;

        public CircularBarProgress2()
        {
            progress1 = CreateImage("");
            background1 = CreateImage("loaderdentronew");
            progress2 = CreateImage("");
            // Applies the starting state with newValue 0, so the middle image begins unrotated
            // before any Progress2 is set.
            HandleProgressChanged(1, 0);
        }

        private View CreateImage(string name)
        {
            var image = new Image();
            image.Source = ImageSource.FromFile(name + ".png");

            Children.Add(image);

            return image;
        }

        /// <summary>
        /// Registered under the name Progress2 with default 0, so setting 0 first raises no change;
        /// every real change goes through ProgressChanged.
        /// </summary>
        public static BindableProperty ProgressProperty = BindableProperty.Create("Progress2", typeof(double), typeof(CircularBarProgress2),
            0d, propertyChanged: ProgressChanged);

        /// <summary>
        /// Clamps both values before forwarding, so out-of-range input acts like the nearest bound;
        /// for example, 1.5 rotates exactly like 1.
        /// </summary>
        private static void ProgressChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as CircularBarProgress2).HandleProgressChanged(Clamp((double)oldValue, 0, 1), Clamp((double)newValue, 0, 1));
        }

        /// <summary>
        /// For example, Clamp(-0.2, 0, 1) gives 0 and Clamp(1.5, 0, 1) gives 1; NaN fails both
        /// comparisons and also returns min.
        /// </summary>
        private static double Clamp(double value, double min, double max)
        {
            if (value <= max && value >= min)
            {
                return value;
            }
            return value > max ? max : min;
        }

        /// <summary>
        /// Only newValue matters: the middle image turns by -360 × newValue degrees, e.g. 0.25
        /// gives -90, a quarter turn counterclockwise.
        /// </summary>
        private void HandleProgressChanged(double oldValue, double newValue)
        {
            background1.IsVisible = true;
            progress2.IsVisible = false;

            progress1.Rotation = 0 * 360;
            background1.Rotation = -360 * newValue;
        }

        public double Progress2
        {
            get { return (double)GetValue(ProgressProperty); }
            set { SetValue(ProgressProperty, value); }
        }
    }
}
