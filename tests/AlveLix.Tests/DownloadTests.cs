using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace AlveLix.Tests
{
    /// <summary>Runs a class's tests in the order of their names (DownloadTests: insertBuchick after the approvals).</summary>
    public class ByMethodName : Xunit.Sdk.ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : Xunit.Abstractions.ITestCase =>
            testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
    }

    /// <summary>
    /// downlaw (FrmDownLaw with FrmSelectFormat), approval (FrmApproval), downloadfile (FrmDownloadFile),
    /// insertBuchick, and one start with PBEWithMD5AndDES on the wire.
    /// </summary>
    [TestCaseOrderer("AlveLix.Tests.ByMethodName", "AlveLix.Tests")]
    public class DownloadTests
    {
        static string Run(string name) => Path.Combine(Harness.RunDir, name);

        static string Text(string file) => File.ReadAllText(file, Encoding.UTF8);

        /// <summary>The text of a PDF, page by page (pdftotext, poppler-utils).</summary>
        static string[] PdfPages(string file)
        {
            Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(file), 0, 4));
            var psi = new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + file + "\" -")
            {
                UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8
            };
            using (var p = System.Diagnostics.Process.Start(psi))
            {
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text.TrimEnd('\f', '\n').Split('\f');
            }
        }

        static string ServerXml(string statehistoryid, string lawgbn)
        {
            using (var c = new System.Net.WebClient { Encoding = Encoding.UTF8 })
                return c.DownloadString(Harness.Server + "getXmlstatehistoryid?statehistoryid=" + statehistoryid + "&lawgbn=" + lawgbn);
        }

        /// <summary>
        /// Runs downlaw as Program.Main opens it: the format dialog answered by choose, the folder dialog by the
        /// folder, the message boxes by OK (the folder dialog's title and the boxes' texts returned).
        /// </summary>
        static List<string> DownLaw(string folder, Action<FrmSelectFormat> choose)
        {
            Harness.Begin("downlaw");
            var cComm = new clsCommon();
            clsDef.bookids = cComm.getMeatXml("bookid");
            clsDef.did = cComm.getMeatXml("bookid");
            Directory.CreateDirectory(folder);
            var boxes = new List<string>();
            Harness.Ui(() =>
            {
                var f = new FrmDownLaw();
                Harness.Field<FolderBrowserDialog>(f, "folderBrowserDialog1").SelectedPath = folder;
                var answering = Harness.AnswerBoxes(boxes, accept: true);
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form o in Application.OpenForms.Cast<Form>().Where(o => o.Visible).ToArray())
                    {
                        if (o is FrmSelectFormat sf)
                        {
                            choose(sf);
                            Harness.Field<Button>(sf, "buttonX_OK").PerformClick();
                        }
                        else if (o.Text == "Browse For Folder")
                        {
                            boxes.Add(o.Text);
                            o.DialogResult = DialogResult.OK;
                        }
                    }
                };
                timer.Start();
                f.Show();
                Assert.True(Harness.Pump(() => f.IsDisposed, 120), "downlaw did not end");
                timer.Stop();
                answering.Stop();
            }, 150);
            return boxes;
        }

        [Fact]
        public void Downlaw_merges_the_books_into_one_file_and_zips_the_folder()
        {
            string folder = Run("downlaw-merge");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            var boxes = DownLaw(folder, sf =>
            {
                sf.checkBoxX_TotalOneFile.Checked = true;
                sf.checkBoxX_zip.Checked = true;
            });

            string run = Directory.GetDirectories(folder, "ALVELIX_*").Single();
            string merged = Directory.GetFiles(run, "*_전체규정.hwp").Single();
            string text = Text(merged);
            // book 1001 (structured: rendered from its XML, with its annex) and then book 1000 (kept as its uploaded file)
            int xmlBook = text.IndexOf("제 1 조 (목적)"), fileBook = text.IndexOf("제1조(목적)");
            Assert.True(xmlBook >= 0 && fileBook > xmlBook, text);
            Assert.Contains("[별표 1] 휴가일수표", text);
            // the per-book files were merged and removed; the folder is zipped under its own name
            Assert.DoesNotContain(Directory.GetFiles(run, "*.hwp", SearchOption.AllDirectories), p => p != merged);
            using (var zip = new ZipFile(Path.Combine(run, Path.GetFileName(run) + ".zip")))
                Assert.Contains(zip.Cast<ZipEntry>(), e => e.Name == Path.GetFileName(merged) && e.Size == new FileInfo(merged).Length);
            AssertBoxes(boxes);
        }

        [Fact]
        public void Downlaw_saves_each_book_as_pdf()
        {
            string folder = Run("downlaw-pdf");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            var boxes = DownLaw(folder, sf => sf.checkBoxX_PDF.Checked = true);

            string run = Directory.GetDirectories(folder, "ALVELIX_*").Single();
            // book 1001 rendered from its XML, its annex in the same file (PDF takes body and annex as one)
            string xmlBook = string.Join("\n", PdfPages(Path.Combine(run, "규정", "총무", "규정제1호_복무규정_2023-03-01.pdf")));
            Assert.Contains("제 1 조 (목적)", xmlBook);
            Assert.Contains("휴가일수표", xmlBook);
            // book 1000's uploaded HWP file, converted to PDF; the HWP is removed
            string fileBook = Path.Combine(run, "규정", "연혁", "규정 제1호_복무규정_2020-01-01_복무규정_제정.hwp");
            Assert.Contains("제1조(목적)", PdfPages(fileBook + ".pdf")[0]);
            Assert.False(File.Exists(fileBook));
            AssertBoxes(boxes);
        }

        /// <summary>The notice before the download, the folder dialog, and the folder opened at the end, which Mono can't open.</summary>
        static void AssertBoxes(List<string> boxes)
        {
            string all = string.Join("\n", boxes);
            Assert.True(boxes.Count == 3, all);
            Assert.StartsWith("Browse For Folder", boxes[0]);
            Assert.StartsWith("중요", boxes[1]);
            Assert.Contains("FrmDownLaw.start", boxes[2]);
            Assert.Contains("Process.Start (System.String fileName)", boxes[2]);
        }

        /// <summary>The result file, in the approval folder the start empties: one line, this run's.</summary>
        static string ApprovalResult => Text(Path.Combine(Harness.RunDir, "approval", "10021.txt")).Trim();

        [Fact]
        public void Approval_builds_one_pdf_with_the_annex_and_writes_y()
        {
            string pdf = Run("approval\\10021.pdf");
            File.Delete(pdf);
            Harness.WaitExit(Harness.Start("approval"), 90);

            // the draft's comparison table (신구조문대비표) with the new article, then the annex (별표 1)
            string[] pages = PdfPages(pdf);
            Assert.Equal(2, pages.Length);
            Assert.Contains("신 구조문대비표", pages[0]);
            Assert.Contains("제4조의2(유연근무)", pages[0]);
            Assert.Contains("휴가일수표", pages[1]);
            Assert.Equal("y", ApprovalResult);
        }

        /// <summary>A 제정 book (the draft's rows made 제정): no comparison table, the full text built on the TX stand-in.</summary>
        [Fact]
        public void Approval_of_an_enacted_rule_builds_the_full_text_in_paragraphs()
        {
            string pdf = Run("approval\\10021.pdf");
            File.Delete(pdf);
            const string his = "REPLACE(XML, 'revcha=\"3\" revcd=\"{0}\"', 'revcha=\"3\" revcd=\"{1}\"')";
            Harness.Sql("UPDATE TB_LM_RULEHISTORY SET REVCD = '제정' WHERE BOOKID = 1002; UPDATE TB_LM_LAWXML SET XML = "
                + string.Format(his, "개정", "제정") + " WHERE STATEHISTORYID = 10021");
            try { Harness.WaitExit(Harness.Start("approval"), 90); }
            finally
            {
                Harness.Sql("UPDATE TB_LM_RULEHISTORY SET REVCD = '개정' WHERE BOOKID = 1002; UPDATE TB_LM_LAWXML SET XML = "
                    + string.Format(his, "제정", "개정") + " WHERE STATEHISTORYID = 10021");
            }

            string[] pages = PdfPages(pdf);
            Assert.DoesNotContain("신 구조문대비표", pages[0]);
            // the title and the promulgation date each a paragraph of their own (AppendParagraph), then the articles,
            // an article's title and its items each beginning a paragraph (CurrentFrame)
            var lines = pages[0].Split('\n');
            Assert.Contains("복무규정", lines);
            Assert.Contains("<최종공포일 2025.1.15.>", lines);
            Assert.Contains("제 1 조 (목적)", lines);
            Assert.Contains("1. \"직원\"이란 다음 각 목의 사람을 말한다.", lines);
            Assert.Contains("휴가일수표", pages[1]);
            Assert.Equal("y", ApprovalResult);
        }

        [Fact]
        public void Downloadfile_downloads_the_named_files_and_opens_the_result_page()
        {
            string down = Run("down"), log = Run("browser.log");
            foreach (var f in Directory.GetFiles(down)) File.Delete(f);
            File.Delete(log);
            Harness.WaitExit(Harness.Start("downloadfile"), 60);

            // sfname 2 is the TB_LM_ALLDOWN list "5001.hwp@@5002.hwp", saved under the lfname names
            Assert.Equal(Harness.ServerFile("5001.hwp"), Text(Path.Combine(down, "별표1_휴가일수표.hwp")));
            Assert.Equal(Harness.ServerFile("5002.hwp"), Text(Path.Combine(down, "복무규정_전문.hwp")));
            Assert.Contains(Harness.Server + "gian?doc=download", Text(log));
        }

        [Fact]
        public void InsertBuchick_saves_the_new_supplementary_provision_in_both_xmls()
        {
            Harness.WaitExit(Harness.Start("insertBuchick"), 60);

            foreach (string gbn in new[] { "LAW", "GLAW" })
            {
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml(ServerXml("10021", gbn));
                var added = doc.SelectNodes("/law/buchicklist/buchick[@startcha='3']");
                Assert.Equal(1, added.Count);
                // titled with the promulgation date (REVTAGDT PROMUL), in force from the start date
                Assert.Equal("부칙 (2025.01.15)", ((System.Xml.XmlElement)added[0]).GetAttribute("title"));
                Assert.Equal("이 규정은 2025년 2월 1일부터 시행한다.", added[0].SelectSingleNode(".//jo[@title='시행일']/hang/cont").InnerText);
            }
        }

        [Fact]
        public void Approval_with_pbe_reads_the_encrypted_config_and_sends_encrypted_query_files()
        {
            string pdf = Run("approval\\10021.pdf");
            File.Delete(pdf);
            foreach (var f in Directory.GetFiles(Harness.RunDir, "tmp\\query*")) File.Delete(f);
            Environment.SetEnvironmentVariable("ALVELIX_PBE", "1");
            try { Harness.WaitExit(Harness.Start("approval"), 90); }
            finally { Environment.SetEnvironmentVariable("ALVELIX_PBE", null); }

            Assert.Contains("휴가일수표", PdfPages(pdf)[1]);
            var queries = Directory.GetFiles(Harness.RunDir, "tmp\\query*");
            Assert.NotEmpty(queries);
            Assert.All(queries, q => Assert.Matches("^[A-Za-z0-9+/=]+$", Text(q).Trim()));
        }
    }
}
