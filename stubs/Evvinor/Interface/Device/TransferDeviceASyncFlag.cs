// Stand-in for the host's transfer options (FORCE and ReplaceExisting overwrite files already on the device).
using System;

namespace Evvinor.Interface.Device
{
    [Flags]
    public enum TransferDeviceASyncFlag
    {
        FORCE = 1,
        RECURSIVE = 2,
        OPEN_PROGRESS = 4,
        ReplaceExisting = 8,
        AutoFix = 16,
        ShowDialog = 32
    }
}
