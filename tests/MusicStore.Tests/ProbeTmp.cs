using System.Configuration;
using Xunit;
using Xunit.Abstractions;
namespace MusicStore.Tests
{
    public class ProbeTmp
    {
        private readonly ITestOutputHelper _o;
        public ProbeTmp(ITestOutputHelper o) { _o = o; }
        [Fact]
        public void P()
        {
            var s = (ApplicationSettingsBase)typeof(Evvinor.Plugin.MusicStore.Core.MusicStoreSignIn).Assembly.GetType("Evvinor.Plugin.MusicStore.Properties.Settings").GetProperty("Default").GetValue(null, null);
            s.Reload();
            _o.WriteLine("date=[" + s["DonotPopupNoticeDate"] + "] id=[" + s["UserID"] + "]");
            Assert.True(false);
        }
    }
}
