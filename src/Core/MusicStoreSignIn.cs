/*
 * Signs the user in and out against the store server and keeps the sign-in state in three fields.
 * Login rejects empty input, sends the login query and accepts only a Result that parses as true;
 * it then stores the adult and streaming flags and the user, and raises SignInStateChanged. Logout
 * sends the logout query, clears the fields whatever the server answered, always reports
 * LogoutSuccess and returns true. Being signed in means only that _userInfo is not null.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Linq;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Helpers;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.SignIn;

namespace Evvinor.Plugin.MusicStore.Core
{
    /// <summary>
    /// 뮤직 스토어 로그인 제공자.
    /// Signs in at {KTDomainName}/mapping.action?key=Login; the session cookie lands in the shared
    /// CookieHelper.Cookies, so every later data request goes with it. Login raises SignInSuccess or
    /// SignInFail; Logout raises LogoutSuccess, both for the sign-out and for an ended session
    /// (MusicStoreVMBase calls Logout when SessionAvailable answers false).
    /// </summary>
    public class MusicStoreSignIn : MusicStoreSignInBase
    {
        #region Member

        /// <summary>
        /// Null while signed out; GetSignInState and UpdateDeviceInfoForEvvinorHost both depend on
        /// this.
        /// </summary>
        private User _userInfo;
        private bool _isAdult;
        private bool _enableUseStreaming;

        #endregion

        public override event EventHandler<SignInStateChangedEventArgs> SignInStateChanged;

        #region Implement

        public override bool Login(string userID, string password)
        {
            // Empty input fails right away without contacting the server, and still raises
            // SignInFail.
            if (string.IsNullOrEmpty(userID) || string.IsNullOrEmpty(password))
            {
                OnSignInStateChanged(SignInStates.SignInFail, new User { UserID = userID });
                return false;
            }

            XElement login = null;
            try
            {
                // Both values are escaped before going into the query string; for example a
                // password "p&ss" is sent as "p%26ss".
                login = Request(string.Format("key=Login&userId={0}&password={1}", Uri.EscapeDataString(userID), Uri.EscapeDataString(password))).Element("Login");
            }
            catch (Exception ex)
            {
                // Network and XML failures are only logged; login stays null, so they end as an
                // ordinary failed sign-in.
                MusicStoreManager.Instance.Plugin.EvvinorLogger.Log("[MusicStoreSignIn] Login : " + ex.Message);
            }

            bool result;
            // bool.TryParse accepts "true" in any letter case, with surrounding spaces trimmed. A
            // missing Result element, or a value such as "1", counts as a failure.
            if (login == null || !bool.TryParse((string)login.Element("Result"), out result) || !result)
            {
                OnSignInStateChanged(SignInStates.SignInFail, new User { UserID = userID });
                return false;
            }

            // A missing or unreadable flag leaves the field false, because TryParse sets its
            // output to false when it fails.
            bool.TryParse((string)login.Element("IsAdult"), out _isAdult);
            bool.TryParse((string)login.Element("EnableUseStreaming"), out _enableUseStreaming);
            // UserID is taken from the server's answer, not from the typed id. If that element is
            // missing, UserID is null, but the user still counts as signed in.
            _userInfo = new User { UserID = (string)login.Element("UserID"), Password = password };
            OnSignInStateChanged(SignInStates.SignInSuccess, _userInfo);
            return true;
        }

        public override bool Logout(string userID)
        {
            try
            {
                // A failed logout request is only logged; the local state is cleared anyway.
                Request("key=Logout");
            }
            catch (Exception ex)
            {
                MusicStoreManager.Instance.Plugin.EvvinorLogger.Log("[MusicStoreSignIn] Logout : " + ex.Message);
            }

            // When nobody is signed in, the event still carries a user built from the given id.
            User user = _userInfo ?? new User { UserID = userID };
            _userInfo = null;
            _isAdult = false;
            _enableUseStreaming = false;
            OnSignInStateChanged(SignInStates.LogoutSuccess, user);
            return true;
        }

        public override User GetUserInfo()
        {
            return _userInfo;
        }

        public override bool GetSignInState()
        {
            return _userInfo != null;
        }

        public override bool GetAutoSignInState()
        {
            return Properties.Settings.Default.AutoSignInOption;
        }

        public override bool GetIsAdult()
        {
            return _isAdult;
        }

        public override bool GetEnableUseStreaming()
        {
            return _enableUseStreaming;
        }

        /// <summary>
        /// Billing is not rebuilt: no billing information ever arrives.
        /// </summary>
        public override bool UpdateBillingInfo(IContentsStoreModel model)
        {
            return false;
        }

        public override bool UpdateRegisteredDeviceList(IContentsStoreModel deviceList)
        {
            return false;
        }

        /// <summary>
        /// The signed-in user is the host's user from now on.
        /// </summary>
        public override bool UpdateDeviceInfoForEvvinorHost()
        {
            if (_userInfo == null)
                return false;

            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[MusicStoreSignIn] signed in : " + _userInfo.UserID);
            return true;
        }

        #endregion

        #region Helper

        private XElement Request(string query)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(CommonResource.KTDomainName + "/mapping.action?" + query);
            // The shared cookie container sends and keeps the session cookie that later data
            // requests rely on.
            request.CookieContainer = CookieHelper.Cookies;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                // The whole body is read and parsed as XML. A non-XML answer throws, and both
                // callers catch that.
                return XDocument.Parse(reader.ReadToEnd()).Root;
            }
        }

        private void OnSignInStateChanged(SignInStates state, User user)
        {
            EventHandler<SignInStateChangedEventArgs> handler = SignInStateChanged;
            if (handler != null)
            {
                handler(this, new SignInStateChangedEventArgs(state, user));
            }
        }

        #endregion
    }
}
