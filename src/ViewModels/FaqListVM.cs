/*
 * Backs a tabbed FAQ list page by keeping the selected category, the search text and the page
 * number, and turning them into a FaqList request whose result arrives in OnModelLoaded. The
 * constructor reads the category from the navigation model and issues the first request. The
 * search and paging commands rebuild the query parameters from the current tab and SearchQuery and
 * request again, while RefreshView repeats the last request unchanged. Switching tabs does not
 * reload in place but navigates to a fresh FaqListView carrying the chosen category name.
 * Selecting a row requests that FAQ's detail, which lands in FaqDetailInfo.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.ViewModels;
using Evvinor.Plugin.StoreLib.WebData;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class FaqListVM : MusicStoreNavigationVMBase, IListPagingVM
    {
        /// <summary>
        /// Builds the first request from the navigation model; a null param only logs, so no tab is
        /// set and nothing is requested.
        /// </summary>
        public FaqListVM(INavigationParam param)
            : base(param)
        {
            this.ViewName = CommonResource.StringResource.MS_RES0039;

            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[FaqListVM] param is null : FaqListVM");
            }
            else
            {
                // Every load starts on page 1 with an empty query; the category is added in the
                // branches below once the tab is known.
                this.CurrentPageNumber = "1";
                UriParameter _parameter = new UriParameter();
                _parameter.Parameters = new Hashtable();
                _parameter.Parameters.Add("query", "");
                // CurrentUriParameter holds the same Hashtable as _parameter, so the category key
                // added below still reaches the request.
                this.CurrentUriParameter = _parameter;
                this.IsFaqListLoading = false;
                // The model's text is compared with each FaqType name, e.g. "Cash" selects
                // FaqType.Cash and sends category "cash"; text that matches no name sets no tab
                // and requests nothing.
                if (param.Model is SingleStringModel)
                {
                    if ((param.Model as SingleStringModel).Content.ToString().Equals(FaqType.All.ToString()))
                    {
                        // Setting CurrentTab also moves SelectedTabIndex to the enum's integer
                        // value.
                        this.CurrentTab = FaqType.All;
                        _parameter.Parameters.Add("category", FaqType.All.ToString().ToLower());
                        // The loading flag is passed by name, taken from a lambda rather than a
                        // literal string, so it follows a rename of the property.
                        this.RequestData(new DataRequestParam(DataRequestTypes.FaqList, this.CurrentUriParameter, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
                    }
                    else if ((param.Model as SingleStringModel).Content.ToString().Equals(FaqType.Cash.ToString()))
                    {
                        this.CurrentTab = FaqType.Cash;
                        _parameter.Parameters.Add("category", FaqType.Cash.ToString().ToLower());
                        this.RequestData(new DataRequestParam(DataRequestTypes.FaqList, this.CurrentUriParameter, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
                    }
                    else if ((param.Model as SingleStringModel).Content.ToString().Equals(FaqType.Download.ToString()))
                    {
                        this.CurrentTab = FaqType.Download;
                        _parameter.Parameters.Add("category", FaqType.Download.ToString().ToLower());
                        this.RequestData(new DataRequestParam(DataRequestTypes.FaqList, this.CurrentUriParameter, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
                    }
                    else if ((param.Model as SingleStringModel).Content.ToString().Equals(FaqType.Music.ToString()))
                    {
                        this.CurrentTab = FaqType.Music;
                        _parameter.Parameters.Add("category", FaqType.Music.ToString().ToLower());
                        this.RequestData(new DataRequestParam(DataRequestTypes.FaqList, this.CurrentUriParameter, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
                    }
                    else if ((param.Model as SingleStringModel).Content.ToString().Equals(FaqType.Service.ToString()))
                    {
                        this.CurrentTab = FaqType.Service;
                        _parameter.Parameters.Add("category", FaqType.Service.ToString().ToLower());
                        this.RequestData(new DataRequestParam(DataRequestTypes.FaqList, this.CurrentUriParameter, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
                    }
                    else if ((param.Model as SingleStringModel).Content.ToString().Equals(FaqType.Error.ToString()))
                    {
                        this.CurrentTab = FaqType.Error;
                        _parameter.Parameters.Add("category", FaqType.Error.ToString().ToLower());
                        this.RequestData(new DataRequestParam(DataRequestTypes.FaqList, this.CurrentUriParameter, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
                    }
                }
                else
                {
                    // A model of any other type falls back to the All tab with category "all".
                    this.CurrentTab = FaqType.All;
                    _parameter.Parameters.Add("category", "all");
                    this.RequestData(new DataRequestParam(DataRequestTypes.FaqList, this.CurrentUriParameter, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
                }
            }
        }

        #region Command
        /// <summary>
        /// Created once on first read and reused, so every binding gets the same command instance.
        /// </summary>
        private ICommand _selectTabCommand;
        public ICommand SelectTabCommand
        {
            get
            {
                if (this._selectTabCommand == null)
                {
                    this._selectTabCommand = new RelayCommand((param) =>
                    {
                        this.OnSelectTab(param);
                    });
                }
                return _selectTabCommand;
            }
        }

        /// <summary>
        /// Re-selecting the current tab does nothing; another tab navigates to a new FaqListView
        /// whose constructor maps the name back to a FaqType, so the list restarts at page 1 with
        /// an empty query.
        /// </summary>
        private void OnSelectTab(object param)
        {
            // Both sides are compared as strings, so param must be non-null and carry the exact
            // FaqType name, e.g. "Music".
            if (!this.CurrentTab.ToString().Equals(param.ToString()))
            {
                NavigateView(MusicStoreViewTypes.FaqListView, new SingleStringModel(param.ToString()));
            }
        }

        private ICommand _searchCommand;
        public ICommand SearchCommand
        {
            get
            {
                if (this._searchCommand == null)
                {
                    this._searchCommand = new RelayCommand((param) =>
                    {
                        this.OnSearch(param);
                    });
                }
                return _searchCommand;
            }
        }

        /// <summary>
        /// A new search always goes back to page 1 and keeps the current tab as its category.
        /// </summary>
        private void OnSearch(object param)
        {
            this.CurrentPageNumber = "1";
            UriParameter _parameter = new UriParameter();
            _parameter.Parameters = new Hashtable();
            _parameter.Parameters.Add("category", this.CurrentTab.ToString().ToLower());
            // SearchQuery is still null if nothing was typed, and it is sent as is, unlike the
            // empty string the constructor sends.
            _parameter.Parameters.Add("query", this.SearchQuery);
            this.CurrentUriParameter = _parameter;
            this.RequestData(new DataRequestParam(DataRequestTypes.FaqList, this.CurrentUriParameter, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
        }

        private ICommand _listPagingChangedCommand;
        public ICommand ListPagingChangedCommand
        {
            get
            {
                if (this._listPagingChangedCommand == null)
                {
                    this._listPagingChangedCommand = new RelayCommand((param) =>
                     {
                         this.OnListPagingChanged(param);
                     });
                }
                return this._listPagingChangedCommand;
            }
        }

        /// <summary>
        /// Sets the requested page and reloads; a param that is not a string leaves
        /// CurrentPageNumber unchanged, so the same page is fetched again.
        /// </summary>
        public void OnListPagingChanged(object param)
        {
            string _pageNo = param as string;
            if (_pageNo != null)
            {
                this.CurrentPageNumber = _pageNo;
            }
            // The parameters are rebuilt from the current tab and SearchQuery, so the new page is
            // fetched for whatever text SearchQuery holds at this moment.
            UriParameter _parameter = new UriParameter();
            _parameter.Parameters = new Hashtable();
            _parameter.Parameters.Add("category", this.CurrentTab.ToString().ToLower());
            _parameter.Parameters.Add("query", this.SearchQuery);
            this.CurrentUriParameter = _parameter;
            this.RequestData(new DataRequestParam(DataRequestTypes.FaqList, this.CurrentUriParameter, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
        }

        /// <summary>
        /// Repeats the last request exactly, reusing CurrentUriParameter and CurrentPageNumber as
        /// left by the constructor, a search or a page change.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();
            this.RequestData(new DataRequestParam(DataRequestTypes.FaqList, this.CurrentUriParameter, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
        }
        #endregion

        /// <summary>
        /// Routes each finished request by its type; an Error model from any request marks the
        /// whole view as failed and skips the assignment.
        /// </summary>
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            if (args.Model is Error)
            {
                this.IsFailToLoadView = true;
                return;
            }

            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                case DataRequestTypes.FaqList:
                    // The as cast leaves FaqList null if the model is of another type.
                    FaqList = args.Model as FaqList;
                    break;
                case DataRequestTypes.FaqDetail:
                    FaqDetailInfo = args.Model as Faq;
                    break;
            }
        }

        /// <summary>
        /// Reacts only to SelectionChangedEventArgs with at least one added item; a pure
        /// deselection keeps the detail already shown.
        /// </summary>
        public override void ItemSelectionChangedCommand_Execute(object sender)
        {
            if (sender != null && sender is SelectionChangedEventArgs)
            {
                SelectionChangedEventArgs _selectionArgs = sender as SelectionChangedEventArgs;
                if (_selectionArgs.AddedItems.Count > 0)
                {
                    // Only the first added item is used as the request model, and the reply comes
                    // back through OnModelLoaded into FaqDetailInfo. No loading flag name is
                    // passed for this request.
                    this.RequestData(new DataRequestParam(DataRequestTypes.FaqDetail, (_selectionArgs.AddedItems[0] as Faq)));
                }
            }
        }

        public override string ContentsType { get { return "private"; } }

        #region For Binding

        /// <summary>
        /// Kept as a string because it goes straight into DataRequestParam and OnListPagingChanged
        /// accepts a page only as a string.
        /// </summary>
        private string _currentPageNumber;
        public string CurrentPageNumber
        {
            get { return this._currentPageNumber; }
            set
            {
                this._currentPageNumber = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.CurrentPageNumber));
            }
        }

        /// <summary>
        /// Named as the loading flag of every FaqList request.
        /// </summary>
        private bool _isFaqListLoading;
        public bool IsFaqListLoading
        {
            get { return this._isFaqListLoading; }
            set
            {
                this._isFaqListLoading = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.IsFaqListLoading));
            }
        }

        private FaqType _currentTab;
        public FaqType CurrentTab
        {
            get { return this._currentTab; }
            set
            {
                this._currentTab = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.CurrentTab));
                // Keeps the tab control in step by using the enum's integer value as the index, so
                // tab order has to follow FaqType's values.
                this.SelectedTabIndex = (int)this._currentTab;
            }
        }

        private FaqList _faqList;
        public FaqList FaqList
        {
            get { return this._faqList; }
            set
            {
                this._faqList = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.FaqList));
            }
        }

        /// <summary>
        /// Filled by the FaqDetail request started on row selection.
        /// </summary>
        private Faq _faqDetailInfo;
        public Faq FaqDetailInfo
        {
            get { return this._faqDetailInfo; }
            set
            {
                this._faqDetailInfo = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.FaqDetailInfo));
            }
        }

        private int _selectedTabIndex;
        public int SelectedTabIndex
        {
            get { return this._selectedTabIndex; }
            set
            {
                this._selectedTabIndex = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => SelectedTabIndex));
            }
        }

        /// <summary>
        /// Read by both the search and paging commands when they rebuild the query.
        /// </summary>
        private string _searchQuery;
        public string SearchQuery
        {
            get { return this._searchQuery; }
            set
            {
                this._searchQuery = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.SearchQuery));
            }
        }

        /// <summary>
        /// Holds the parameters of the last request so RefreshView can repeat it; setting it raises
        /// no change notification.
        /// </summary>
        public UriParameter CurrentUriParameter { get; set; }

        #endregion
    }
}
