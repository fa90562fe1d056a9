/*
 * Connects a view event to an ICommand. On attach it finds the event by name through reflection,
 * builds a delegate to the private OnEvent that matches the event's own handler type, and
 * subscribes it. On detach it removes that same delegate. OnEvent picks the parameter and runs the
 * command only when CanExecute returns true.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace SyroVia.Behaviours
{
    /// <summary>
    /// Runs Command when the attached view raises the event named EventName. With an
    /// EventArgsConverter the command gets the converted event arguments, otherwise
    /// CommandParameter.
    /// </summary>
    public class EventToCommandBehaviour : BindableBehaviour<View>
    {
        /// <summary>
        /// Command and CommandParameter are bindable properties so they can take bindings;
        /// EventName and EventArgsConverter are plain properties and must be set before attaching.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehaviour));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehaviour));

        /// <summary>
        /// The exact delegate instance is kept because removal needs the same instance that was
        /// added; a newly built delegate would not be removed.
        /// </summary>
        private Delegate handler;
        private EventInfo eventInfo;

        public string EventName { get; set; }

        public IValueConverter EventArgsConverter { get; set; }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnAttachedTo(View view)
        {
            base.OnAttachedTo(view);
            // If the view type has no event with this name, attaching throws instead of silently
            // doing nothing.
            eventInfo = view.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"{view.GetType().Name} has no event {EventName}", nameof(EventName));
            // Binding works for any handler type whose two parameters are reference types, because
            // OnEvent takes (object, object) and delegate parameters are contravariant.
            handler = GetType().GetTypeInfo().GetDeclaredMethod(nameof(OnEvent)).CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(view, handler);
        }

        protected override void OnDetachingFrom(View view)
        {
            // The null check covers a detach where attaching never set eventInfo.
            eventInfo?.RemoveEventHandler(view, handler);
            base.OnDetachingFrom(view);
        }

        private void OnEvent(object sender, object eventArgs)
        {
            // The converter gets the raw event args, object as target type, and no parameter or
            // culture; once a converter is set, CommandParameter is ignored.
            var parameter = EventArgsConverter != null
                ? EventArgsConverter.Convert(eventArgs, typeof(object), null, null)
                : CommandParameter;
            // Comparing with true treats a null Command as not executable.
            if (Command?.CanExecute(parameter) == true)
            {
                Command.Execute(parameter);
            }
        }
    }
}
