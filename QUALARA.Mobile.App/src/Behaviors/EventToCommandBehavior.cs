/*
 * Runs an ICommand when a named event fires, found by reflection. Attaching looks up the event on
 * the element's runtime type, builds a delegate of that event's handler type that points at
 * OnEvent, and subscribes it. Detaching removes that delegate and stops following the element's
 * binding context. The fields hold one element at a time, so one instance serves only one element.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Behaviors
{
    /// <summary>
    /// Runs Command when the named event of the element it is attached to fires. The command
    /// parameter is CommandParameter when set, else the event args passed through Converter.
    /// </summary>
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));
        public static readonly BindableProperty ConverterProperty = BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(EventToCommandBehavior));

        private VisualElement _associatedObject;
        private Delegate _handler;
        private EventInfo _eventInfo;

        public string EventName { get => (string)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public IValueConverter Converter { get => (IValueConverter)GetValue(ConverterProperty); set => SetValue(ConverterProperty, value); }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _associatedObject = bindable;
            // The behaviour follows the element's binding context, so "{Binding ...}" on it
            // resolves against the page's view model.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnElementBindingContextChanged;

            // EventName must already be set when the behaviour is attached; a name the element's
            // type does not have throws here, leaving _eventInfo null.
            _eventInfo = bindable.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"EventToCommandBehavior: can't register the '{EventName}' event.");
            // OnEvent takes (object, object), so by delegate parameter contravariance it binds to
            // any handler type whose two parameters are reference types, such as
            // EventHandler<TextChangedEventArgs>.
            var method = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            _handler = method.CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(bindable, _handler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            // The null check covers an attach that threw before _eventInfo was set.
            _eventInfo?.RemoveEventHandler(bindable, _handler);
            bindable.BindingContextChanged -= OnElementBindingContextChanged;
            _associatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// This keeps the behaviour's bindings following the element when its context is replaced
        /// after attaching.
        /// </summary>
        private void OnElementBindingContextChanged(object sender, EventArgs e) => BindingContext = _associatedObject.BindingContext;

        private void OnEvent(object sender, object eventArgs)
        {
            if (Command == null)
                return;

            // A set CommandParameter wins and Converter is then not called. With neither set, the
            // command receives null, and the converter gets the raw event args with no parameter
            // or culture.
            object parameter = CommandParameter ?? Converter?.Convert(eventArgs, typeof(object), null, null);
            if (Command.CanExecute(parameter))
                Command.Execute(parameter);
        }
    }
}
