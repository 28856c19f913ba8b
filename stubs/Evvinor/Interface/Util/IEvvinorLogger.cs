// Stand-in for the host framework's logger service (IPlugin.EvvinorLogger, IPluginHost.EvvinorLogger).
namespace Evvinor.Interface.Util
{
    public interface IEvvinorLogger
    {
        void Log(string message, LOG_LEVEL level = LOG_LEVEL.INFO);
    }
}
