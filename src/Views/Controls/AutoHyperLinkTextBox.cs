/*
 * Shows text in a RichTextBox with web addresses turned into link elements. Setting Text runs
 * OnTextChanged, which builds a new Document from ConvertToHyperLinkTextBlock. That method
 * produces one paragraph in which each regex match becomes a blue HyperLinkTextBlock inside an
 * InlineUIContainer, and the text around the matches becomes plain Runs.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    public class AutoHyperLinkTextBox : RichTextBox
    {
        /// <summary>
        /// Defaults to the empty string; each change goes through OnTextChanged, the only place
        /// Document is rebuilt.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
                            DependencyProperty.Register("Text", typeof(string), typeof(AutoHyperLinkTextBox),
                            new FrameworkPropertyMetadata(string.Empty, OnTextChanged));


        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        static AutoHyperLinkTextBox()
        {
            // Points the default style key at RichTextBox, so the control takes the RichTextBox
            // theme style rather than needing one of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AutoHyperLinkTextBox), new FrameworkPropertyMetadata(typeof(RichTextBox)));
        }

        public AutoHyperLinkTextBox()
            : base()
        {
            // Lets embedded UI elements in the document receive mouse input; without it the link
            // elements would not react to clicks.
            IsDocumentEnabled = true;
        }


        FlowDocument ConvertToHyperLinkTextBlock(string text)
        {
            Paragraph p = new Paragraph();
            string pattern = string.Empty;
            pattern += @"(((http|https|ftp|mms):\/\/[0-9a-z-]+(\.[_0-9a-z-])+(:[0-9]{2,4})?\/?)([\.~_0-9a-z-]+\/?)*(\S+\.[_0-9a-z]+\??)?([_0-9a-z#&=-]+)*)|((www+(\.[_0-9a-z-])+(:[0-9]{2,4})?\/?)([\.~_0-9a-z-]+\/?)*(\S+\.[_0-9a-z]+\??)?([_0-9a-z#&=-]+)*)";

            Regex regEx = new Regex(pattern, RegexOptions.Compiled | RegexOptions.IgnoreCase);

            Match match = regEx.Match(text);
            if (match.Success)
            {
                int position = 0;

                // Walks the matches in order, with position marking how much of text is already
                // emitted. For example, in a 17-character text with one match at index 4 and
                // length 9, characters 0 to 3 become a Run and position moves to 4. The link then
                // moves position to 13, and after the loop the last four characters become a Run.
                while (true)
                {
                    string preText = string.Empty;
                    // Only the first match can start after position. Later gaps are emitted in the
                    // nextMatch branch, which leaves position equal to the next match's index.
                    // Because position is 0 here, a substring length of match.Index covers exactly
                    // the leading text.
                    if (match.Index > 0 && position < match.Index)
                    {
                        preText = text.Substring(position, match.Index);

                        p.Inlines.Add(new Run(preText));

                        position += match.Index;
                    }

                    HyperLinkTextBlock linkTextBlock = new HyperLinkTextBlock() { Text = match.Value, Foreground = new SolidColorBrush(Colors.Blue) };
                    InlineUIContainer hyperlink = new InlineUIContainer(linkTextBlock);

                    p.Inlines.Add(hyperlink);

                    position += match.Length;

                    Match nextMatch = match.NextMatch();
                    if (nextMatch.Success)
                    {
                        // Adjacent matches leave no gap, so no empty Run is added.
                        if (position < nextMatch.Index)
                        {
                            string middleText = text.Substring(position, nextMatch.Index - position);
                            p.Inlines.Add(new Run(middleText));
                            position += middleText.Length;
                        }
                        match = nextMatch;
                    }
                    else
                    {
                        break;
                    }
                }

                // Adds any text after the last match as a final Run.
                if (position < text.Length)
                {
                    string lastText = text.Substring(position);

                    p.Inlines.Add(new Run(lastText));
                }
            }
            else
            {
                // With no address found, the whole text becomes a single Run.
                p.Inlines.Add(new Run(text));
            }

            return new FlowDocument()
            {
                Blocks = { p }
            };
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Null or whitespace-only text returns early, so the previously built Document stays
            // as it was.
            if (e.NewValue == null || e.NewValue.ToString().Trim() == string.Empty)
                return;

            AutoHyperLinkTextBox link = d as AutoHyperLinkTextBox;

            if (link != null)
            {
                link.Document = link.ConvertToHyperLinkTextBlock(e.NewValue.ToString());
            }
        }
    }
}
