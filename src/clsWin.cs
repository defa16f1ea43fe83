/*
 * Embeds Hwp editor instances, driven through the HwpObjectLib automation interface, inside
 * WinForms panels, and uses user32 calls to find, reparent and size their top-level windows.
 * getHwpVersion reads the installed version once, caches it in hwpCurVersion4auto and sets
 * before2014. The hwpAuto_make overloads then pick initHwpByProcessid or initHwpByIntPtr from that
 * flag, so the version must be read before either runs. Each new instance gets a caption built
 * from hwpTitle plus the incremented hwpSerial, and that caption is how its window or process is
 * found later. moveHwpToPanel, reSize2 and the moveWin methods reparent the found window into a
 * control and stretch it to the control's size, while kill_autoHwpProcess, deleteAsvFiles and the
 * registry helpers clean up instances and temp files and register the path-check module.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HwpObjectLib;
using Microsoft.Win32;
using System.IO;

namespace AlveLix
{
    public class clsWin
    {
        #region dll
        /// <summary>
        /// user32 entry points for finding a top-level window by caption, getting the process that
        /// owns it, and reparenting and resizing it into a WinForms control's handle.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern long SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll", EntryPoint = "GetWindowLongA", SetLastError = true)]
        private static extern long GetWindowLong(IntPtr hwnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongA", SetLastError = true)]
        private static extern long SetWindowLong(IntPtr hwnd, int nIndex, long dwNewLong);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern long SetWindowPos(IntPtr hwnd, long hWndInsertAfter, long x, long y, long cx, long cy, long wFlags);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool MoveWindow(IntPtr hwnd, int x, int y, int cx, int cy, bool repaint);

        [DllImport("user32.dll", EntryPoint = "PostMessageA", SetLastError = true)]
        private static extern bool PostMessage(IntPtr hwnd, uint Msg, long wParam, long lParam);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);
        #endregion

        #region const
        /// <summary>
        /// Win32 flag, style and message values under their SDK names.
        /// </summary>
        private const int SWP_NOOWNERZORDER = 0x200;
        private const int SWP_NOREDRAW = 0x8;
        private const int SWP_NOZORDER = 0x4;
        private const int SWP_SHOWWINDOW = 0x0040;
        private const int WS_EX_MDICHILD = 0x40;
        private const int SWP_FRAMECHANGED = 0x20;
        private const int SWP_NOACTIVATE = 0x10;
        private const int SWP_ASYNCWINDOWPOS = 0x4000;
        private const int SWP_NOMOVE = 0x2;
        private const int SWP_NOSIZE = 0x1;
        private const int GWL_STYLE = (-16);
        private const int WS_VISIBLE = 0x10000000;
        private const int WM_CLOSE = 0x0010;
        private const int WS_CHILD = 0x40000000;
        private static int _sleepMs = 1000;//hwp 가시화가 제대로 안되는 현상 개선
        /// <summary>
        /// Caption prefix given to every editor window this class creates; getProcess, the
        /// FindWindow lookups and kill_autoHwpProcess all recognise the instances by it.
        /// </summary>
        private static readonly string hwpTitle = "▣ VELVETIX-";

        public static bool hwpAutomation = true;
        public static bool FrameFullScreen = false;
        #endregion

        #region util
        /// <summary>
        /// Returns the first process named exactly "Hwp" whose main window title starts with
        /// windowTitle, compared case-insensitively, or null if none matches. For example, with
        /// windowTitle equal to hwpTitle plus "3", a window captioned that way with the editor's
        /// suffix appended still matches, because only the prefix is compared.
        /// </summary>
        private static System.Diagnostics.Process getProcess(string windowTitle)
        {
            System.Diagnostics.Process proc = null;
            System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcesses();
            string titles = string.Empty;

            foreach (System.Diagnostics.Process proc1 in p)
            {
                titles += "\r" + proc1.MainWindowTitle;

                if (proc1.ProcessName.Equals("Hwp"))
                {
                    if (proc1.MainWindowTitle.ToLower().StartsWith(windowTitle.ToLower()))
                    {
                        proc = proc1;
                        break;
                    }
                }
            }

            return proc;
        }

        /// <summary>
        /// Kills every "Hwp" process whose main window has no title (such as a hidden automation
        /// instance) or whose title starts with hwpTitle, compared case-sensitively. Processes with
        /// other titles, like an editor the user opened, are left running. A failed Kill is
        /// ignored, so the loop always goes on to the remaining processes.
        /// </summary>
        public static void kill_autoHwpProcess()
        {
            System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcesses();
            string names = string.Empty;

            foreach (System.Diagnostics.Process proc in p)
            {
                // A process that ended since the list was taken has no name to read (Mono): skip it.
                try { names += "\r" + proc.ProcessName; } catch (InvalidOperationException) { continue; }

                if (proc.ProcessName.Equals("Hwp") &&
                    (proc.MainWindowTitle == string.Empty || proc.MainWindowTitle.StartsWith(hwpTitle)))
                {
                    try
                    {
                        proc.Kill();
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Cached version string with spaces removed. It stays empty until getHwpVersion reads a
        /// version; after that, every call returns it without creating another automation object.
        /// </summary>
        internal static string hwpCurVersion4auto = string.Empty;
        /// <summary>
        /// v2010 이하: v8/v9
        /// v2014: v9
        /// NEO  : v9
        /// 한글2018~     : v10
        /// 한글2020~     : v11
        /// 한글2022~     : v12
        /// 한글2024~     : v13
        /// </summary>
        public struct hwpVersion
        {
            /// <summary>
            /// Leading version prefixes compared with StartsWith. v2014 and vNEO share "9", so the
            /// before2014 test in getHwpVersion is true for both of them.
            /// </summary>
            public static readonly string v2014 = "9";
            public static readonly string vNEO = "9";
            public static readonly string v2018 = "10";
            public static readonly string v2020 = "11";
            public static readonly string v2022 = "12";
            public static readonly string v2024 = "13";
        }

        internal static string hwpPath = string.Empty;
        internal static bool before2014 = false;//2014버전 이하
        /// <summary>
        /// Option string passed as the third argument of Open when initHwpByProcessid loads its
        /// starter document.
        /// </summary>
        internal static readonly string versionwarning = "versionwarning:false";
        /// <summary>
        /// Incremented before each new instance is set up, so every instance gets its own caption:
        /// the first becomes hwpTitle plus "1", the next hwpTitle plus "2".
        /// </summary>
        public static int hwpSerial = 0;

        /// <summary>
        /// Starts a hidden automation object only to read its Version, then quits it. Spaces are
        /// removed so the later prefix tests like "9,1" match regardless of spacing. A version
        /// starting with "8", or an empty one, ends the program after a message. Any exception
        /// shows setup instructions, opens a guide PDF and ends the program, so a normal return
        /// always carries a non-empty version.
        /// </summary>
        public static string getHwpVersion()
        {
            try
            {
                if (hwpCurVersion4auto != string.Empty)
                    return hwpCurVersion4auto;

                IHwpObject HwpObj = new HwpObject();
                HwpObj.XHwpWindows.Active_XHwpWindow.Visible = 0;

                hwpCurVersion4auto = HwpObj.Version.Trim().Replace(" ", "");

                if (hwpCurVersion4auto.StartsWith("8") || hwpCurVersion4auto == "")
                {
                    clsCommon.WMsg("본 시스템은 \r한글NEO 이상의 버전에서 정상적으로 동작합니다.\r관리자에게 연락하세요!\r", "getHwpVersion");
                    Environment.Exit(0);
                    return hwpCurVersion4auto;
                }

                HwpObj.Quit();

                // This check runs only on the first successful read; later calls return at the
                // cache test above and leave before2014 as it was.
                if (hwpCurVersion4auto.StartsWith(hwpVersion.v2014))
                {
                    before2014 = true;
                    before2014 = true;
                }
            }
            catch (Exception e)
            {
                clsCommon.WMsg("--------------------------------------------" +
                    "\r현재 한글버전 : " + hwpCurVersion4auto +
                    "\r 본 시스템이 제대로 작동하기 위해서는," +
                    "\r한글오토메이션 등록이 필요합니다." +
                    "\r" +
                    "\r등록방법은 아래 문서를 참조해주시기 바랍니다." +
                    "\r- 경로 : C:\\velvetix\\exe" +
                    "\r- 한글2014 이하 버전 : auto2014.pdf 참조" +
                    "\r- 한글NEO 버전 : autoNeo.pdf 참조" +
                    "\r- 한글2018 이후 버전 : auto.pdf 참조" +
                    "\r--------------------------------------------");

                string param = string.Empty;

                // The guide is picked from whatever version was read before the failure: empty
                // (the object could not be created) or "9,1…" gives the first guide, "9,6…" the
                // second, anything else the third. For example, if Quit throws after "9,6,…" was
                // cached, the second guide opens.
                if (hwpCurVersion4auto == string.Empty || hwpCurVersion4auto.StartsWith("9,1"))
                {
                    param = "C:\\velvetix\\exe\\auto2014.pdf";
                }
                else if (hwpCurVersion4auto.StartsWith("9,6"))
                {
                    param = "C:\\velvetix\\exe\\autoNeo.pdf";
                }
                else
                {
                    param = "C:\\velvetix\\exe\\auto.pdf";
                }

                // Process.Start is given just the PDF path, so the system's handler for that file
                // type opens it before Environment.Exit ends this process.
                Process.Start(param);
                Environment.Exit(0);
            }

            return hwpCurVersion4auto;
        }

        #endregion util

        /// <summary>
        /// Creates one automation object with its window visibility set from nvisible, registers
        /// the path-check module on it and returns it. Any exception, including one from the
        /// version probe or the retried constructor, is swallowed and gives null. Progress steps 4
        /// to 7 are reported on the shared Program.progress form along the way.
        /// </summary>
        public static IHwpObject initHwp(int nvisible = 0)
        {//1) HwpObjectLib.HwpObject 객체생성
            try
            {
                Program.progress.setBarVal(4, 0);
                Program.progress.perform();//4
                getHwpVersion();
                Program.progress.perform();//5

                IHwpObject HwpObj;
                // A constructor that throws gets one more attempt; if that second attempt throws
                // too, the outer catch returns null.
                try
                {
                    HwpObj = new HwpObject();
                }
                catch
                {
                    HwpObj = new HwpObject();
                }

                // For versions starting with v2024's prefix, another object replaces the one just
                // created, and only that last object is configured and returned.
                if (hwpCurVersion4auto.StartsWith(hwpVersion.v2024))
                    HwpObj = new HwpObject();

                hwpSerial += 1;
                HwpObj.XHwpWindows.Active_XHwpWindow.Visible = nvisible;//0:숨김, 1:보임

                Program.progress.perform();//6

                registerModule(HwpObj);
                Program.progress.perform();//7

                return HwpObj;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// hwp 가 정상적이면 false/최소한 axHwpCtrl1_auto_process.Id==0 이라면 true를 리턴
        /// </summary>
        /// <param name="axHwpCtrl1_auto_process"></param>
        /// <returns></returns>
        public static bool hwpAuto_isNull(Process axHwpCtrl1_auto_process)
        {
            if (axHwpCtrl1_auto_process == null || axHwpCtrl1_auto_process.Id == 0)
                return true;

            try
            {
                Process axHwpCtrl1_auto_process2 = Process.GetProcessById(axHwpCtrl1_auto_process.Id);
                if (axHwpCtrl1_auto_process2 == null)
                    return true;

                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// 별도 hwp 파일을 오픈하지 않는다/지속 유지 목적으로 사용하려면 첫 문서 파일명 초기화
        /// </summary>
        public static hwpAuto hwpAuto_make()
        {
            try
            {
                getHwpVersion();
                Program.progress.showForm("한글편집기 로드 중···");

                hwpAuto hwpA;

                if (before2014)
                {
                    hwpA = initHwpByProcessid();
                }
                else
                {
                    hwpA = initHwpByIntPtr();
                }

                return hwpA;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString());
                return null;
            }
            finally
            {
                Program.progress.hideForm();
            }
        }

        /// <summary>
        /// panel 에 보이게끔 생성
        /// </summary>
        /// <param name="panel"></param>
        public static hwpAuto hwpAuto_make(Panel panel)
        {
            try
            {
                getHwpVersion();
                Program.progress.showForm("한글편집기 로드 중···");

                hwpAuto hwpA;

                if (before2014)
                {
                    hwpA = initHwpByProcessid();
                    moveHwpToPanel(hwpA, panel);//panel 에 보이게끔
                }
                else
                {
                    hwpA = initHwpByIntPtr(panel);
                }

                #region 다른 연동도구와 충돌 문제가 있어서 기본 설정 파일 다시 올려줌
                string s = "<!DOCTYPE html><html lang=\"en\">" +
                    " <head>" +
                    "  <meta charset=\"UTF-8\">" +
                    "  <meta name=\"Generator\" content=\"EditPlus®\">" +
                    "  <meta name=\"Author\" content=\"\">" +
                    "  <meta name=\"Keywords\" content=\"\">" +
                    "  <meta name=\"Description\" content=\"\">" +
                    "  <title>Document</title>" +
                    " </head>" +
                    " <body></body></html>";
                // An empty HTML document is inserted and then cleared, which leaves a blank
                // editing area. A failed Clear is ignored, but if init returned null, reading
                // axHwpCtrl1_auto throws and the outer catch reports it and returns null.
                hwpA.axHwpCtrl1_auto.SetTextFile(s, "HTML", "insertfile");
                try
                {
                    hwpA.axHwpCtrl1_auto.Clear("1");
                }
                catch { }
                #endregion
                return hwpA;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString());
                return null;
            }
            finally
            {
                Program.progress.hideForm();
            }
        }

        /// <summary>
        /// Holds one embedded editor instance: the automation object, the process that owns its
        /// window, and that window's handle. The handle stays IntPtr.Zero until it has been found.
        /// </summary>
        public class hwpAuto
        {
            public IHwpObject axHwpCtrl1_auto;
            public Process processId = null;
            public IntPtr intPtr = IntPtr.Zero;
        }

        /// <summary>
        /// Creates the object hidden, gives it a caption made of hwpTitle and the new serial, waits
        /// _sleepMs, then finds the window by that caption with the suffix shown in the FindWindow
        /// call. The window's owning process id is then read from that handle. The window is made
        /// visible and its document cleared before returning; any exception is shown and gives
        /// null.
        /// </summary>
        private static hwpAuto initHwpByIntPtr()
        {
            hwpAuto hwpA = new hwpAuto();
            try
            {
                Program.progress.setBarVal(15, 0);
                Program.progress.perform();//15
                hwpSerial += 1;//시작
                try
                {
                    hwpA.axHwpCtrl1_auto = new HwpObject();
                }
                catch
                {
                    hwpA.axHwpCtrl1_auto = new HwpObject();
                }
                Program.progress.perform();//16

                if (hwpCurVersion4auto.StartsWith(hwpVersion.v2024))
                    hwpA.axHwpCtrl1_auto = new HwpObject();

                Program.progress.perform();//17

                registerModule(hwpA.axHwpCtrl1_auto);
                Program.progress.perform();//18
                hwpA.axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.Visible = 0;
                Program.progress.perform();//19
                string title = hwpTitle + hwpSerial.ToString();
                Program.progress.perform();//20
                hwpA.axHwpCtrl1_auto.SetTitleName(title);
                Program.progress.perform();//21
                // The pause gives the editor time to apply the new caption before FindWindow
                // searches for it by exact title.
                System.Threading.Thread.Sleep(_sleepMs);
                Program.progress.perform();//22

                hwpA.intPtr = FindWindow(null, title + " - 한글");

                Program.progress.perform();//23
                uint Ppid = 0;
                GetWindowThreadProcessId(hwpA.intPtr, out Ppid);
                Program.progress.perform();//24
                var proc = Process.GetProcessById(System.Convert.ToInt32(Ppid));
                Program.progress.perform();//25
                // Application.Exit only asks the message loops to close, so null is still returned
                // to the caller here.
                if (proc == null)
                {
                    clsCommon.WMsg("한글 오토메이션 초기화중 오류가 발생했습니다.\r다시 실행해 주시길 부탁드립니다.");
                    Application.Exit();
                    return null;
                }
                Program.progress.perform();//26
                hwpA.processId = proc;

                hwpA.axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.Visible = 1;
                Program.progress.perform();//27
                hwpA.axHwpCtrl1_auto.Clear("1");
                Program.progress.perform();//28
                return hwpA;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "initHwpByIntPtr catch");
                return null;
            }
        }

        /// <summary>
        /// panel 에 보이게끔
        /// </summary>
        /// <param name="panel"></param>
        private static hwpAuto initHwpByIntPtr(Panel panel)
        {
            hwpAuto hwpA = new hwpAuto();
            try
            {
                Program.progress.setBarVal(15, 0);
                Program.progress.perform();//15
                hwpSerial += 1;//시작

                // Loops until an object is assigned. If the retry inside the catch throws as well,
                // the exception leaves the loop and reaches the outer catch, which reports it and
                // returns null.
                while (hwpA.axHwpCtrl1_auto == null)
                {
                    try
                    {
                        hwpA.axHwpCtrl1_auto = new HwpObject();
                    }
                    catch
                    {
                        hwpA.axHwpCtrl1_auto = new HwpObject();
                    }
                }
                Program.progress.perform();//16

                if (hwpCurVersion4auto.StartsWith(hwpVersion.v2024))
                    hwpA.axHwpCtrl1_auto = new HwpObject();

                Program.progress.perform();//17
                registerModule(hwpA.axHwpCtrl1_auto);
                Program.progress.perform();//18

                hwpA.axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.Visible = 0;

                Program.progress.perform();//19
                string title = hwpTitle + hwpSerial.ToString();
                Program.progress.perform();//20
                hwpA.axHwpCtrl1_auto.SetTitleName(title);
                Program.progress.perform();//21
                System.Threading.Thread.Sleep(_sleepMs);
                Program.progress.perform();//22

                hwpA.intPtr = FindWindow(null, title + " - 한글");

                Program.progress.perform();//23
                uint Ppid = 0;
                GetWindowThreadProcessId(hwpA.intPtr, out Ppid);
                Program.progress.perform();//24
                var proc = Process.GetProcessById(System.Convert.ToInt32(Ppid));
                Program.progress.perform();//25
                if (proc == null)
                {
                    clsCommon.WMsg("한글 오토메이션 초기화중 오류가 발생했습니다.\r다시 실행해 주시길 부탁드립니다.");
                    Application.Exit();
                    return null;
                }
                Program.progress.perform();//26
                hwpA.processId = proc;
                Program.progress.perform();//27

                moveHwpToPanel(hwpA, panel, false);

                hwpA.axHwpCtrl1_auto.Clear("1");
                Program.progress.perform();//28

                return hwpA;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "initHwpByIntPtr catch");
                return null;
            }
        }

        /// <summary>
        /// Path used for the older versions: the window is made visible at 1 by 1 size, a starter
        /// document hwpAuto.hwp is opened from the application folder, and the caption is set. The
        /// owning process is then found by caption prefix through getProcess. The window handle is
        /// taken from that process's MainWindowHandle rather than from FindWindow.
        /// </summary>
        private static hwpAuto initHwpByProcessid()
        {
            try
            {
                hwpSerial += 1;//시작

                IHwpObject axHwpCtrl1_auto;

                try
                {
                    axHwpCtrl1_auto = new HwpObject();
                }
                catch
                {
                    axHwpCtrl1_auto = new HwpObject();
                }

                if (hwpCurVersion4auto.StartsWith(hwpVersion.v2024))
                    axHwpCtrl1_auto = new HwpObject();

                registerModule(axHwpCtrl1_auto);
                axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.Visible = 1;//0:숨김, 1:보임
                axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.Width = 1;
                axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.Height = 1;

                string title = hwpTitle + hwpSerial.ToString();

                // The format argument comes from the saveExtension extension method applied to the
                // same path.
                axHwpCtrl1_auto.Open(System.IO.Path.Combine(Application.StartupPath, "hwpAuto.hwp"), System.IO.Path.Combine(Application.StartupPath, "hwpAuto.hwp").saveExtension(), versionwarning);
                axHwpCtrl1_auto.SetTitleName(title);
                System.Threading.Thread.Sleep(_sleepMs);

                // Runs after the same _sleepMs pause as the other path, so the process list is
                // read once the new caption has had time to appear.
                Process proc = getProcess(title);

                if (proc == null)
                {
                    clsCommon.WMsg("한글 오토메이션 초기화중 오류가 발생했습니다.\r다시 실행해 주시길 부탁드립니다.", "initHwpByProcessid");
                    Application.Exit();
                    return null;
                }

                axHwpCtrl1_auto.Clear("1");

                hwpAuto hwpA = new hwpAuto();
                hwpA.axHwpCtrl1_auto = axHwpCtrl1_auto;
                hwpA.processId = proc;
                hwpA.intPtr = hwpA.processId.MainWindowHandle;

                return hwpA;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "initHwpByProcessid");
                return null;
            }
        }

        /// <summary>
        /// 패널에 한글 편집기 창을 넣어 크기를 맞춤
        /// </summary>
        /// <param name="hwpA"></param>
        /// <param name="panel1"></param>
        /// <param name="sleep"></param>
        public static void moveHwpToPanel(hwpAuto hwpA, Control panel1, bool sleep = true)
        {
            try
            {
                if (hwpA == null)
                    return;

                hwpA.axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.Visible = 1;
                // DoEvents pumps pending messages so the visibility change is processed before the
                // window is reparented.
                Application.DoEvents();

                if (sleep)
                    System.Threading.Thread.Sleep(_sleepMs);

                if (before2014)
                {
                    if (hwpA.processId == null)
                    {
                        return;
                    }

                    hwpA.intPtr = hwpA.processId.MainWindowHandle;
                }

                if (hwpA.intPtr == IntPtr.Zero)
                {
                    return;
                }

                SetParent(hwpA.intPtr, panel1.Handle);

                MoveWindow(hwpA.intPtr, 0, 0, panel1.Width, panel1.Height, true);

                Application.DoEvents();

                try
                {
                    // The window style is changed only for the newer versions, and only after the
                    // window sits inside the panel; a failure here is ignored so the resize
                    // already done stays in place.
                    if (!before2014)
                        hwpA.axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xFFFFFFFE;//none(법령파서 제외)
                }
                catch
                {

                }

                Application.DoEvents();
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "moveHwpToPanel");
            }
        }

        #region axHwpCtrl1_auto
        /// <summary>
        /// Behaves like hwpAuto_isNull: true for a null process, Id 0 or a process that can no
        /// longer be opened, and false otherwise.
        /// </summary>
        public static bool axHwpCtrl1_auto_isNull(Process axHwpCtrl1_auto_process)
        {
            if (axHwpCtrl1_auto_process == null || axHwpCtrl1_auto_process.Id == 0)
                return true;

            try
            {
                Process axHwpCtrl1_auto_process2 = Process.GetProcessById(axHwpCtrl1_auto_process.Id);
                if (axHwpCtrl1_auto_process2 == null)
                    return true;

                return false;
            }
            catch
            {
                return true;
            }
        }
        #endregion axHwpCtrl1_auto

        /// <summary>
        /// Per-instance holder; the static methods in this class take their hwpAuto as a parameter
        /// instead of reading this field.
        /// </summary>
        public hwpAuto _hwpA = new hwpAuto();

        /// <summary>
        /// hwp 파일을 오픈했을 때 문제를 일으키는 것을 방지하기 위해서, 최초 generic 파일("hwpAuto.hwp")이 초기화할 때 panel에 보이게끔
        /// </summary>
        /// <param name="hwpA"></param>
        /// <param name="panel1"></param>
        public static void reSize2(hwpAuto hwpA, Panel panel1)
        {
            if (hwpA == null)
                return;

            try
            {
                if (hwpA.axHwpCtrl1_auto != null)
                {
                    if (before2014)
                    {

                    }
                    else
                    {
                        hwpA.axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xFFFFFFFF;
                    }
                }
            }
            catch
            {

            }

            Application.DoEvents();

            if (before2014)
            {
                if (hwpA.processId == null)
                {
                    return;
                }

                hwpA.intPtr = hwpA.processId.MainWindowHandle;
            }

            if (hwpA.intPtr == IntPtr.Zero)
            {
                return;
            }

            SetParent(hwpA.intPtr, panel1.Handle);

            MoveWindow(hwpA.intPtr, 0, 0, panel1.Width, panel1.Height, true);
            Application.DoEvents();

            try
            {
                if (hwpA.axHwpCtrl1_auto != null)
                {
                    if (before2014)
                    {

                    }
                    else
                    {
                        hwpA.axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xFFFFFFFE;
                    }
                }
            }
            catch
            {

            }

            Application.DoEvents();
        }

        /// <summary>
        /// Same style before and after as reSize2, but the reparenting is handed to moveHwpToPanel
        /// with its default sleep, and only when processId is set. Without a process the two style
        /// changes still run, but the window is not moved.
        /// </summary>
        public static void reSize2_20240920(hwpAuto hwp, Panel panel1)
        {
            if (hwp == null)
                return;

            try
            {
                if (hwp.axHwpCtrl1_auto != null && !before2014)
                {
                    hwp.axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xFFFFFFFF;
                }
            }
            catch
            {

            }

            Application.DoEvents();

            if (hwp.processId != null)
            {
                moveHwpToPanel(hwp, panel1);

                Application.DoEvents();
            }

            try
            {
                if (hwp.axHwpCtrl1_auto != null && !before2014)
                {
                    hwp.axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xFFFFFFFE;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// proc.MainWindowHandle
        /// </summary>
        /// <param name="axHwpCtrl1_auto"></param>
        /// <param name="MainWindowHandle"></param>
        /// <param name="panel1"></param>
        /// <param name="axHwpCtrl1_auto_process"></param>
        public static void moveWin0(ref IHwpObject axHwpCtrl1_auto, IntPtr MainWindowHandle, Panel panel1, Process axHwpCtrl1_auto_process)
        {
            if (axHwpCtrl1_auto == null)
                return;

            try
            {
                if (before2014)
                {
                    if (axHwpCtrl1_auto_process == null)
                    {
                        return;
                    }

                    MainWindowHandle = axHwpCtrl1_auto_process.MainWindowHandle;
                }

                if (MainWindowHandle == IntPtr.Zero)
                {
                    return;
                }

                try
                {
                    if (axHwpCtrl1_auto != null)
                    {
                        if (before2014)
                        {

                        }
                        else
                        {
                            axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xFFFFFFFF;
                        }
                    }
                }
                catch
                {

                }

                IntPtr intPtr = IntPtr.Zero;

                while ((intPtr = MainWindowHandle) == IntPtr.Zero)
                {

                }

                SetParent(MainWindowHandle, panel1.Handle);

                MoveWindow(MainWindowHandle, 0, 0, panel1.Width, panel1.Height, true);

                Application.DoEvents();

                try
                {
                    if (axHwpCtrl1_auto != null)
                    {
                        if (before2014)
                        {

                        }
                        else
                        {
                            axHwpCtrl1_auto.XHwpWindows.Active_XHwpWindow.WindowStyle = 0xFFFFFFFE;
                        }
                    }
                }
                catch
                {

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Reparents and sizes a window from a handle or process alone, with no automation object
        /// and no style changes. The handle is picked the same way as in moveWin0, and a zero
        /// handle returns without moving anything.
        /// </summary>
        public static void moveWin04Byul(IntPtr MainWindowHandle, Panel panel1, Process axHwpCtrl1_auto_process)
        {
            try
            {
                if (before2014)
                {
                    if (axHwpCtrl1_auto_process == null)
                    {
                        return;
                    }

                    MainWindowHandle = axHwpCtrl1_auto_process.MainWindowHandle;
                }

                if (MainWindowHandle == IntPtr.Zero)
                {
                    return;
                }

                IntPtr intPtr = IntPtr.Zero;

                while ((intPtr = MainWindowHandle) == IntPtr.Zero)
                {

                }
                    
                SetParent(MainWindowHandle, panel1.Handle);

                MoveWindow(MainWindowHandle, 0, 0, panel1.Width, panel1.Height, true);

                Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 한글 임시 폴더(%TEMP%\Hwp*)의 파일 삭제
        /// </summary>
        public static void deleteAsvFiles()
        {
            try
            {
                string sdf = @"%TEMP%";
                string asdfqqq = Environment.ExpandEnvironmentVariables(sdf);

                string[] HncTempDir = Directory.GetDirectories(asdfqqq, "Hwp*");

                foreach (string dir in HncTempDir)
                {
                    try
                    {
                        String[] fileList = System.IO.Directory.GetFiles(dir, ".");

                        foreach (string f in fileList)
                        {
                            try
                            {
                                File.Delete(f);
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the default value of the DefaultIcon key for the first of three class names that
        /// exists and strips its quote characters. If none of the three exists, the null key throws
        /// on GetValue and the catch returns an empty string.
        /// </summary>
        internal static string getHwpPath()
        {
            try
            {
                RegistryKey hwpPathKey = Registry.ClassesRoot.OpenSubKey(@"hwp\DefaultIcon");

                if (hwpPathKey == null)
                {
                    hwpPathKey = Registry.ClassesRoot.OpenSubKey(@"Hwp.Document.9\DefaultIcon");
                }

                if (hwpPathKey == null)
                {
                    hwpPathKey = Registry.ClassesRoot.OpenSubKey(@"Hwp.Document.130\DefaultIcon");
                }

                string hwpPath = hwpPathKey.GetValue("").ToString();

                hwpPath = hwpPath.Replace("\"", "");

                return hwpPath;
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the given module path under the current user's HwpAutomation Modules key, as a
        /// string value named FilePathCheckerModule. registerModule registers that same name on
        /// each automation object. CreateSubKey opens the key if it already exists, so calling this
        /// again overwrites the value.
        /// </summary>
        public static void regHwp(string FilePathCheckerModule_Path)//보안창 제거
        {
            try
            {
                // 보안관련 창의 경우 Reg(레지스트리) 추가를 통해 팝업창 잠시 진행안되게끔 조치

                //// HKEY_CURRENT_USER\\Software\\HNC\\HwpAutomation\\Modules
                string key = @"Software\HNC\HwpAutomation\Modules";

                string name = "FilePathCheckerModule";

                string value = FilePathCheckerModule_Path;

                try
                {
                    RegistryKey setHwp = Registry.CurrentUser.CreateSubKey(key);
                    setHwp.SetValue(name, value, RegistryValueKind.String);
                    setHwp.Close();
                }
                catch (Exception ex)
                {
                    clsCommon.WMsg(ex.ToString(), ex.TargetSite.ToString());
                }
            }
            catch
            {

            }
        }

        private static void proc_Exited(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Registers the module named FilePathCheckerModule, which regHwp writes into the registry,
        /// on the given object. It then makes two SetMessageBoxMode calls in sequence and runs the
        /// FrameFullScreen action. Any exception from these steps turns into false.
        /// </summary>
        public static bool registerModule(IHwpObject axHwpCtrl1)
        {
            try
            {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", "FilePathCheckerModule");
                axHwpCtrl1.SetMessageBoxMode(1);
                axHwpCtrl1.SetMessageBoxMode(0x00000010);

                axHwpCtrl1.Run("FrameFullScreen");
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
