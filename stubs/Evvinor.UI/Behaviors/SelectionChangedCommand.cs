// Stand-in for the host's UI behaviour: runs a command with a list's SelectionChangedEventArgs (the view models' ItemSelectionChangedCommand reads them).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Evvinor.UI.Behaviors
{
    public static class SelectionChangedCommand
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(SelectionChangedCommand),
                new PropertyMetadata(null, OnCommandChanged));

        public static ICommand GetCommand(Selector target)
        {
            return (ICommand)target.GetValue(CommandProperty);
        }

        public static void SetCommand(Selector target, ICommand value)
        {
            target.SetValue(CommandProperty, value);
        }

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Selector selector = (Selector)d;
            selector.SelectionChanged -= Selector_SelectionChanged;
            if (e.NewValue != null)
                selector.SelectionChanged += Selector_SelectionChanged;
        }

        private static void Selector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the list's own selection: a selector inside an item bubbles its change up too.
            if (e.OriginalSource != sender)
                return;
            ICommand command = GetCommand((Selector)sender);
            if (command != null && command.CanExecute(e))
                command.Execute(e);
        }
    }
}
