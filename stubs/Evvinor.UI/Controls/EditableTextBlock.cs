// Stand-in for the host's UI control EditableTextBlock: shows Text, and a text box while IsInEditMode; the edit ends on
// Enter or when the box loses focus, and raises TextChanged with the old and new text.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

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

    public class EditableTextBlock : ContentControl
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBlock),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsInEditModeProperty =
            DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(EditableTextBlock),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsInEditModeChanged));

        public static readonly RoutedEvent TextChangedEvent =
            EventManager.RegisterRoutedEvent("TextChanged", RoutingStrategy.Bubble,
                typeof(EditableTextChangedEventHandler), typeof(EditableTextBlock));

        private readonly TextBlock _textBlock = new TextBlock();
        private readonly TextBox _textBox = new TextBox();

        public EditableTextBlock()
        {
            _textBlock.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("Text") { Source = this });
            _textBox.KeyDown += (sender, e) => { if (e.Key == Key.Enter) EndEdit(); };
            _textBox.LostFocus += (sender, e) => EndEdit();
            Content = _textBlock;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsInEditMode
        {
            get { return (bool)GetValue(IsInEditModeProperty); }
            set { SetValue(IsInEditModeProperty, value); }
        }

        public event EditableTextChangedEventHandler TextChanged
        {
            add { AddHandler(TextChangedEvent, value); }
            remove { RemoveHandler(TextChangedEvent, value); }
        }

        private static void OnIsInEditModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EditableTextBlock block = (EditableTextBlock)d;
            if ((bool)e.NewValue)
            {
                block._textBox.Text = block.Text;
                block.Content = block._textBox;
                block.Dispatcher.BeginInvoke(DispatcherPriority.Input, (Action)(() =>
                {
                    block._textBox.Focus();
                    block._textBox.SelectAll();
                }));
            }
            else
            {
                block.Content = block._textBlock;
            }
        }

        /// <summary>The edited text becomes Text (and so the bound source), then TextChanged tells the old and new text.</summary>
        private void EndEdit()
        {
            if (!IsInEditMode)
                return;
            IsInEditMode = false;
            string oldValue = Text;
            Text = _textBox.Text;
            RaiseEvent(new EditableTextChangedEventArgs(TextChangedEvent, oldValue, Text));
        }
    }
}
