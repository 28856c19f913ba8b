// Stand-in for the host's UI control EditableTextBlock: a TextBlock that raises TextChanged with the old and new text.
using System.Windows;
using System.Windows.Controls;

namespace Evvinor.UI.Controls
{
    public delegate void EditableTextChangedEventHandler(object sender, EditableTextChangedEventArgs e);

    public class EditableTextChangedEventArgs : RoutedEventArgs
    {
        public EditableTextChangedEventArgs(RoutedEvent routedEvent, string oldValue, string newValue)
            : base(routedEvent)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string OldValue { get; private set; }

        public string NewValue { get; private set; }
    }

    public class EditableTextBlock : TextBlock
    {
        public static readonly RoutedEvent TextChangedEvent =
            EventManager.RegisterRoutedEvent("TextChanged", RoutingStrategy.Bubble,
                typeof(EditableTextChangedEventHandler), typeof(EditableTextBlock));

        public event EditableTextChangedEventHandler TextChanged
        {
            add { AddHandler(TextChangedEvent, value); }
            remove { RemoveHandler(TextChangedEvent, value); }
        }

        static EditableTextBlock()
        {
            TextProperty.OverrideMetadata(typeof(EditableTextBlock), new FrameworkPropertyMetadata(OnTextPropertyChanged));
        }

        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((EditableTextBlock)d).RaiseEvent(new EditableTextChangedEventArgs(TextChangedEvent, e.OldValue as string, e.NewValue as string));
        }
    }
}
