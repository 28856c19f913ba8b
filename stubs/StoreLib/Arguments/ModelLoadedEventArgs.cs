// Stand-in for StoreLib's data-request result: the loaded model (or Error) with the request it answers.
using System;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.WebData;

namespace Evvinor.Plugin.StoreLib.Arguments
{
    public class ModelLoadedEventArgs : EventArgs
    {
        public ModelLoadedEventArgs(IContentsStoreModel model, IDataRequestParam dataRequestParam)
        {
            Model = model;
            DataRequestParam = dataRequestParam;
        }

        public IContentsStoreModel Model { get; private set; }

        public IDataRequestParam DataRequestParam { get; private set; }
    }
}
