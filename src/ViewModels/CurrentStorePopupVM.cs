/*
 * Lets the user pick the store country from continents that hold country lists, and reports a
 * change through PopupResult. RequestInitializingData asks for the CountryList data. OnModelLoaded
 * stores the returned ContinentList, then sets CountryCode to its current code. Each CountryCode
 * assignment runs OnSetCurrentCountry, which walks the continents to place ContinentSelectedIndex
 * and the nation position of the matching country, and restarts the read counter behind
 * NationSelectedIndex. Choosing a different country through NationSelectedCommand updates
 * CountryCode and sets PopupResult to true.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;
    using Evvinor.Interface.Util;
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.WebData;

    /// <summary>
    /// 국가설정 Popup ViewModel입니다.
    /// </summary>
    public class CurrentStorePopupVM : MusicStorePopupVMBase
    {
        #region Private member variables
         private ICommand _nationSelectedCommand;

        private ContinentList _continentList;
        private int _continentSelectedIndex;
        private int _nationSelectedIndex;
        private string _countryCode;  
        /// <summary>
        /// Counts reads of NationSelectedIndex since the last OnSetCurrentCountry. The getter
        /// compares it with ContinentSelectedIndex to decide what to return.
        /// </summary>
        private int currentIndex;
        #endregion

        #region Constructor
        /// <summary>
        /// 국가 설정 팝업의 Constructor
        /// </summary>
        /// <param name="popupTitle">팝업 타이틀</param>
        /// <param name="hasCloseButton">Close Button 여부.</param>
        /// <param name="isFullScreenMode">전체화면 Mode 여부</param>
        /// <param name="isCenterScreen">가운데 화면 Mode 여부</param>
        public CurrentStorePopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {          
        }
        #endregion Constructor

        #region ICommand 
        /// <summary>
        /// 국가 Select Command
        /// </summary>
        public ICommand NationSelectedCommand
        {
            get
            {
                _nationSelectedCommand = _nationSelectedCommand ?? new RelayCommand((param) => this.OnNationSelected(param));
                return _nationSelectedCommand;
            }
        }

        #region ICommand Handler

        private void OnNationSelected(object param)
        {
            // A parameter that is not a Country becomes null here and is only logged.
            Country country = param as Country;

            if (country == null)
            {
                EvvinorLogger.Log("[MS] country is null.");
                return;
            }

            // Picking the country that is already current leaves PopupResult untouched, so nothing
            // is reported for a non-change.
            if (this.CountryCode.Equals(country.CountryCode))
            {
                return;
            }   

            // CountryCode is set first so the continent and nation positions are recomputed before
            // the result is reported.
            this.CountryCode = country.CountryCode;

            this.PopupResult = true;
        }
        #endregion ICommand Handler

        #endregion ICommand
          
        #region Properties
        /// <summary>
        /// Continents List
        /// </summary>
        public ContinentList ContinentList
	    {
		    get 
            { 
                return _continentList;
            }
		    set 
            { 
                _continentList = value;
                this.OnPropertyChanged("ContinentList");
            }
	    }

        /// <summary>
        /// 나라가 있는 대륙의 Index.
        /// </summary>
        public int ContinentSelectedIndex
	    {
		    get 
            { 
                return _continentSelectedIndex;
            }
		    set 
            { 
                _continentSelectedIndex = value;
                this.OnPropertyChanged("ContinentSelectedIndex");
            }
	    }

        /// <summary>
        /// 대륙별 나라 Index (대륙을 하나의 바구니로 본다.)
        /// </summary>
        public int NationSelectedIndex
	    {
		    get 
            { 
                // Each read advances currentIndex, so the answer depends on how many reads came
                // before it. With ContinentSelectedIndex 2 after a reset, the first two reads
                // return -1, the third returns the stored nation index, and later reads return -1
                // again. Only one read per reset gets the real index.
                if (currentIndex == ContinentSelectedIndex)
                {
                    ++currentIndex;

                    return _nationSelectedIndex;
                }

                ++currentIndex;

                return -1; 
            }
		    set 
            { 
                _nationSelectedIndex = value;
                this.OnPropertyChanged("NationSelectedIndex");
            }
	    }

        /// <summary>
        /// 선택한 국가 코드값
        /// </summary>
        public string CountryCode 
        {
            get
            {
                return _countryCode;
            }

            set
            {
                _countryCode = value;

                // The positions are recomputed by walking ContinentList, so ContinentList must
                // already be assigned before CountryCode is set.
                OnSetCurrentCountry(_countryCode);

                this.OnPropertyChanged("CountryCode");
            }
        }
        #endregion Properties
        
         #region Region Override Methods
        /// <summary>
        /// 초기화 Data 요청.
        /// </summary>
        protected override void RequestInitializingData()
        {
            base.RequestInitializingData();

            // The reply comes back to OnModelLoaded as a ContinentList.
            RequestData(new DataRequestParam(DataRequestTypes.CountryList, null));
        }

        /// <summary>
        /// Request간 ViewModel에서 Handle한 ModelLoadedEventHandler.
        /// ViewModel별로 Override해서 추가적인 처리를 한다.
        /// </summary>
        /// <param name="args"></param>
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            DataRequestTypes reqType = (DataRequestTypes)args.DataRequestParam.DataRequestType;

            if (reqType == DataRequestTypes.CountryList && args.Model is ContinentList)
            {
                this.ContinentList = args.Model as ContinentList;
                // ContinentList is assigned first because the CountryCode setter walks
                // ContinentList.Continents.
                this.CountryCode = this.ContinentList.CurrnetCountryCode;
            }
        }

        #endregion Region Override Methods      

        #region private member methods  
        private void OnSetCurrentCountry(string countryCode)
        {
            // Scanning starts at the first continent and its first country. Resetting currentIndex
            // also restarts the NationSelectedIndex read sequence.
            this.ContinentSelectedIndex = 0;
            _nationSelectedIndex = 0;
            currentIndex = 0;

            foreach (var continent in this.ContinentList.Continents)
            {
                // A continent with no CountryList still takes up one continent position.
                if (continent.CountryList != null)
                {
                    foreach (var country in continent.CountryList.Countrys)
                    {
                        // On a match the method returns with both positions pointing at the
                        // country. For example, continents [x, y] and [z, w] with code w end at
                        // continent 1, nation 1.
                        if (countryCode.Equals(country.CountryCode))
                        {
                            return;
                        }

                        ++_nationSelectedIndex;
                    }
                }
                                                      
                // Moving to the next continent restarts the nation count, and each increment
                // raises a ContinentSelectedIndex change. If nothing matches,
                // ContinentSelectedIndex ends equal to the number of continents and the nation
                // index is 0.
                ++this.ContinentSelectedIndex;
                _nationSelectedIndex = 0;
            }
        }           
        #endregion private member methods
    }
}
