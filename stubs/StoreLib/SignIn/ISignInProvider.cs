// Stand-in for StoreLib's sign-in contract: ISignInProvider, its state-change event data, the states, the user.
using System;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.StoreLib.SignIn
{
    public interface ISignInProvider
    {
        bool Login(string userID, string password);

        bool Logout(string userID);

        User GetUserInfo();

        bool GetSignInState();

        bool GetAutoSignInState();

        bool GetIsAdult();

        bool GetEnableUseStreaming();

        bool UpdateBillingInfo(IContentsStoreModel model);

        bool UpdateRegisteredDeviceList(IContentsStoreModel deviceList);

        bool UpdateDeviceInfoForEvvinorHost();

        event EventHandler<SignInStateChangedEventArgs> SignInStateChanged;
    }

    public enum SignInStates
    {
        SignInSuccess,
        SignInFail,
        InvalidUser,
        LogoutSuccess,
        SessionExpired
    }

    public class SignInStateChangedEventArgs : EventArgs
    {
        public SignInStateChangedEventArgs(SignInStates signInState, User userInfo)
        {
            SignInState = signInState;
            UserInfo = userInfo;
        }

        public SignInStates SignInState { get; private set; }

        public User UserInfo { get; private set; }
    }

    public class User
    {
        public string UserID { get; set; }

        public string Password { get; set; }
    }
}
