// Stand-in for the host framework's static logger: writes each message to Trace.
using System.Diagnostics;

namespace Evvinor.Interface.Util
{
    public static class EvvinorLogger
    {
        public static void Log(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
