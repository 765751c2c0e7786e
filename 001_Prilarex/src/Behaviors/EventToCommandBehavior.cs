/*
 * Bridges a view's event to a bound command. OnAttachedTo finds the event by name through
 * reflection, builds a handler from OnEvent and subscribes it. It also copies the view's binding
 * context so Command can bind against the page's view model. OnDetachingFrom removes both
 * subscriptions again. EventName must be set before the behavior is attached to a view.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.Behaviors
{
    /// <summary>
    /// Runs a command when the named event of the view is raised, with the event's arguments as
    /// the command's parameter, or what EventArgsConverter makes of them; a converter that gives
    /// nothing (a cleared selection) runs nothing.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        private View _view;
        private EventInfo _eventInfo;
        private Delegate _handler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public IValueConverter EventArgsConverter { get; set; }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            _view = bindable;
            // A behavior does not inherit its view's binding context, so it is copied here and
            // then kept in step by OnViewBindingContextChanged.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            // An EventName that the view's type does not declare gives null here, and the next
            // line then throws.
            _eventInfo = bindable.GetType().GetRuntimeEvent(EventName);
            // OnEvent takes (object, object), so one method can be bound as the handler of events
            // whose argument types differ.
            _handler = GetType().GetTypeInfo().GetDeclaredMethod(nameof(OnEvent)).CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // Removes the same delegate that OnAttachedTo stored, and the view reference is
            // dropped after.
            _eventInfo.RemoveEventHandler(bindable, _handler);
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            _view = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = _view.BindingContext;

        private void OnEvent(object sender, object eventArgs)
        {
            // The converter gets no parameter or culture; ItemTappedConverter and
            // SelectedItemEventArgsToSelectedItemConverter read only the value.
            var parameter = EventArgsConverter == null ? eventArgs : EventArgsConverter.Convert(eventArgs, typeof(object), null, null);
            if (parameter != null && Command != null && Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }
}
