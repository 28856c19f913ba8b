/*
 * Runs the sign-in popup. The user ID is a bound property, while the password is read from the
 * view's password box only when SignInCommand runs. The constructor fills the ID back in from the
 * settings, decrypting it with the same RijndaelEncryption helper that SignIn uses to encrypt it.
 * Only a successful login changes the settings, and SignIn itself never closes the popup; OnSignIn
 * does that.
 */
using System;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.MusicStore.Views;
using Evvinor.Plugin.StoreLib.Utils;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// 로그인 팝업: signs in through the sign-in provider, keeps the auto sign-in choice and the
    /// encrypted ID and password in the settings, and closes with PopupResult true on success.
    /// </summary>
    public class SignInPopupVM : MusicStorePopupVMBase
    {
        private ICommand _signInCommand;
        private string _userID;
        private bool _isAutoSignIn;
        private string _loginFailMessage;

        public SignInPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
            // Restores the checkbox as it was left by the last successful sign-in.
            IsAutoSignIn = Properties.Settings.Default.AutoSignInOption;
            // SignIn writes SaveIDOption with the same value as AutoSignInOption, so the ID is
            // filled in only when auto sign-in was chosen last time.
            if (Properties.Settings.Default.SaveIDOption && !String.IsNullOrEmpty(Properties.Settings.Default.UserID))
                UserID = new RijndaelEncryption().DecryptStringUnique(Properties.Settings.Default.UserID);
        }

        public string UserID
        {
            get { return _userID; }
            set { _userID = value; OnPropertyChanged("UserID"); }
        }

        public bool IsAutoSignIn
        {
            get { return _isAutoSignIn; }
            set { _isAutoSignIn = value; OnPropertyChanged("IsAutoSignIn"); }
        }

        public string LoginFailMessage
        {
            get { return _loginFailMessage; }
            set { _loginFailMessage = value; OnPropertyChanged("LoginFailMessage"); }
        }

        /// <summary>
        /// 회원가입, 비밀번호 찾기, 회원정보 수정 링크의 주소.
        /// </summary>
        public StoreSetting StoreSetting
        {
            get { return CommonResource.StoreSetting; }
        }

        /// <summary>
        /// The parameter is the popup view: its password box gives the password, and it is closed on success.
        /// </summary>
        public ICommand SignInCommand
        {
            get
            {
                if (_signInCommand == null)
                    _signInCommand = new RelayCommand(param => this.OnSignIn(param));
                return _signInCommand;
            }
        }

        private void OnSignIn(object param)
        {
            // A parameter that is not a SignInPopup does nothing and shows no message.
            SignInPopup view = param as SignInPopup;
            if (view != null && SignIn(view.ui_txtPassword.Password))
                PopupCloseCommand.Execute(view);
        }

        public bool SignIn(string password)
        {
            // On a failed login the settings are left as they were, and the popup stays open
            // showing the message.
            if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().Login(UserID, password))
            {
                LoginFailMessage = "아이디 또는 비밀번호를 확인해 주세요.";
                return false;
            }

            RijndaelEncryption rm = new RijndaelEncryption();
            Properties.Settings.Default.AutoSignInOption = IsAutoSignIn;
            // Both options follow the one checkbox. Leaving it unchecked replaces the stored ID
            // and password with empty strings, so the next popup starts with no ID.
            Properties.Settings.Default.SaveIDOption = IsAutoSignIn;
            Properties.Settings.Default.UserID = IsAutoSignIn ? rm.EncryptStringUnique(UserID) : String.Empty;
            Properties.Settings.Default.UserPwd = IsAutoSignIn ? rm.EncryptStringUnique(password) : String.Empty;
            // Writes the choices to the user's config file, so the next start can restore them.
            Properties.Settings.Default.Save();

            // Clears the message from an earlier failed attempt.
            LoginFailMessage = String.Empty;
            // PopupResult true tells the opener the sign-in worked. Closing is left to OnSignIn,
            // so a direct call to SignIn does not close the popup.
            PopupResult = true;
            return true;
        }
    }
}
