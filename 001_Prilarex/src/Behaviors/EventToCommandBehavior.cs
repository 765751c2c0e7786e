using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.Behaviors
{
    /// <summary>
    /// Runs Command when the view raises the event named EventName, with the event's arguments
    /// passed through EventArgsConverter, if set, as the parameter.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty EventArgsConverterProperty =
            BindableProperty.Create(nameof(EventArgsConverter), typeof(IValueConverter), typeof(EventToCommandBehavior));

        private View _view;
        private EventInfo _eventInfo;
        private Delegate _handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public IValueConverter EventArgsConverter
        {
            get => (IValueConverter)GetValue(EventArgsConverterProperty);
            set => SetValue(EventArgsConverterProperty, value);
        }

        protected override void OnAttachedTo(View view)
        {
            base.OnAttachedTo(view);
            _view = view;
            BindingContext = view.BindingContext;
            view.BindingContextChanged += OnViewBindingContextChanged;
            _eventInfo = view.GetType().GetRuntimeEvent(EventName);
            _handler = new EventHandler<EventArgs>(OnEvent).GetMethodInfo().CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(view, _handler);
        }

        protected override void OnDetachingFrom(View view)
        {
            _eventInfo.RemoveEventHandler(view, _handler);
            view.BindingContextChanged -= OnViewBindingContextChanged;
            _view = null;
            base.OnDetachingFrom(view);
        }

        private void OnViewBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = _view.BindingContext;
        }

        private void OnEvent(object sender, EventArgs e)
        {
            var parameter = EventArgsConverter != null ? EventArgsConverter.Convert(e, typeof(object), null, null) : e;
            if (Command != null && Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }
}
