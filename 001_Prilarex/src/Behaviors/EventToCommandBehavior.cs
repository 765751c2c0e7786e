using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.Behaviors
{
    /// <summary>
    /// Runs Command when the view raises the event named EventName, with the event's arguments,
    /// or what EventArgsConverter makes of them; a converter that gives nothing (a cleared
    /// selection) runs nothing. The behaviour takes the view's binding context.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        private View _view;
        private EventInfo _event;
        private Delegate _handler;

        public string EventName { get; set; }

        public IValueConverter EventArgsConverter { get; set; }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnAttachedTo(View view)
        {
            base.OnAttachedTo(view);
            _view = view;
            BindingContext = view.BindingContext;
            view.BindingContextChanged += OnViewBindingContextChanged;
            _event = view.GetType().GetRuntimeEvent(EventName);
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this, GetType().GetTypeInfo().GetDeclaredMethod(nameof(OnEvent)));
            _event.AddEventHandler(view, _handler);
        }

        protected override void OnDetachingFrom(View view)
        {
            _event.RemoveEventHandler(view, _handler);
            view.BindingContextChanged -= OnViewBindingContextChanged;
            _view = null;
            base.OnDetachingFrom(view);
        }

        private void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = _view.BindingContext;

        private void OnEvent(object sender, object eventArgs)
        {
            var parameter = EventArgsConverter == null ? eventArgs : EventArgsConverter.Convert(eventArgs, typeof(object), null, null);
            if (parameter != null && Command != null && Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }
}
