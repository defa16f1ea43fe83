using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AlveLix.Tests
{
    /// <summary>
    /// The approval starts (FrmGyuljae: RULEGIAN, ICPARULEGIAN, KISEDRULEGIAN,
    /// STURULEGIAN, SUITGIAN, sajun), the draft form (FrmGian: formGian, attachfile) and promul.
    /// </summary>
    public class GianTests
    {
        /// <summary>
        /// RunToEnd and the in-process tests find a run's posts by comparing this folder's
        /// subfolders before and after, so posts left by earlier tests are ignored.
        /// </summary>
        static string Posts => Path.Combine(Harness.RunDir, "server-data", "approval");
        /// <summary>
        /// Tests read this file for the address the program opened, so it is deleted before each
        /// run; otherwise a stale log from an earlier test could satisfy the asserts.
        /// </summary>
        static string BrowserLog => Path.Combine(Harness.RunDir, "browser.log");

        /// <summary>Runs the start as its own process until it ends; returns the folders of the approval posts it made.</summary>
        static List<string> RunToEnd(string exeform)
        {
            // Creating the folder first keeps GetDirectories from throwing on the first run of a
            // fresh run folder.
            Directory.CreateDirectory(Posts);
            var before = new HashSet<string>(Directory.GetDirectories(Posts));
            // File.Delete does not throw when the log is absent, so this is safe on the first run.
            File.Delete(BrowserLog);
            var p = Harness.Start(exeform);
            // After 120 s, WaitExit kills the process tree and fails the test instead of hanging.
            Harness.WaitExit(p, 120);
            // Sorting by name keeps the order stable when a run makes several posts; callers that
            // expect one post use Single, which also fails on zero.
            return Directory.GetDirectories(Posts).Where(d => !before.Contains(d)).OrderBy(d => d).ToList();
        }

        /// <summary>
        /// The .hwp files in this run are read as UTF-8 text, so asserts can search their contents
        /// as plain strings.
        /// </summary>
        static string Read(string path) => File.ReadAllText(path, Encoding.UTF8);

        /// <summary>
        /// Each post keeps its form fields in _fields.txt; the tests check field names and
        /// attribute text in it.
        /// </summary>
        static string Fields(string post) => Read(Path.Combine(post, "_fields.txt"));

        /// <summary>The text of the Hangul document a form shows (its hwp1 automation object).</summary>
        static HwpObjectLib.IHwpObject Hwp(Form f)
        {
            // The field is read by name through reflection, so renaming hwp1 in a form breaks
            // every test that reads its document.
            var hwp = Harness.Field<clsWin.hwpAuto>(f, "hwp1");
            return hwp.axHwpCtrl1_auto;
        }

        static bool ItemVisible(Form f, string item)
        {
            // Looks the item up by field name, as Hwp does, and reports its Visible flag.
            return Harness.Field<DevComponents.DotNetBar.BaseItem>(f, item).Visible;
        }

        // ------------------------------------------------------------------ FrmGyuljae

        [Fact]
        public void Rulegian_builds_the_draft_and_opens_the_drafting_page()
        {
            // Drafts from earlier runs are removed so Single below finds only this run's draft.
            foreach (string f in Directory.GetFiles(Harness.RunDir, "*제개정안.hwp")) File.Delete(f);
            RunToEnd("RULEGIAN");
            // 10021 is the state history id of the prepared book; ServerCallTests reads the same
            // book.
            Assert.Contains("/gian?doc=10021", Read(BrowserLog));
            string draft = Directory.GetFiles(Harness.RunDir, "*복무규정_제개정안.hwp").Single();
            Assert.Contains("복무규정 일부개정안", Read(draft));
            Assert.Contains("신·구조문대비표", Read(draft));
        }

        /// <summary>The PRIRIRA site's approval: the documents of every listed state history uploaded, the answer opened.</summary>
        [Fact]
        public void List_approval_uploads_the_documents_and_opens_the_returned_page()
        {
            // Single asserts that the run made exactly one post.
            string post = RunToEnd("ICPARULEGIAN").Single();
            Assert.Contains("유연근무의 근거를 새로 두려는 것임.", Read(Path.Combine(post, "복무규정_제개정이유.hwp")));   // the book's reasons file
            Assert.Contains("복무규정 일부를 다음과 같이 개정한다.", Read(Path.Combine(post, "복무규정_개정문.hwp")));
            Assert.Contains("직원의 휴가일수는 별표 1과 같다.", Read(Path.Combine(post, "복무규정_전문.hwp")));
            Assert.Contains("신·구조문대비표", Read(Path.Combine(post, "복무규정_신구조문.hwp")));
            string fields = Fields(post);
            // A leading U+FEFF, if present, is dropped so StartsWith sees the first field name.
            Assert.StartsWith("saveurl", fields.TrimStart('\uFEFF'));
            Assert.Contains("<exeform>ICPARULEGIAN</exeform>", fields);
            Assert.Contains("filename=\"복무규정_전문\"", fields);
            // The whole log must equal the post's own address, so the program opened exactly the
            // page the server returned and nothing else.
            Assert.Equal("http://127.0.0.1:" + Harness.Port + "/approval/" + Path.GetFileName(post) + "/", Read(BrowserLog).Trim());
        }

        [Fact]
        public void Kisedrulegian_uploads_the_documents_with_their_attach_list_and_opens_the_returned_page()
        {
            string post = RunToEnd("KISEDRULEGIAN").Single();
            string ini = Read(Path.Combine(post, "attach.ini"));
            // The ini uses CRLF line endings; the count of 3 matches the three description lines
            // below.
            Assert.StartsWith("[Attach]\r\nAttach.cnt = 3", ini);
            Assert.Contains("attachdescription.0 = 복무규정_제개정이유.hwp", ini);
            Assert.Contains("attachdescription.1 = 복무규정_전문.hwp", ini);
            Assert.Contains("attachdescription.2 = 복무규정_신구조문.hwp", ini);
            // each entry names an uploaded file by its plain name
            string first = ini.Split('\r').First(l => l.StartsWith("attach.1 = ")).Substring("attach.1 = ".Length);
            // attach.1 pairs with attachdescription.1, the full text. Its value must be Server +
            // "files/" + name, and the file under that name must be in the post folder with the
            // rule's text.
            Assert.Equal(Harness.Server + "files/" + Path.GetFileName(first), first);
            Assert.Contains("직원의 휴가일수는 별표 1과 같다.", Read(Path.Combine(post, Path.GetFileName(first))));
            Assert.Equal(Harness.Server + "approval/" + Path.GetFileName(post) + "/", Read(BrowserLog).Trim());
        }

        [Fact]
        public void Sturulegian_uploads_the_documents_under_the_meta_names_and_opens_the_returned_page()
        {
            // The files are stored under the short names given in the meta rather than under the
            // rule's title.
            string post = RunToEnd("STURULEGIAN").Single();
            Assert.Contains("직원의 휴가일수는 별표 1과 같다.", Read(Path.Combine(post, "JUN.hwp")));
            Assert.Contains("신·구조문대비표", Read(Path.Combine(post, "SIN.hwp")));
            Assert.Contains("유연근무의 근거를 새로 두려는 것임.", Read(Path.Combine(post, "REA.hwp")));
            Assert.Equal(Harness.Server + "approval/" + Path.GetFileName(post) + "/", Read(BrowserLog).Trim());
        }

        [Fact]
        public void Suitgian_downloads_the_listed_files_and_opens_the_drafting_page()
        {
            foreach (string f in Directory.GetFiles(Harness.RunDir, "approval*별표1_휴가일수표.hwp")) File.Delete(f);
            // SUITGIAN makes no post; it only downloads files and opens a page.
            Assert.Empty(RunToEnd("SUITGIAN"));
            Assert.Contains("/gian?doc=10021", Read(BrowserLog));
            // Downloads land in the run folder with an "approval" prefix, so the pattern at 107
            // clears earlier copies and Single finds this run's.
            string annex = Directory.GetFiles(Harness.RunDir, "approval*별표1_휴가일수표.hwp").Single();
            // The downloaded annex must match the server's 5001.hwp byte for byte as text.
            Assert.Equal(Harness.ServerFile("5001.hwp"), Read(annex));
        }

        [Fact]
        public void Sajun_uploads_the_full_text_and_the_comparison_table()
        {
            string post = RunToEnd("sajun").Single();
            Assert.StartsWith("sajunurl", Fields(post).TrimStart('\uFEFF'));
            var docs = Directory.GetFiles(post, "*.hwp").Select(Read).ToList();
            // Exactly two documents are expected: the full text, which lacks the comparison title,
            // and the comparison table.
            Assert.Equal(2, docs.Count);
            Assert.Contains(docs, d => d.Contains("별표 1과 같다") && !d.Contains("신·구조문대비표"));
            Assert.Contains(docs, d => d.Contains("신·구조문대비표"));
        }

        /// <summary>CHKYN=Y: the checklist kept on the server is filled first (결재진행 saves it), then the approval goes on.</summary>
        [Fact]
        public void Checklist_is_filled_before_the_approval()
        {
            Harness.Begin("RULEGIAN");
            // The flag is appended to metaXml after Begin but before the form is built, so
            // FrmGyuljae reads it.
            clsDef.metaXml = clsDef.metaXml.Replace("</metaXml>", "<CHKYN>Y</CHKYN></metaXml>");
            File.Delete(BrowserLog);
            string shown = null, saved = null;
            Harness.Ui(() =>
            {
                // The timer belongs to this UI thread, so its ticks also run inside the form's own
                // modal loops while FrmGyuljae waits for the checklist.
                var t = new Timer { Interval = 200 };
                t.Tick += (s, e) =>
                {
                    var chk = Application.OpenForms.OfType<FrmGianAttatch>().FirstOrDefault();
                    // Until the checklist form exists and its hwp1 is set, the tick just returns
                    // and waits for the next one.
                    if (chk == null || Harness.Field<object>(chk, "hwp1") == null) return;
                    shown = Hwp(chk).GetTextFile("TEXT", "");
                    // Empty text means the document is not loaded yet, so the submit click waits
                    // for a later tick.
                    if (shown.Trim() == "") return;   // not opened yet
                    t.Stop();
                    // _savedFile is read after the click, so it names the file this submit wrote.
                    Harness.Click(chk, "buttonItem_상신new_Click");
                    saved = chk._savedFile;
                };
                t.Start();
                var f = new FrmGyuljae("RULEGIAN");
                f.Show();
                // FrmGyuljae disposes itself after the approval goes on; the wait is capped at 90
                // s.
                Assert.True(Harness.Pump(() => f.IsDisposed, 90));
            });
            Assert.Contains("유효성평가 체크리스트", shown);
            Assert.Contains("중복되거나 불필요한 규제가 없는가", Read(saved));
            // The browser log appears only after the form has closed, so it is polled for up to 10
            // s instead of read at once.
            Assert.True(Harness.Pump(() => File.Exists(BrowserLog), 10));   // the browser starts on its own
            Assert.Contains("/gian?doc=10021", Read(BrowserLog));
        }

        /// <summary>SUITGIAN keeps a listed file only inside the approval folder: a name climbing out of it is not fetched.</summary>
        [Fact]
        public void Suitgian_refuses_a_file_name_outside_the_approval_folder()
        {
            Harness.Begin("SUITGIAN");
            // The full-text entry's pcfile is swapped for a name that climbs one folder up.
            clsDef.metaXml = clsDef.metaXml.Replace("pcfile=\"복무규정_전문.hwp\"", "pcfile=\"..\\gian_outside.hwp\"");
            foreach (string f in Directory.GetFiles(Harness.RunDir, "approval*별표1_휴가일수표.hwp")) File.Delete(f);
            Harness.Ui(() =>
            {
                var f = new FrmGyuljae("SUITGIAN");
                f.Show();
                Assert.True(Harness.Pump(() => f.IsDisposed, 60));
            });
            // The other listed file is still downloaded exactly once, so the run continued past
            // the refused name.
            Assert.Single(Directory.GetFiles(Harness.RunDir, "approval*별표1_휴가일수표.hwp"));
            Assert.Empty(Directory.GetFiles(Harness.RunDir, "*gian_outside.hwp"));
            // The refused name must appear neither in the run folder nor in its parent, where ".."
            // would point.
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(Harness.RunDir), "*gian_outside.hwp"));
        }

        // ------------------------------------------------------------------ FrmGian, promul

        /// <summary>The drafter fills the form from the meta, signs and submits it with the meta's attachment.</summary>
        [Fact]
        public void FormGian_signs_and_submits_the_draft()
        {
            Assert.Equal("formGian", Harness.Begin("formGian"));
            // Adding a file element makes the submit upload attachment 5001 along with the draft.
            clsDef.metaXml = clsDef.metaXml.Replace("</metaXml>", "<file fileid=\"5001\" serverfile=\"5001.hwp\" pcfile=\"별표1_휴가일수표.hwp\" /></metaXml>");
            Directory.CreateDirectory(Posts);
            var before = new HashSet<string>(Directory.GetDirectories(Posts));
            var answered = new List<string>();
            Harness.Ui(() =>
            {
                var f = new FrmGian();
                f.Show();
                // A condition that never holds just pumps messages for 2 s so the form can load
                // its document.
                Harness.Pump(() => false, 2);
                Assert.Contains("2025-001", Hwp(f).GetTextFile("TEXT", ""));
                // With no answers queued and accept false, each box is recorded and then closed.
                Harness.AnswerBoxes(answered);
                Harness.Click(f, "buttonItem_승인_Click");
                // Approval signs the form first; the submit then posts it and disposes the form,
                // which the next assert checks.
                Harness.Click(f, "buttonItem_상신new_Click");
                Assert.True(f.IsDisposed);
            });
            // Assert.Single fails unless exactly one box was shown: the signature confirmation.
            Assert.StartsWith("서명확인: ", Assert.Single(answered));
            string post = Directory.GetDirectories(Posts).Single(d => !before.Contains(d));
            string draft = Read(Path.Combine(post, "10021_gian.hwp"));
            // The document text puts table cells apart with tabs, so each assert matches one row
            // of cells.
            Assert.Contains("문서번호\t2025-001", draft);
            Assert.Contains("제목\t복무규정\t기안부서\t총무부", draft);
            Assert.Contains("결재\t담당\t부장", draft);
            Assert.Contains("서명\t홍길동\t", draft);
            Assert.Contains("gbn=\"sangsin\"", Fields(post));
            // The attachment is stored with a "_5001.hwp" suffix and must match the server's copy.
            Assert.Equal(Harness.ServerFile("5001.hwp"), Read(Directory.GetFiles(post, "*_5001.hwp").Single()));
        }

        /// <summary>An approver (the second in the line) rejects: his sign cells filled, the meta sent marked reject.</summary>
        [Fact]
        public void FormGian_rejects_the_draft()
        {
            Harness.Begin("formGian");
            // Switching gbn and sabun makes the form open as the second approver instead of the
            // drafter.
            clsDef.metaXml = clsDef.metaXml.Replace("gbn=\"sangsin\" sabun=\"A001\"", "gbn=\"approve\" sabun=\"B002\"");
            Directory.CreateDirectory(Posts);
            var before = new HashSet<string>(Directory.GetDirectories(Posts));
            Harness.Ui(() =>
            {
                var f = new FrmGian();
                f.Show();
                Harness.Pump(() => false, 2);
                Assert.True(ItemVisible(f, "buttonItem_reject"));
                Harness.Click(f, "buttonItem_reject_Click");
                Assert.True(f.IsDisposed);
            });
            string post = Directory.GetDirectories(Posts).Single(d => !before.Contains(d));
            string draft = Read(Path.Combine(post, "GIANFORM.hwp"));
            // The first sign cell is empty and the second holds the approver, so only the
            // rejecter's cells were filled.
            Assert.Contains("서명\t\t김부장", draft);
            Assert.DoesNotContain("홍길동", draft);
            Assert.Contains("gbn=\"reject\" sabun=\"B002\"", Fields(post));
        }

        /// <summary>attachfile mode 0: the attached form is shown from the server, read-only, nothing to sign.</summary>
        [Fact]
        public void Attachfile_shows_the_attached_file_read_only()
        {
            Assert.Equal("attachfile", Harness.Begin("attachfile"));
            // Begin has set the attach mode to "0".
            Assert.Equal("0", clsDef.attachfilemode);
            Harness.Ui(() =>
            {
                var f = new FrmGian();
                f.Show();
                Harness.Pump(() => false, 2);
                var hwp = Hwp(f);
                Assert.Contains("기 안 용 지", hwp.GetTextFile("TEXT", ""));
                Assert.Contains("2025-001", hwp.GetTextFile("TEXT", ""));
                // EditMode 0 is the read-only mode that mode 0 asks for.
                Assert.Equal(0, hwp.EditMode);
                Assert.False(ItemVisible(f, "buttonItem_승인"));
                Assert.False(ItemVisible(f, "buttonItem_상신new"));
                f.Close();
            });
        }

        [Fact]
        public void Promul_shows_the_promulgation_text()
        {
            Assert.Equal("promul", Harness.Begin("promul"));
            clsDef.filecd = new clsCommon().getMeatXml("filecd").ToUpper();   // as Program.Main
            Assert.Equal("GONGPOMUN", clsDef.filecd);
            Harness.Ui(() =>
            {
                var f = new FrmFileView();
                f.Show();
                // Polls for up to 30 s until both the title and the document text show the
                // promulgation.
                Assert.True(Harness.Pump(() => f.Text.StartsWith("공포문") && Hwp(f).GetTextFile("TEXT", "").Contains("공포한다"), 30));
                f.Close();
            });

            // with no stored promulgation text, the draft is built from the rule instead
            Harness.Sql("UPDATE TB_LM_RULEFILE SET FILECD = 'GONGPOMUN0' WHERE FILEID = 5090");
            try
            {
                var shown = new List<string>();
                Harness.Ui(() =>
                {
                    // Boxes are recorded and closed; their text becomes the assert message, so a
                    // failure shows why the form stopped.
                    var boxes = Harness.AnswerBoxes(shown);
                    var f = new FrmFileView();
                    f.Show();
                    // Stops on either outcome, and the next assert tells disposal apart from the
                    // built draft.
                    Assert.True(Harness.Pump(() => f.IsDisposed || Hwp(f).GetTextFile("TEXT", "").Contains("일부개정(안)"), 30), string.Join("\n", shown));
                    Assert.False(f.IsDisposed, string.Join("\n", shown));
                    // The box timer is stopped before closing so it does not tick over later work
                    // on this thread.
                    boxes.Stop();
                    f.Close();
                });
            }
            finally { Harness.Sql("UPDATE TB_LM_RULEFILE SET FILECD = 'GONGPOMUN' WHERE FILEID = 5090"); }
        }
    }
}
