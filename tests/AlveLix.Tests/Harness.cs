// Test harness: starts AlveLix as run.sh does (the server stand-in and MariaDB beside it), either as its own
// process, as its users start it, or in this process through clsFirst.getExeForm, as Program.Main starts it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlveLix.Tests
{
    internal static class Harness
    {
        internal static readonly string Root = FindRoot();
        internal static string RunDir => Environment.GetEnvironmentVariable("ALVELIX_RUN") ?? Path.Combine(Root, "run");
        internal static string Port => Environment.GetEnvironmentVariable("ALVELIX_PORT") ?? "18080";
        internal static string Server => "http://127.0.0.1:" + Port + "/";

        static Harness()
        {
            // AlveLix.exe.config's setting, before the process's first request (a ServicePoint keeps the limit it was made with)
            System.Net.ServicePointManager.DefaultConnectionLimit = 1000;
        }

        static string FindRoot()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "run.sh"))) d = d.Parent;
            return d.FullName;
        }

        static ProcessStartInfo RunSh(string args, bool print)
        {
            var psi = new ProcessStartInfo("bash", Path.Combine(Root, "run.sh") + " " + args)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Root
            };
            psi.EnvironmentVariables["ALVELIX_PRINT"] = print ? "1" : "0";
            return psi;
        }

        /// <summary>Prepares the run folder and the server; returns the metaXml argument the web page passes.</summary>
        internal static string Prepare(string exeform, string arg = "")
        {
            using (var p = Process.Start(RunSh(exeform + " " + arg, true)))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, p.StandardError.ReadToEnd());
                return output.Trim().Split('\n').Last();
            }
        }

        /// <summary>Starts the program as its own process, as a web page starts it.</summary>
        internal static Process Start(string exeform, string arg = "")
        {
            var p = Process.Start(RunSh(exeform + " " + arg, false));
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        /// <summary>Waits for the process to end; kills it (and fails) when it doesn't.</summary>
        internal static void WaitExit(Process p, int seconds)
        {
            bool ended = p.WaitForExit(seconds * 1000);
            if (!ended) Kill(p);
            Assert.True(ended, "the program did not end within " + seconds + " s");
        }

        internal static void Kill(Process p)
        {
            try { Process.Start("pkill", "-KILL -P " + p.Id)?.WaitForExit(); p.Kill(); } catch { }
        }

        /// <summary>Waits until a window whose title contains the text is shown; returns its id.</summary>
        internal static string WaitWindow(string title, int seconds)
        {
            for (int i = 0; i < seconds * 2; i++)
            {
                string id = Xdotool("search --onlyvisible --name \"" + title + "\"").Split('\n').FirstOrDefault(l => l.Trim() != "");
                if (id != null) return id.Trim();
                Thread.Sleep(500);
            }
            Assert.Fail("no window '" + title + "' within " + seconds + " s");
            return null;
        }

        internal static string Xdotool(string args)
        {
            var psi = new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                string s = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return s;
            }
        }

        /// <summary>A file the server stand-in stores, read back through its download address.</summary>
        internal static string ServerFile(string name)
        {
            using (var c = new System.Net.WebClient())
            {
                c.Encoding = System.Text.Encoding.UTF8;
                return c.DownloadString(Server + "files/" + name);
            }
        }

        /// <summary>SQL through the server stand-in, as the program sends it.</summary>
        internal static void Sql(string sql)
        {
            using (var c = new System.Net.WebClient())
                c.DownloadString(Server + "getQueryReq?sQuery=" + Uri.EscapeDataString(sql));
        }

        /// <summary>
        /// Starts the program in this process as Program.Main does up to its window: the run folder as the
        /// working directory, and clsFirst.getExeForm on the metaXml a web page passes. Returns the exeform.
        /// </summary>
        internal static string Begin(string exeform, string arg = "")
        {
            string meta = Prepare(exeform, arg);
            Environment.CurrentDirectory = RunDir;
            clsDef.velvetixDrive = "c:";
            clsDef.dtJun = new System.Data.DataTable();   // getExeForm fills it once a process
            return new clsFirst().getExeForm(new[] { meta });
        }

        /// <summary>
        /// Answers the message boxes as they open, through a timer of the calling UI thread (its ticks run inside the
        /// program's modal loops too): each box's title and text are added to shown, and it is answered with the next
        /// of answers, else with its default button (Return) when accept, else closed.
        /// </summary>
        internal static System.Windows.Forms.Timer AnswerBoxes(List<string> shown, Queue<DialogResult> answers = null, bool accept = false)
        {
            var t = new System.Windows.Forms.Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name.Contains("MessageBox")).ToList())
                {
                    var text = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    shown.Add(box.Text + ": " + text?.GetValue(box));
                    if (answers != null && answers.Count > 0) box.DialogResult = answers.Dequeue();
                    else if (accept) box.AcceptButton.PerformClick();
                    else box.Close();
                }
            };
            t.Start();
            return t;
        }

        /// <summary>Runs UI work on an STA thread; fails when it doesn't finish in time (a message box waiting, say).</summary>
        internal static void Ui(Action work, int seconds = 120)
        {
            Exception error = null;
            var t = new Thread(() =>
            {
                // Program's progress windows made on this thread, as Program.Main has them on its own: made on an
                // earlier test's thread, which has ended, they would block the forms that show or hide them.
                Program._fProc = new FrmProgress();
                Program.progress = new FrmProgress2();
                try { work(); } catch (Exception ex) { error = ex; }
            }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            bool done = t.Join(seconds * 1000);
            Assert.True(done, "the window did not finish within " + seconds + " s (a message box open?): " + Xdotool("search --onlyvisible --name ."));
            if (error != null) throw new Exception("UI work failed", error);
        }

        internal static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(o);

        /// <summary>Runs a form's event handler, as its button or menu item does.</summary>
        internal static void Click(object o, string handler) =>
            o.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>Shows the form and pumps its messages until the condition holds or time runs out.</summary>
        internal static bool Pump(Func<bool> until, int seconds = 60)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until()) return true;
                Thread.Sleep(50);
            }
            return false;
        }
    }
}
