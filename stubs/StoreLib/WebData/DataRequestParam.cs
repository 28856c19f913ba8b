// Stand-in for StoreLib's data request parameters: IDataRequestParam, DataRequestParam, CustomListDataRequestParam.
using System;
using Evvinor.Plugin.StoreLib.Interfaces;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.StoreLib.WebData
{
    public interface IDataRequestParam
    {
        Enum DataRequestType { get; }

        IContentsStoreModel Model { get; }
    }

    public class DataRequestParam : IDataRequestParam
    {
        public DataRequestParam(Enum dataRequestType)
            : this(dataRequestType, null, null)
        {
        }

        public DataRequestParam(Enum dataRequestType, IContentsStoreModel model)
            : this(dataRequestType, model, null)
        {
        }

        public DataRequestParam(Enum dataRequestType, IContentsStoreModel model, string pageNumber)
        {
            DataRequestType = dataRequestType;
            Model = model;
            PageNumber = pageNumber;
        }

        public Enum DataRequestType { get; private set; }

        public IContentsStoreModel Model { get; private set; }

        public string PageNumber { get; private set; }

        /// <summary>
        /// Appended to the request URL (e.g. the chosen sort).
        /// </summary>
        public ITailModel TailModel { get; set; }
    }

    public class CustomListDataRequestParam : DataRequestParam
    {
        public CustomListDataRequestParam(Enum dataRequestType, IContentsStoreModel model, string pageNumber, IContentsStoreModel customSettingInfo)
            : base(dataRequestType, model, pageNumber)
        {
            CustomSettingInfo = customSettingInfo;
        }

        public IContentsStoreModel CustomSettingInfo { get; private set; }
    }
}
