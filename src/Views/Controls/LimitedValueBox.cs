/*
 * A TextBox for whole numbers with an optional maximum. Keys are filtered before they reach the
 * text. Every text change is capped and normalised, and anything that cannot be parsed becomes 0.
 * Each change is pushed straight to the binding source, and leaving the box trims the value to
 * tens.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    /// <summary>
    /// TextBox visible input number between 0 and MaximumValue.
    /// User cannot input number longer then Length of MaximumValue.
    /// But, User cannot input number bigger then MaximumValue.
    /// If User want set is value to bigger number then MaximumValue property, change MaximumValue property with bigger number.
    /// </summary>
	public class LimitedValueBox : TextBox
	{
		public static readonly DependencyProperty MaximumValueProperty =
			DependencyProperty.Register("MaximumValue",
			typeof(string),
			typeof(LimitedValueBox),
            new PropertyMetadata(string.Empty, OnMaximumValuePropertyChanged));  

		/// <summary>
		/// A raw copy of MaximumValue read by OnTextChanged. It stays null, meaning no cap, until
		/// the property first changes, and its commas are removed on first use.
		/// </summary>
		private string _maximumValue;        
		
        public string MaximumValue
		{
			get
			{
				return (string)GetValue(MaximumValueProperty);
			}
			set
			{
				SetValue(MaximumValueProperty, value);
			}
		}
		public LimitedValueBox()
		{
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);

			// Digits on either row, and the period, pass only when no modifier is held, so
			// Shift+digit symbols are blocked. Any other key passes only if it is an editing or
			// navigation key, or carries a modifier other than Shift alone, such as Ctrl+V.
			bool isNumPad = (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
					   || e.Key == Key.Decimal;
			bool isNumeric = (e.Key >= Key.D0 && e.Key <= Key.D9)
						  || e.Key == Key.OemPeriod;
			
			if (isNumeric || isNumPad)
			{
				// Block invalid numeric input
				if (Keyboard.Modifiers != ModifierKeys.None)
				{
					e.Handled = true;
					return;
				}
			}

			bool isControl = (Keyboard.Modifiers != ModifierKeys.None &&
							 Keyboard.Modifiers != ModifierKeys.Shift)
						  || e.Key == Key.Back
						  || e.Key == Key.Delete
						  || e.Key == Key.Insert
						  || e.Key == Key.Down
						  || e.Key == Key.Left
						  || e.Key == Key.Right
						  || e.Key == Key.Up
						  || e.Key == Key.Tab
						  || e.Key == Key.Next
						  || e.Key == Key.Prior
						  || e.Key == Key.Enter
						  || e.Key == Key.Return
						  || e.Key == Key.Escape
						  || e.Key == Key.Home
						  || e.Key == Key.End;

			e.Handled = !isControl && !isNumPad && !isNumeric;
		}

         

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);

            BindingExpression be = GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateSource();
            }
            int resultvalue = 0;
            if (int.TryParse(Text, out resultvalue))
            {
                // Integer division truncates toward zero, so 127 becomes 120 and -37 becomes -30.
                // A changed Text runs OnTextChanged again, which sends the trimmed value to the
                // source.
                Text = (Math.Round((int.Parse(Text)) / 10 + 0.0000000000000001) * 10).ToString();
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
		{
			base.OnTextChanged(e);

			// The source is updated on every change, not only when focus is lost.
			BindingExpression be = GetBindingExpression(TextBox.TextProperty);
			if (be != null)
			{
				be.UpdateSource();
			}
			// check Maximum value

            var intvalue = 0;
            if (!string.IsNullOrEmpty(_maximumValue))
			{
                // Removing commas lets a formatted maximum such as "1,000" compare as 1000.
                _maximumValue = _maximumValue.Replace(",", string.Empty);
				if (int.TryParse(Text, out intvalue) && intvalue > int.Parse(_maximumValue))
				{
					Text = _maximumValue;
          
                    SelectAll();                    
				}
			}

			// Leading zeros are dropped, so "007" becomes "7". Empty text, a period or a number
			// beyond the int range becomes a selected "0", which the next digit replaces. Each
			// assignment of different text re-enters this method.
			if (int.TryParse(Text, out intvalue))
			{
                if (intvalue == 0)
                {
                    Text = "0";
                    SelectAll();

                }
                else
                {
                    Text = intvalue.ToString();

                    CaretIndex = Text.Length;
                }


                
			}
			else
			{
                Text = "0";
                SelectAll();                
			}
		}

		/// <summary>
		/// A null new value is ignored and the previous cap stays. The string is stored without
		/// parsing and only takes effect at the next text change. Exactly "0" makes the box
		/// read-only.
		/// </summary>
		public static void OnMaximumValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
		{
			if (args.NewValue == null)
			{
				return;
			}
			var box = (LimitedValueBox)d;
			box._maximumValue = args.NewValue.ToString();

            box.IsReadOnly = args.NewValue as string == "0";
			
		}
	}
}
