// Stand-in for the host's logger service: writes each message with its level to Trace.
using System.Diagnostics;
using Evvinor.Interface.Util;

namespace Evvinor.Host
{
    public class Logger : IEvvinorLogger
    {
        public void Log(string message, LOG_LEVEL level = LOG_LEVEL.INFO)
        {
            Trace.WriteLine("[" + level + "] " + message);
        }
    }
}
