/*
 * Declares the process DPI awareness levels and a shcore.dll import that sets the process's
 * awareness, returning the native result code as an int.
 */
using System.Runtime.InteropServices;

namespace AlveLix
{
    /// <summary>
    /// 프로세스 DPI 인식 모드 (shcore.dll)
    /// </summary>
    public enum PROCESS_DPI_AWARENESS
    {
        Process_DPI_Unaware = 0,
        Process_System_DPI_Aware = 1,
        Process_Per_Monitor_DPI_Aware = 2
    }

    internal static class clsDpi
    {
        [DllImport("shcore.dll")]
        internal static extern int SetProcessDpiAwareness(PROCESS_DPI_AWARENESS value);
    }
}
