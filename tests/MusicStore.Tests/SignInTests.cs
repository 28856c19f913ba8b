/*
 * Watches the shared sign-in provider: the constructor hooks SignInStateChanged and records every
 * state into _states, which each test compares with the sequence it expects. Dispose unhooks,
 * signs out if still signed in and clears the saved auto sign-in settings, so the next test starts
 * signed out with nothing stored. The server's own view of the session is checked with a
 * SessionAvailable request, and EndSessionOnServer logs out over HTTP with the plug-in's cookies
 * so the server ends the session while the plug-in still believes it is signed in. SessionWatchVM
 * signals when a session check has come back to a view model.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Threading;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Helpers;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.SignIn;
using Evvinor.Plugin.StoreLib.WebData;
using Xunit;

namespace MusicStore.Tests
{
    /// <summary>
    /// Sign-in through the popup's view model and the plug-in's own provider against the store stand-in
    /// (user tester / secret1). MusicStoreMainVM can't be created under Mono (PlaylistManager.Init loads
    /// MusicStorePlaylistManager, which has a PresentationFramework field), so its AutoSignInProcess and
    /// SignOutCommand are reached here by their nearest paths: GetAutoLoginUserInfo + Login, and Logout.
    /// </summary>
    [Collection("store")]
    public class SignInTests : IDisposable
    {
        private readonly StoreFixture _store;
        private readonly ISignInProvider _signIn;
        /// <summary>
        /// Locked in both writer and reader because the event can be raised on request threads.
        /// </summary>
        private readonly List<SignInStates> _states = new List<SignInStates>();

        public SignInTests(StoreFixture store)
        {
            _store = store;
            _signIn = MusicStoreManager.Instance.CPInfo.GetSignInProvider();
            // Hooked per test instance, so _states holds only the states raised during this test.
            _signIn.SignInStateChanged += OnSignInStateChanged;
        }

        public void Dispose()
        {
            _signIn.SignInStateChanged -= OnSignInStateChanged;
            // Signs out only when signed in, so a failed sign-in doesn't end with an extra
            // sign-out.
            if (_signIn.GetSignInState())
                _signIn.Logout(string.Empty);
            Settings["AutoSignInOption"] = false;
            Settings["SaveIDOption"] = false;
            Settings["UserID"] = string.Empty;
            Settings["UserPwd"] = string.Empty;
            // Save persists the cleared values, so a later Reload can't bring back this test's
            // saved ID or password.
            Settings.Save();
        }

        [Fact]
        public void GoodSignInRaisesSuccessAndClosesThePopup()
        {
            SignInPopupVM popup = NewPopup();
            popup.UserID = "tester";

            // The password is passed to SignIn directly; only the ID goes through the popup's
            // property.
            Assert.True(popup.SignIn("secret1"));

            // A single SignInSuccess event, with no failure before it.
            Assert.Equal(new[] { SignInStates.SignInSuccess }, _states.ToArray());
            Assert.True(_signIn.GetSignInState());
            Assert.Equal("tester", _signIn.GetUserInfo().UserID);
            Assert.False(_signIn.GetIsAdult());
            // The test account is not adult and has no streaming right.
            Assert.False(_signIn.GetEnableUseStreaming());
            Assert.True(popup.PopupResult);
            // The server holds a live session for the signed-in user.
            Assert.Equal("true", SessionAvailable());
            // Without auto sign-in the password is not kept in the settings.
            Assert.Equal(string.Empty, Settings["UserPwd"]);
        }

        [Fact]
        public void WrongPasswordAndEmptyIDAreRefused()
        {
            SignInPopupVM popup = NewPopup();
            popup.UserID = "tester";
            // A wrong password fails and leaves a message for the popup to show.
            Assert.False(popup.SignIn("wrong"));
            Assert.False(string.IsNullOrEmpty(popup.LoginFailMessage));

            popup = NewPopup();
            popup.UserID = string.Empty;
            // An empty ID is refused even with the right password, also with a message.
            Assert.False(popup.SignIn("secret1"));
            Assert.False(string.IsNullOrEmpty(popup.LoginFailMessage));

            // Two SignInFail events, one for each attempt, and no success between them.
            Assert.Equal(new[] { SignInStates.SignInFail, SignInStates.SignInFail }, _states.ToArray());
            Assert.False(_signIn.GetSignInState());
            Assert.Null(popup.PopupResult);
            Assert.Equal("false", SessionAvailable());
        }

        [Fact]
        public void SavedSettingsSignInAutomatically()
        {
            SignInPopupVM popup = NewPopup();
            popup.UserID = "tester";
            // With auto sign-in on, a successful sign-in stores the ID and password in the
            // settings.
            popup.IsAutoSignIn = true;
            Assert.True(popup.SignIn("secret1"));
            // Signing out keeps what was saved for the next start.
            _signIn.Logout(string.Empty);

            Settings.Reload();
            // Reload re-reads the persisted values; the stored password is not the plain text
            // typed in.
            Assert.NotEqual("secret1", Settings["UserPwd"]);
            Assert.True(_signIn.GetAutoSignInState());
            // A new popup comes up with the saved ID filled in.
            Assert.Equal("tester", NewPopup().UserID);

            User saved = MusicStoreManager.Instance.GetAutoLoginUserInfo();
            // The saved user's password is accepted by Login, so the stored form is turned back
            // into a working password.
            Assert.True(_signIn.Login(saved.UserID, saved.Password));
            Assert.True(_signIn.GetSignInState());
        }

        [Fact]
        public void SignOutRaisesLogoutSuccessAndEndsTheSession()
        {
            Assert.True(_signIn.Login("tester", "secret1"));

            Assert.True(_signIn.Logout(string.Empty));

            Assert.Equal(new[] { SignInStates.SignInSuccess, SignInStates.LogoutSuccess }, _states.ToArray());
            Assert.False(_signIn.GetSignInState());
            // Signing out also drops the user info.
            Assert.Null(_signIn.GetUserInfo());
            Assert.Equal("false", SessionAvailable());
        }

        [Fact]
        public void AFailedRequestSignsOutOnlyWhenTheSessionHasEnded()
        {
            // Built before sign-in; its requests go through MusicStoreVMBase, which checks the
            // session when one fails.
            SessionWatchVM wishList = new SessionWatchVM();
            Assert.True(_signIn.Login("tester", "secret1"));

            // session alive: an unknown album fails, the session check says true, the user stays
            wishList.RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailInfo, new Album { AlbumUid = "no-such-album" }));
            // Waits until the session check started by the failed album request has been answered.
            Assert.True(wishList.SessionChecked.Wait(TimeSpan.FromSeconds(20)));
            Assert.True(_signIn.GetSignInState());

            // the server ends the session: the wish list's song request fails, the check says false, the user is signed
            // out (one request: UpdateWishList's two failures could each start a check, and a second sign-out could
            // land in the next test)
            EndSessionOnServer();
            // A single request, so at most one failure starts a session check.
            wishList.RequestData(new DataRequestParam(DataRequestTypes.WishListControl_SongList, null, "1"));
            // The sign-out happens on another thread, so _states is read under the same lock the
            // handler takes.
            Assert.True(SpinWait.SpinUntil(() => { lock (_states) return _states.Contains(SignInStates.LogoutSuccess); }, TimeSpan.FromSeconds(20)));
            Assert.False(_signIn.GetSignInState());
        }

        #region Helpers

        private static ApplicationSettingsBase Settings
        {
            get
            {
                // The settings type is looked up by name in the plug-in's assembly and its static
                // Default instance read, hence the null target.
                return (ApplicationSettingsBase)typeof(MusicStoreSignIn).Assembly
                    .GetType("Evvinor.Plugin.MusicStore.Properties.Settings").GetProperty("Default").GetValue(null, null);
            }
        }

        private static SignInPopupVM NewPopup()
        {
            return new SignInPopupVM("sign in", true, false, true);
        }

        private void OnSignInStateChanged(object sender, SignInStateChangedEventArgs e)
        {
            lock (_states)
            {
                _states.Add(e.SignInState);
            }
        }

        private string SessionAvailable()
        {
            // The server answers "true" or "false" for the plug-in's current session.
            return ((SingleStringModel)_store.Request(DataRequestTypes.SessionAvailable)).Content;
        }

        /// <summary>
        /// The session ends on the server while the plug-in still holds it.
        /// </summary>
        private void EndSessionOnServer()
        {
            // Points at the same server the plug-in uses; the Logout key ends the session that the
            // cookies name.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(CommonResource.KTDomainName + "/mapping.action?key=Logout");
            // Sharing the plug-in's cookie container makes the server end the plug-in's own
            // session.
            request.CookieContainer = CookieHelper.Cookies;
            // Only the side effect on the server matters; the response is closed unread to free
            // the connection.
            request.GetResponse().Close();
        }

        /// <summary>
        /// The side panel's wish list view model, telling when MusicStoreVMBase has handled a session check.
        /// </summary>
        private class SessionWatchVM : WishListControlVM
        {
            public readonly ManualResetEventSlim SessionChecked = new ManualResetEventSlim();

            public override void OnModelLoaded(ModelLoadedEventArgs args)
            {
                // The base handles the model first, including any sign-out, before the test is
                // released.
                base.OnModelLoaded(args);
                if ((DataRequestTypes)args.DataRequestParam.DataRequestType == DataRequestTypes.SessionAvailable)
                    SessionChecked.Set();
            }
        }

        #endregion
    }
}
