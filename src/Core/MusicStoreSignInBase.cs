/*
 * Declares the sign-in contract as abstract members: login, logout, user and state queries,
 * billing and device-list updates, and the SignInStateChanged event. A concrete store class must
 * supply all of them, and this class holds no state or logic of its own.
 */
using Evvinor.Plugin.StoreLib.SignIn;
using Evvinor.Plugin.StoreLib.Models;
using System;

namespace Evvinor.Plugin.MusicStore.Core
{
	public abstract class MusicStoreSignInBase: ISignInProvider
	{	
		public abstract bool Login(string userID, string password);
		public abstract bool Logout(string userID);
		public abstract User GetUserInfo();
		public abstract bool GetSignInState();
		public abstract bool GetAutoSignInState();
		public abstract bool GetIsAdult();
		public abstract bool GetEnableUseStreaming();
		public abstract bool UpdateBillingInfo(IContentsStoreModel model);
		public abstract bool UpdateRegisteredDeviceList(IContentsStoreModel deviceList);
		public abstract bool UpdateDeviceInfoForEvvinorHost();
		public abstract event EventHandler<SignInStateChangedEventArgs> SignInStateChanged;
	}
}
