/*
 * A pager whose arrows step one page at a time. The visible group shifts only when a step leaves
 * it, and the arrows are enabled from the selected page rather than from the group. These
 * overrides never execute the command themselves; PageButton_Checked sends it when
 * UpdatePageButtonNumbers checks a button that was not already checked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    public class NormalNextListPagingControl : NormalListPagingControl
    {

        //TotalCountVisibility
        public static readonly DependencyProperty TotalCountVisibilityProperty = DependencyProperty.Register("TotalCountVisibility", typeof(Visibility),
           typeof(NormalNextListPagingControl), new FrameworkPropertyMetadata(Visibility.Visible));

        public Visibility TotalCountVisibility
        {
            set { SetValue(TotalCountVisibilityProperty, value); }
            get { return (Visibility)GetValue(TotalCountVisibilityProperty); }
        }

      
        #region event Handler
        /// <summary>
        /// With five buttons, pages 6–10 shown and page 6 selected, a left step shows 1–5 and
        /// selects 5. From page 8, it simply selects 7.
        /// </summary>
        protected override void leftButtonElement_Click(object sender, RoutedEventArgs e)
        {
            if (this.SelectedPageNumber == this.DisplayedPrimaryPageNumber)
            {
                this.DisplayedPrimaryPageNumber = this.SelectedPageNumber - this.PageButtonCount;
                this.DisplayedLastPageNumber = this.SelectedPageNumber - 1;
            }

            this.SelectedPageNumber -= 1;
            this.UpdatePageButtonNumbers();
            this.UpdateNextButtonEnable();
        }

        /// <summary>
        /// Stepping past the group's last page opens the next group at that page, trimmed at the
        /// end. For example, with 12 pages, five buttons and page 10 selected, page 11 is selected
        /// and 11–12 are shown.
        /// </summary>
        protected override void rightButtonElement_Click(object sender, RoutedEventArgs e)
        {
            if (this.SelectedPageNumber == this.DisplayedLastPageNumber)
            {
                this.SelectedPageNumber += 1;
                this.DisplayedPrimaryPageNumber = this.SelectedPageNumber;
                this.DisplayedLastPageNumber = this.SelectedPageNumber + this.PageButtonCount - 1;
                if (this.IsLastPageList(this.SelectedPageNumber, this.TotalPageCount, this.PageButtonCount))
                {
                    int mod = this.TotalPageCount % this.PageButtonCount;
                    if (mod != 0)
                    {
                        DisplayedLastPageNumber = SelectedPageNumber + mod - 1; //reduce 1 to start from 1
                    }
                }
            }
            else
            {
                this.SelectedPageNumber += 1;
            }

            this.UpdatePageButtonNumbers();
            this.UpdateNextButtonEnable();
        }

        /// <summary>
        /// Left is off only on page 1, and right is off only when the selection equals
        /// TotalPageCount.
        /// </summary>
        protected override void UpdateNextButtonEnable()
        {
            if (LeftButtonElement != null)
            {
                if (this.SelectedPageNumber == 1)
                {
                    LeftButtonElement.IsEnabled = false;
                }
                else
                {
                    LeftButtonElement.IsEnabled = true;
                }
            }

            if (RightButtonElement != null)
            {
                if (this.SelectedPageNumber == this.TotalPageCount)
                {
                    RightButtonElement.IsEnabled = false;
                }
                else
                {
                    RightButtonElement.IsEnabled = true;
                }
            }
        }
        #endregion
    }
}
