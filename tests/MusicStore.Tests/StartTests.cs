/*
 * Checks what loading the plug-in through the fixture leaves on the MusicStoreManager singleton,
 * and how a search from the host is kept before the store's main view is up.
 */
using Evvinor.Interface.Framework;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Plugin;
using Xunit;

namespace MusicStore.Tests
{
    [Collection("store")]
    public class StartTests
    {
        private readonly StoreFixture _store;

        public StartTests(StoreFixture store)
        {
            _store = store;
        }

        [Fact]
        public void LoadingThePluginCreatesTheManagerWithEveryProvider()
        {
            MusicStoreManager manager = MusicStoreManager.Instance;
            // The manager holds the very plug-in instance the fixture loaded.
            Assert.Same(_store.Plugin, manager.Plugin);
            Assert.IsType<MusicStoreDataProvider>(manager.CPInfo.GetDataProvider());
            Assert.IsType<MusicStoreNavigationBase>(manager.CPInfo.GetNavigationProvider());
            Assert.IsType<MusicStoreSignIn>(manager.CPInfo.GetSignInProvider());
            Assert.IsType<MusicStoreDownloadProvider>(manager.CPInfo.GetDownloadProvider());
            Assert.Equal(MusicStorePlugin.StoreName, manager.CPInfo.GetStoreName());
            // The host's player is handed through to the plug-in unchanged.
            Assert.Same(_store.Host.Player, ((IPlayerControlFramework)_store.Plugin).Player);
        }

        [Fact]
        public void AHostSearchIsKeptUntilTheStoreIsOnline()
        {
            // the store isn't online until the main view has loaded it; navigating to the results can't run under Mono
            _store.Plugin.SearchContents("night");
            Assert.Equal("night", MusicStoreManager.Instance.ExternalSearchingKeyword);
            // No screen is displayed yet, so the keyword is only stored.
            Assert.Null(MusicStoreManager.Instance.DisplayingVM);
            // Cleared because the manager is shared, and a leftover keyword would reach later
            // tests.
            MusicStoreManager.Instance.ExternalSearchingKeyword = null;
        }
    }
}
