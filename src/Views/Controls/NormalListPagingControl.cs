/*
 * A templated pager that shows a group of numbered radio buttons between left and right arrows,
 * and reports the chosen page by executing Command with the page number as its parameter. The page
 * count is TotalItemCount divided by ItemCountPerPage, rounded up. Pages are grouped from 1 in
 * steps of PageButtonCount (1–5, 6–10, …), and the final group is cut short at the page count.
 * SelectedPageNumber and the DisplayedPrimaryPageNumber to DisplayedLastPageNumber range are
 * shared state that clicks, property callbacks and the button refresh all read and write. Changes
 * that arrive before OnApplyTemplate only update this state, and the buttons catch up once the
 * template parts exist. The control's IsEnabled follows the command's CanExecute.
 */
using Evvinor.Interface.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;

// The pager's template is the style in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Evvinor.Plugin.MusicStore.Views.Controls
{
    public class NormalListPagingControl : UserControl, ICommandSource, INotifyPropertyChanged
    {
        /// <summary>
        /// The page to select from outside. Its callback moves the selection and the visible group,
        /// but does not execute Command.
        /// </summary>
        public static readonly DependencyProperty PageNumberProperty = DependencyProperty.Register("PageNumber", typeof(int),
            typeof(NormalListPagingControl), new PropertyMetadata(0, OnPageNumberPropertyChanged));

        /// <summary>
        /// How many numbered buttons a group shows. OnApplyTemplate creates exactly this many, and
        /// UpdatePageButtonNumbers indexes that many items.
        /// </summary>
        public static readonly DependencyProperty PageButtonCountProperty = DependencyProperty.Register("PageButtonCount", typeof(int),
            typeof(NormalListPagingControl), new PropertyMetadata(1));

        /// <summary>
        /// Each change recomputes the page count from ItemCountPerPage, so ItemCountPerPage has to
        /// be set before this.
        /// </summary>
        public static readonly DependencyProperty TotalItemCountProperty = DependencyProperty.Register("TotalItemCount", typeof(int),
            typeof(NormalListPagingControl), new PropertyMetadata(-1, OnTotalItemCountPropertyChanged));

        /// <summary>
        /// The style given to every page button generated in OnApplyTemplate.
        /// </summary>
        public static readonly DependencyProperty PageNumberButtonStyleProperty = DependencyProperty.Register("PageNumberButtonStyle", typeof(Style),
            typeof(NormalListPagingControl), new PropertyMetadata(null));

        /// <summary>
        /// Overwritten with the requested page before each Execute, and passed to CanExecute.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(NormalListPagingControl),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(NormalListPagingControl),
            new FrameworkPropertyMetadata(null, OnCommandChanged));

        /// <summary>
        /// Passed only when Command is a RoutedCommand.
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(NormalListPagingControl),
            new FrameworkPropertyMetadata((IInputElement)null));

        /// <summary>
        /// Set when a nonzero TotalItemCount arrives before the template is applied, and cleared by
        /// OnApplyTemplate. While it is set, CalculateDisplayedPageNumber leaves
        /// DisplayedLastPageNumber untouched for pages in the first group.
        /// </summary>
        private bool IsInitializedTotalCount; //resolve a sequence problem between TotalItemCountProperty and TemplateApply
        /// <summary>
        /// True from construction until OnApplyTemplate finishes. Until then, checks and PageNumber
        /// changes only recompute the range and touch neither the buttons nor the command.
        /// </summary>
        private bool IsInitializing;
        private int selectedPageNumber;
        /// <summary>
        /// While true, PageButton_Checked keeps SelectedPageNumber and sends no command, and the
        /// TotalItemCount callback keeps the selection and the range start. Every check resets it
        /// to false.
        /// </summary>
        private bool IsPageNumberChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This pager's handler: AddCommand sets it and Unloaded clears it. CommandManager holds
        /// RoutedCommand CanExecuteChanged handlers weakly, so this reference keeps it alive.
        /// </summary>
        private EventHandler canExecuteChangedHandler;

        private ListBox pageButtonsElement;
        private Button leftButtonElement;
        private Button rightButtonElement;

        static NormalListPagingControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NormalListPagingControl), new FrameworkPropertyMetadata(typeof(NormalListPagingControl)));
        }

        /// <summary>
        /// Every count starts at 1, so the divisions and remainders by PageButtonCount and
        /// ItemCountPerPage have nonzero divisors. A PageButtonCount set in XAML later replaces the
        /// local 1.
        /// </summary>
        public NormalListPagingControl()
        {
            this.ItemCountPerPage = 1;
            this.PageButtonCount = 1;
            this.TotalPageCount = 1;
            this.SelectedPageNumber = 1;
            this.DisplayedPrimaryPageNumber = 1;
            IsInitializing = true;
            this.Loaded += new RoutedEventHandler(pagingControl_Loaded);
            this.Unloaded += new RoutedEventHandler(pagingControl_Unloaded);

        }

        public Style PageNumberButtonStyle
        {
            get
            {
                return (Style)this.GetValue(PageNumberButtonStyleProperty);
            }
            set
            {
                this.SetValue(PageNumberButtonStyleProperty, value);
            }
        }

        public int PageNumber
        {
            get
            {
                return (int)GetValue(PageNumberProperty);
            }
            set
            {
                SetValue(PageNumberProperty, value);
            }
        }

        protected int SelectedPageNumber
        {
            get
            {
                return this.selectedPageNumber;
            }
            set
            {
                this.selectedPageNumber = value;
            }
        }

        protected Button LeftButtonElement
        {
            get
            {
                return leftButtonElement;
            }
            set
            {
                // Replacing the button moves the Click handler with it, so a reapplied template
                // leaves no handler on the old part. The -= works because a new delegate to the
                // same method on the same instance equals the one added.
                if (leftButtonElement != null)
                {
                    leftButtonElement.Click -= new RoutedEventHandler(leftButtonElement_Click);
                }
                leftButtonElement = value;
                if (leftButtonElement != null)
                {
                    leftButtonElement.Click += new RoutedEventHandler(leftButtonElement_Click);
                }
            }
        }

        protected Button RightButtonElement
        {
            get
            {
                return rightButtonElement;
            }
            set
            {
                if (rightButtonElement != null)
                {
                    rightButtonElement.Click -= new RoutedEventHandler(rightButtonElement_Click);
                }
                rightButtonElement = value;
                if (rightButtonElement != null)
                {
                    rightButtonElement.Click += new RoutedEventHandler(rightButtonElement_Click);
                }
            }
        }

        /// <summary>
        /// Its Items are the RadioButtons made in OnApplyTemplate, addressed by their position in
        /// the current group.
        /// </summary>
        private ListBox PageButtonsElement
        {
            get
            {
                return pageButtonsElement;
            }
            set
            {
                pageButtonsElement = value;
            }
        }
        #region command
        [System.ComponentModel.Category("Command Properties")]
        public ICommand Command
        {
            get
            {
                return (ICommand)this.GetValue(CommandProperty);
            }
            set
            {
                this.SetValue(CommandProperty, value);
            }
        }

        [System.ComponentModel.Category("Command Properties")]
        public object CommandParameter
        {
            get
            {
                return this.GetValue(CommandParameterProperty);
            }
            set
            {
                this.SetValue(CommandParameterProperty, value);
            }
        }

        [System.ComponentModel.Category("Command Properties")]
        public IInputElement CommandTarget
        {
            get
            {
                return (IInputElement)this.GetValue(CommandTargetProperty);
            }
            set
            {
                this.SetValue(CommandTargetProperty, value);
            }
        }
        #endregion
        public int TotalItemCount
        {
            get
            {
                return (int)this.GetValue(TotalItemCountProperty);
            }
            set
            {
                this.SetValue(TotalItemCountProperty, value);
            }
        }

        public int PageButtonCount
        {
            get
            {
                return (int)this.GetValue(PageButtonCountProperty);
            }
            set
            {
                this.SetValue(PageButtonCountProperty, value);
            }
        }

        /// <summary>
        /// A plain property that cannot be bound. It is read only when TotalItemCount changes or
        /// the template is applied, and it is used as a divisor.
        /// </summary>
        public int ItemCountPerPage { get; set; }

        /// <summary>
        /// Stays 1 until a nonzero TotalItemCount is set.
        /// </summary>
        protected int TotalPageCount { get; set; }

        /// <summary>
        /// The last page of the visible group. With five buttons and 12 pages, the groups are 1–5,
        /// 6–10 and 11–12.
        /// </summary>
        protected int DisplayedLastPageNumber { get; set; }

        /// <summary>
        /// The first page of the visible group. Groups start at 1, PageButtonCount+1,
        /// 2×PageButtonCount+1 and so on.
        /// </summary>
        protected int DisplayedPrimaryPageNumber { get; set; }

        #region event handler
        /// <summary>
        /// Runs for user clicks and also when UpdatePageButtonNumbers checks a button from code.
        /// Unless IsPageNumberChanged is set, the page is read back from the button text. The group
        /// is then recalculated around it. After initialisation, the buttons are refreshed and
        /// Command is executed with the page as text.
        /// </summary>
        private void PageButton_Checked(object sender, RoutedEventArgs e)
        {

            if (!IsPageNumberChanged)
            {
                if (sender is RadioButton)
                {
                    // The button content is always a page-number string set by OnApplyTemplate or
                    // UpdatePageButtonNumbers, so parsing it recovers the page.
                    this.SelectedPageNumber = int.Parse((sender as RadioButton).Content.ToString());
                }
                else
                {
                    EvvinorLogger.Log("[MS] RadioButton is null.");
                }
            }

            CalculateDisplayedPageNumber(this.SelectedPageNumber);

            if (!IsInitializing)
            {
                UpdatePageButtonNumbers();
                UpdateNextButtonEnable();

                if (!IsPageNumberChanged)
                {
                    RaisePagingInfoChanged(this.SelectedPageNumber.ToString());
                }
            }

            IsPageNumberChanged = false;
        }

        /// <summary>
        /// Jumps to the previous group and selects its last page. With five buttons and pages 6–10
        /// shown, page 5 is selected and 1–5 are shown.
        /// </summary>
        protected virtual void leftButtonElement_Click(object sender, RoutedEventArgs e)
        {
            SelectedPageNumber = DisplayedPrimaryPageNumber - 1;
            DisplayedPrimaryPageNumber = SelectedPageNumber - PageButtonCount + 1;
            DisplayedLastPageNumber = SelectedPageNumber;
            IsPageNumberChanged = true;
            UpdatePageButtonNumbers();
            IsPageNumberChanged = false;
            UpdateNextButtonEnable();
            RaisePagingInfoChanged(this.SelectedPageNumber.ToString());
        }

        /// <summary>
        /// Jumps to the next group and selects its first page, cutting the final group at the page
        /// count. For example, with 12 pages, five buttons and 6–10 shown, page 11 is selected and
        /// 11–12 are shown, because 12 % 5 = 2.
        /// </summary>
        protected virtual void rightButtonElement_Click(object sender, RoutedEventArgs e)
        {
            SelectedPageNumber = DisplayedLastPageNumber + 1;
            DisplayedPrimaryPageNumber = SelectedPageNumber;
            DisplayedLastPageNumber = SelectedPageNumber + PageButtonCount - 1;

            if (IsLastPageList(SelectedPageNumber, TotalPageCount, PageButtonCount))
            {
                int mod = TotalPageCount % PageButtonCount;
                if (mod != 0)
                {
                    DisplayedLastPageNumber = SelectedPageNumber + mod - 1; //reduce 1 to start from 1

                }
            }

            IsPageNumberChanged = true;
            UpdatePageButtonNumbers();
            IsPageNumberChanged = false;
            UpdateNextButtonEnable();
            RaisePagingInfoChanged(this.SelectedPageNumber.ToString());
        }
        #endregion

        #region DependencyObject 메서드
        /// <summary>
        /// Parses the new value through its string form and places the group around it. The buttons
        /// are refreshed only once the template is applied.
        /// </summary>
        public static void OnPageNumberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            NormalListPagingControl myControl;
            if (d is NormalListPagingControl)
            {
                myControl = d as NormalListPagingControl;
            }
            else
            {
                EvvinorLogger.Log("[MS] NormalListPagingControl is null."); return;
            }
            myControl.SelectedPageNumber = int.Parse(args.NewValue.ToString());

            myControl.CalculateDisplayedPageNumber(myControl.SelectedPageNumber);

            if (!myControl.IsInitializing)
            {
                // a button checked here sends no command
                myControl.IsPageNumberChanged = true;
                myControl.UpdatePageButtonNumbers();
                myControl.IsPageNumberChanged = false;
                myControl.UpdateNextButtonEnable();
            }
        }

        public static void OnTotalItemCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            var control = d as NormalListPagingControl;

            if (args.NewValue == null)
            {
                if (control != null)
                {
                    if (!control.IsPageNumberChanged)
                        control.SelectedPageNumber = 1;
                    control.TotalPageCount = 1;
                    control.DisplayedLastPageNumber = 1;
                    control.UpdatePageButtonNumbers();
                    control.UpdateNextButtonEnable();
                }
                return;
            }

            // A count of 0 collapses the pager to a single page, back in the first group.
            if (args.NewValue.ToString() == "" || args.NewValue.ToString() == "0")
            {
                if (control != null)
                {
                    if (!control.IsPageNumberChanged)
                        control.SelectedPageNumber = 1;
                    control.DisplayedPrimaryPageNumber = 1;
                    control.DisplayedLastPageNumber = 1;
                    control.TotalPageCount = 1;
                    control.UpdatePageButtonNumbers();
                    control.UpdateNextButtonEnable();
                }
                return;
            }

            if (control != null)
            {
                // Recorded so that OnApplyTemplate refreshes the buttons if the template has not
                // been applied yet.
                if (control.IsInitializing)
                    control.IsInitializedTotalCount = true;

                control.CalculateTotalPageCount();
                // The selection is clamped to the new last page, and unless IsPageNumberChanged is
                // set, the group becomes the one holding the selection.
                if (control.TotalPageCount < control.SelectedPageNumber)
                {
                    control.SelectedPageNumber = control.TotalPageCount;
                }
                if (!control.IsPageNumberChanged)
                    control.DisplayedPrimaryPageNumber = (control.SelectedPageNumber - 1) / control.PageButtonCount * control.PageButtonCount + 1;
                control.DisplayedLastPageNumber = control.DisplayedPrimaryPageNumber + control.PageButtonCount - 1;
                // For example, 23 items at 10 per page give 3 pages. With five buttons and page 1
                // selected, the final group starts at 1, so the range 1–5 is cut to 1–3.
                if (control.IsLastPageList(control.SelectedPageNumber, control.TotalPageCount, control.PageButtonCount))
                {
                    int mod = control.TotalPageCount % control.PageButtonCount;
                    if (mod != 0)
                    {
                        control.DisplayedLastPageNumber = control.DisplayedPrimaryPageNumber + mod - 1; //reduce 1 to start from 1
                    }
                }


                control.UpdatePageButtonNumbers();
                control.UpdateNextButtonEnable();
            }

        }


        /// <summary>
        /// Moves this control's CanExecuteChanged handler from the old command to the new one.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NormalListPagingControl element = (NormalListPagingControl)d;
            element.HookUpCommand((ICommand)e.OldValue, (ICommand)e.NewValue);
        }

        /// <summary>
        /// Hooks the command again when the pager is loaded after an Unloaded (a tab switch), and
        /// handles the next Unloaded.
        /// </summary>
        private static void pagingControl_Loaded(object sender, RoutedEventArgs e)
        {
            NormalListPagingControl pagingControl = sender as NormalListPagingControl;
            if (pagingControl != null)
            {
                pagingControl.Unloaded -= new RoutedEventHandler(pagingControl_Unloaded);
                pagingControl.Unloaded += new RoutedEventHandler(pagingControl_Unloaded);
                if (pagingControl.Command != null)
                    pagingControl.HookUpCommand(pagingControl.Command, pagingControl.Command);
            }
        }

        /// <summary>
        /// Detaches itself until the next Loaded. Unsubscribes from the command, which keeps its
        /// binding, and empties this pager's handler slot.
        /// </summary>
        private static void pagingControl_Unloaded(object sender, RoutedEventArgs e)
        {
            (sender as FrameworkElement).Unloaded -= new RoutedEventHandler(pagingControl_Unloaded);
            NormalListPagingControl pagingControl = sender as NormalListPagingControl;
            if (pagingControl != null)
            {
                if (pagingControl.Command != null)
                    pagingControl.RemoveCommand(pagingControl.Command, null);
                pagingControl.canExecuteChangedHandler = null;
            }
        }
        #endregion
        #region INotifyPropertyChanged
        public void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        /// <summary>
        /// Enables or disables the whole control from CanExecute, using the last page sent as
        /// CommandParameter, which is null before any page is sent. A RoutedCommand is also given
        /// CommandTarget.
        /// </summary>
        private void CanExecuteChanged(object sender, EventArgs e)
        {
            if (this.Command != null)
            {
                RoutedCommand command = this.Command as RoutedCommand;
                if (command != null)
                {
                    if (command.CanExecute(this.CommandParameter, this.CommandTarget))
                        this.IsEnabled = true;
                    else
                        this.IsEnabled = false;
                }
                else
                {
                    if (this.Command.CanExecute(this.CommandParameter))
                        this.IsEnabled = true;
                    else
                        this.IsEnabled = false;
                }
            }
        }
        #region public, private, protected 메서드

        /// <summary>
        /// The arrows follow the visible group, not the selection. Left is off while the group
        /// starts at page 1, and right is off once the group reaches the last page.
        /// </summary>
        protected virtual void UpdateNextButtonEnable()
        {
            if (LeftButtonElement != null)
            {
                if (DisplayedPrimaryPageNumber <= 1)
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
                if (DisplayedLastPageNumber >= TotalPageCount)
                {
                    RightButtonElement.IsEnabled = false;
                }
                else
                {
                    RightButtonElement.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Pages beyond the first group try the starts PageButtonCount+1, 2×PageButtonCount+1, …
        /// until one covers the page, and the end is trimmed in the final group.
        /// </summary>
        private void CalculateDisplayedPageNumber(int pageNumber)
        {
            if (pageNumber > this.PageButtonCount)
            {
                var multiplier = 0;
                while (true)
                {
                    // For example, with five buttons and page 13, start 6 only covers up to 10, so
                    // 11 is tried next and covers 11–15. With 13 pages, the end becomes 13.
                    DisplayedPrimaryPageNumber = multiplier * this.PageButtonCount + this.PageButtonCount + 1;

                    if (pageNumber <= DisplayedPrimaryPageNumber + this.PageButtonCount - 1)
                        break;
                    else
                        multiplier++;
                }

                DisplayedLastPageNumber = DisplayedPrimaryPageNumber + this.PageButtonCount - 1;

                if (IsLastPageList(pageNumber, this.TotalPageCount, this.PageButtonCount))
                {
                    int mod = this.TotalPageCount % this.PageButtonCount;
                    if (mod != 0)
                    {
                        DisplayedLastPageNumber = DisplayedPrimaryPageNumber + mod - 1; //reduce 1 to start from 1
                        return;
                    }
                }
            }
            else
            {
                // First-group pages always start at 1. The end is set here only while no
                // TotalItemCount is recorded, and a page count of 0 shows one button.
                DisplayedPrimaryPageNumber = 1;
                if (!IsInitializedTotalCount)
                {
                    if (TotalPageCount == 0)
                    {
                        DisplayedLastPageNumber = 1;
                        return;
                    }

                    DisplayedLastPageNumber = DisplayedPrimaryPageNumber + this.PageButtonCount - 1;
                    if (IsLastPageList(pageNumber, this.TotalPageCount, this.PageButtonCount))
                    {
                        int mod = this.TotalPageCount % this.PageButtonCount;
                        if (mod != 0)
                        {
                            DisplayedLastPageNumber = DisplayedPrimaryPageNumber + mod - 1; //reduce 1 to start from 1
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Labels DisplayedLastPageNumber − DisplayedPrimaryPageNumber + 1 buttons from the group
        /// start and hides the rest while keeping their space. For example, a range of 11–12 with
        /// five buttons shows 11 and 12 and hides three.
        /// </summary>
        protected void UpdatePageButtonNumbers()
        {
            int updateCount = DisplayedLastPageNumber - DisplayedPrimaryPageNumber + 1;
            if (PageButtonsElement == null) return;

            for (int i = 0; i < this.PageButtonCount; i++)
            {
                if (PageButtonsElement.Items.Count <= 0) return;
                RadioButton button = PageButtonsElement.Items[i] as RadioButton;
                if (i < updateCount)
                {
                    if (button != null)
                    {
                        button.Visibility = Visibility.Visible;
                        int pageNumber = i + DisplayedPrimaryPageNumber;
                        button.Content = pageNumber.ToString();
                        if (pageNumber == this.SelectedPageNumber)
                        {
                            // Checking the selected page's button raises Checked, which runs
                            // PageButton_Checked.
                            if (button.IsChecked == false)
                            {
                                    button.IsChecked = true;                                
                            }
                        }
                    }
                    else
                    {
                        // A visible slot that is not a RadioButton stops the refresh after a log
                        // call.
                        EvvinorLogger.Log("[MS] RadioButton is null."); return;
                    }
                }
                else
                {
                    if (button != null)
                        button.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// The final group starts just after the largest multiple of pageButtonCount below the page
        /// count. For example, 12 pages and 5 buttons give 11–12, and 10 pages give 6–10. The
        /// result is true when the selected page lies in that range.
        /// </summary>
        protected bool IsLastPageList(int selectedPageNumber, int totalPageNumber, int pageButtonCount)
        {
            int startNumber = 0;
            int lastNumber = totalPageNumber;
            int mod = totalPageNumber % pageButtonCount;
            if (mod == 0)
                startNumber = totalPageNumber - pageButtonCount + 1;
            else
                startNumber = totalPageNumber - mod + 1;

            if (startNumber <= selectedPageNumber && selectedPageNumber <= lastNumber)
                return true;
            else
                return false;
        }
        private void CalculateTotalPageCount()
        {
            this.TotalPageCount = CalculateTotalPageCount(this.TotalItemCount, this.ItemCountPerPage);
        }

        /// <summary>
        /// Ceiling division: 23 items at 10 per page give 3 pages, 20 items give 2, and 0 items
        /// give 0.
        /// </summary>
        private int CalculateTotalPageCount(int totalItemCount, int itemCountPerPage)
        {
            int totalPageCount = 0;
            totalPageCount = totalItemCount / itemCountPerPage;
            int remainder = totalItemCount % itemCountPerPage;
            if (remainder != 0)
                totalPageCount++;

            return totalPageCount;
        }

        /// <summary>
        /// Stores the page in CommandParameter, so later CanExecute calls see it, and then executes
        /// Command. A RoutedCommand also gets CommandTarget. Does nothing when there is no Command.
        /// </summary>
        protected void RaisePagingInfoChanged(int requestPageNumber)
        {
            if (this.Command != null)
            {
                RoutedCommand command = this.Command as RoutedCommand;
                this.CommandParameter = requestPageNumber;
                if (command != null)
                {
                    command.Execute(this.CommandParameter, this.CommandTarget);
                }
                else
                {
                    Command.Execute(this.CommandParameter);
                }
            }
        }

        /// <summary>
        /// The same as the int overload, but with a text parameter. The clicks and checks in this
        /// control call this one, so handlers receive text such as "3".
        /// </summary>
        protected void RaisePagingInfoChanged(string requestPageNumber)
        {
            if (this.Command != null)
            {
                RoutedCommand command = this.Command as RoutedCommand;
                this.CommandParameter = requestPageNumber;
                if (command != null)
                {
                    command.Execute(this.CommandParameter, this.CommandTarget);
                }
                else
                {
                    Command.Execute(this.CommandParameter);
                }
            }
        }

        /// <summary>
        /// Refreshes page count, buttons and arrows for a TotalItemCount that arrived before the
        /// template.
        /// </summary>
        private void UpdateTotalCount()
        {
            this.CalculateTotalPageCount();
            this.UpdatePageButtonNumbers();
            this.UpdateNextButtonEnable();
        }
        #endregion
        #region apply template
        /// <summary>
        /// Looks up the optional parts "ui_lbxPageButtons", "ui_btnLeft" and "ui_btnRight", and
        /// starts both arrows disabled. It then fills the ListBox with PageButtonCount radio
        /// buttons labelled 1 to N, of which only the first is visible.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.PageButtonsElement = this.GetTemplateChild("ui_lbxPageButtons") as ListBox;

            this.LeftButtonElement = this.GetTemplateChild("ui_btnLeft") as Button;
            this.RightButtonElement = this.GetTemplateChild("ui_btnRight") as Button;

            if (LeftButtonElement != null)
                LeftButtonElement.IsEnabled = false;

            if (RightButtonElement != null)
                RightButtonElement.IsEnabled = false;

            if (PageButtonsElement != null)
            {
                for (int i = 0; i < PageButtonCount; i++)
                {
                    RadioButton pageButton = new RadioButton();
                    pageButton.Content = (i + 1).ToString();
                    pageButton.Checked += new RoutedEventHandler(PageButton_Checked);
                    pageButton.Style = this.PageNumberButtonStyle;
                    if (i == 0)
                    {
                        pageButton.Visibility = Visibility.Visible;
                        // Checking this button runs PageButton_Checked while IsInitializing is
                        // still true. Unless IsPageNumberChanged is set, that makes page 1 the
                        // selection without sending a command.
                        pageButton.IsChecked = true;
                    }
                    else
                    {
                        pageButton.Visibility = Visibility.Hidden;
                    }
                    if (PageButtonsElement != null)
                        PageButtonsElement.Items.Add(pageButton);
                }
            }

            if (this.IsInitializedTotalCount)
            {
                this.UpdateTotalCount();
                this.IsInitializedTotalCount = false;
            }

            // From here on, page changes refresh the buttons and clicks execute the command.
            this.IsInitializing = false;
        }
        #endregion
        #region command
        /// <summary>
        /// The old handler is removed before the new one is added, so the control stops listening
        /// to a command it no longer holds.
        /// </summary>
        private void HookUpCommand(ICommand oldCommand, ICommand newCommand)
        {
            // if oldCommand is not null, then we need to remove the handlers/disconnect
            if (oldCommand != null)
            {
                RemoveCommand(oldCommand, newCommand);
            }
            AddCommand(oldCommand, newCommand);
        }

        private void RemoveCommand(ICommand oldCommand, ICommand newCommand)
        {
            EventHandler handler = new EventHandler(CanExecuteChanged);
            oldCommand.CanExecuteChanged -= handler;
        }

        private void AddCommand(ICommand oldCommand, ICommand newCommand)
        {
            EventHandler handler = new EventHandler(CanExecuteChanged);
            canExecuteChangedHandler = handler;
            if (newCommand != null)
            {
                newCommand.CanExecuteChanged += canExecuteChangedHandler;
            }
        }
        #endregion
    }
}
