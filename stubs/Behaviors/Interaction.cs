// Stand-in for the Microsoft.Xaml.Behaviors.Wpf package, which NuGet here does not serve.
// The triggers and actions are Freezables held in dependency properties, so a {Binding} on an
// action resolves against the DataContext of the element the triggers are attached to.
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/xaml/behaviors", "Microsoft.Xaml.Behaviors")]

namespace Microsoft.Xaml.Behaviors
{
    public static class Interaction
    {
        // Registered under another name than "Triggers", so XAML fills the collection that
        // GetTriggers creates instead of setting the property.
        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "AttachedTriggers", typeof(TriggerCollection), typeof(Interaction));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            if (obj.GetValue(TriggersProperty) is not TriggerCollection triggers)
            {
                triggers = new TriggerCollection(obj);
                obj.SetValue(TriggersProperty, triggers);
            }

            return triggers;
        }
    }

    /// <summary>
    /// Attaches each trigger added to it to the element that holds it.
    /// </summary>
    public class TriggerCollection : FreezableCollection<EventTrigger>
    {
        public TriggerCollection()
        {
        }

        internal TriggerCollection(DependencyObject associatedObject)
        {
            ((INotifyCollectionChanged)this).CollectionChanged += (_, e) =>
            {
                foreach (EventTrigger trigger in e.NewItems ?? Array.Empty<EventTrigger>())
                {
                    trigger.Attach(associatedObject);
                }
            };
        }

        protected override Freezable CreateInstanceCore()
            => new TriggerCollection();
    }

    /// <summary>
    /// Invokes its actions with the event's arguments whenever the named event is raised.
    /// </summary>
    [ContentProperty(nameof(Actions))]
    public class EventTrigger : Freezable
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(Actions), typeof(FreezableCollection<InvokeCommandAction>), typeof(EventTrigger), new PropertyMetadata(null));

        public string EventName { get; set; } = string.Empty;

        public FreezableCollection<InvokeCommandAction> Actions
            => (FreezableCollection<InvokeCommandAction>)GetValue(ActionsPropertyKey.DependencyProperty);

        public EventTrigger()
            => SetValue(ActionsPropertyKey, new FreezableCollection<InvokeCommandAction>());

        internal void Attach(DependencyObject associatedObject)
        {
            EventInfo eventInfo = associatedObject.GetType().GetEvent(EventName)
                ?? throw new ArgumentException($"{associatedObject.GetType().Name} has no event {EventName}.");
            MethodInfo handler = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance)!;
            eventInfo.AddEventHandler(associatedObject, Delegate.CreateDelegate(eventInfo.EventHandlerType!, this, handler));
        }

        private void OnEvent(object sender, EventArgs e)
        {
            foreach (InvokeCommandAction action in Actions)
            {
                action.Invoke(e);
            }
        }

        protected override Freezable CreateInstanceCore()
            => new EventTrigger();
    }

    /// <summary>
    /// Executes the bound command, passing the event's arguments when PassEventArgsToCommand is set.
    /// </summary>
    public class InvokeCommandAction : Freezable
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command), typeof(ICommand), typeof(InvokeCommandAction));

        public ICommand? Command { get => (ICommand?)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public bool PassEventArgsToCommand { get; set; }

        internal void Invoke(EventArgs e)
        {
            object? parameter = PassEventArgsToCommand ? e : null;
            if (Command?.CanExecute(parameter) == true)
            {
                Command.Execute(parameter);
            }
        }

        protected override Freezable CreateInstanceCore()
            => new InvokeCommandAction();
    }
}
