// The documents of a rule that FrmFileView builds through FrmHwpFunc on the Hangul stand-in (fileview JUN, SIN,
// GAE, AN, REA, BYUL), their save to the server, and the full-text and blank-table starts (prtlaw, prtlaw4s,
// fileview4down, blanksin).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using HwpObjectLib;
using Xunit;

namespace AlveLix.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// Opens FrmFileView as Program.Main does for the exeform (filecd from the metaXml, upper-cased), waits until
        /// its Shown has built the document, and returns the text of the Hangul stand-in; then runs more on the form.
        /// </summary>
        static string FileView(string exeform, string filecd, Action<FrmFileView, IHwpObject> more = null)
        {
            Harness.Begin(exeform, filecd);
            clsDef.filecd = exeform == "BYUL" ? "BYUL" : new clsCommon().getMeatXml("filecd").ToUpper();
            return HwpForm(() => new FrmFileView(), more == null ? (Action<Form, IHwpObject>)null : (f, hwp) => more((FrmFileView)f, hwp));
        }

        /// <summary>Opens a form that shows the rule in its Hangul window (field hwp1) and returns that window's text.</summary>
        static string HwpForm(Func<Form> make, Action<Form, IHwpObject> more = null)
        {
            string text = null;
            Harness.Ui(() =>
            {
                var f = make();
                bool shown = false;
                f.Shown += (s, e) => shown = true;   // after the form's own Shown, which builds the document
                f.Show();
                Assert.True(Harness.Pump(() => shown), "the document was not built");
                var hwp = Harness.Field<clsWin.hwpAuto>(f, "hwp1").axHwpCtrl1_auto;
                text = hwp.GetTextFile("TEXT", "");
                more?.Invoke(f, hwp);
                f.Close();
            });
            return text;
        }

        // the sample book's revised article 3, paragraph 1: its current (old) and its new wording; the new article 4-2
        const string Old3 = "① 직원의 근무시간은 오전 9시부터 오후 6시까지로 한다.";
        const string New3 = "① 직원의 근무시간은 오전 9시부터 오후 6시까지로 하되, 부서장은 업무 사정에 따라 1시간의 범위에서 조정할 수 있다.";
        const string New4_2 = "① 직원은 부서장의 승인을 받아 유연근무를 할 수 있다.";
        const string Annex = "1년 이상    15일";

        [Fact]
        public void Jun_full_text_holds_the_articles_in_their_new_wording_and_the_annex_when_asked()
        {
            string refreshed = null;
            string text = FileView("fileview", "JUN", (f, hwp) =>
            {
                Harness.Field<DevComponents.DotNetBar.CheckBoxItem>(f, "checkBoxItem_별표포함4jun").Checked = true;
                Harness.Click(f, "buttonItem_jun_Click");
                refreshed = hwp.GetTextFile("TEXT", "");
            });
            Assert.Contains("제 3 조 (근무시간) " + New3, text);
            Assert.Contains("제 4 조의2 (유연근무) " + New4_2, text);
            Assert.DoesNotContain(Old3, text);
            Assert.DoesNotContain(Annex, text);
            Assert.Contains("제 3 조 (근무시간) " + New3, refreshed);
            Assert.Contains(Annex, refreshed);
        }

        [Fact]
        public void Sin_comparison_table_sets_old_beside_new_wording_is_saved_to_the_server_once_and_deleted()
        {
            string first = null, second = null, stored = null, deleted = null;
            string text = FileView("fileview", "SIN", (f, hwp) =>
            {
                Harness.AnswerBoxes(new List<string>(), accept: true);   // Return: Yes / OK
                Harness.Click(f, "buttonItem_서버로저장_Click");
                first = new clsCommon().getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId, "SIN");
                Harness.Click(f, "buttonItem_서버로저장_Click");   // asks to overwrite, and keeps the file's id
                second = new clsCommon().getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId, "SIN");
                stored = Harness.ServerFile(second);
                Harness.Click(f, "buttonItem_삭제_Click");   // and the delete takes it off the server again
                deleted = new clsCommon().getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId, "SIN");
            });
            Assert.Contains(Old3 + "\t" + New3, text);
            Assert.Contains("(신 설)\t" + New4_2, text);

            // the server keeps it as the SIN file of the state history (TB_LM_RULEFILE / TBM_FILE)
            Assert.NotEqual("", first);
            Assert.Equal(first, second);
            Assert.Contains(Old3 + "\t" + New3, stored);
            Assert.Equal("", deleted);
        }

        [Fact]
        public void Sin_history_comparison_sets_the_chosen_stage_beside_the_current_text()
        {
            string history = null;
            FileView("fileview", "SIN", (f, hwp) =>
            {
                Harness.Click(f, "buttonItem_이력보기_Click");
                history = hwp.GetTextFile("TEXT", "");
            });
            Assert.Contains("현 행\t입안\t비 고", history);
            Assert.Contains(Old3 + "\n② 점심시간은 정오부터 오후 1시까지로 한다.\t" + New3, history.Replace("\r", ""));
        }

        [Fact]
        public void Gae_amendment_text_words_the_change_and_the_new_article()
        {
            string text = FileView("fileview", "GAE");
            Assert.Contains("제①항 중 “한다”를 “하되, 부서장은 업무 사정에 따라 1시간의 범위에서 조정할 수 있다”로 한다.", text);
            Assert.Contains("제4조의2(유연근무) 를 다음과 같이 신설한다.", text);
            Assert.Contains(New4_2, text);

            // the changed paragraph numbered 0, as an article's one paragraph is: no paragraph number
            const string no = "UPDATE TB_LM_LAWXML SET XML = REPLACE(XML, 'contno=\"{0}\" f_contno=\"{0}\" gbn=\"chg\"', 'contno=\"{1}\" f_contno=\"{1}\" gbn=\"chg\"') WHERE STATEHISTORYID = 10021";
            Harness.Sql(string.Format(no, 1, 0));
            try { text = FileView("fileview", "GAE"); }
            finally { Harness.Sql(string.Format(no, 0, 1)); }
            Assert.Contains("제3조(근무시간)  내용중 “한다”를 “하되, 부서장은 업무 사정에 따라 1시간의 범위에서 조정할 수 있다”로 한다.", text);
        }

        [Fact]
        public void An_draft_joins_reasons_amendment_text_and_comparison_table()
        {
            string text = FileView("fileview", "AN");
            int rea = text.IndexOf("유연근무의 근거를 새로 두려는 것임."), gae = text.IndexOf("“한다”를"), sin = text.IndexOf(Old3 + "\t" + New3);
            Assert.True(rea >= 0 && gae > rea && sin > gae, text);
        }

        [Fact]
        public void Rea_and_Byul_show_the_stored_reasons_and_annex()
        {
            Assert.Contains("유연근무의 근거를 새로 두려는 것임.", FileView("fileview", "REA"));
            Assert.Contains(Annex, FileView("BYUL", ""));
        }

        [Fact]
        public void Prtlaw_and_fileview4down_show_the_full_text_with_the_annex()
        {
            Harness.Begin("prtlaw");
            clsDef.prtMokcha4Save = false;
            string prt = HwpForm(() => new FrmDown());
            Harness.Begin("fileview4down", "JUN");
            clsDef.filecd = new clsCommon().getMeatXml("filecd");
            string down = HwpForm(() => new FrmDown());
            foreach (string text in new[] { prt, down })
            {
                Assert.Contains("제 3 조 (근무시간) " + New3, text);
                Assert.Contains(Annex, text);
            }
        }

        [Fact]
        public void Prtlaw4s_saves_the_full_text_under_the_rule_title_and_ends()
        {
            string saved = Path.Combine(Harness.RunDir, "복무규정.hwp");
            File.Delete(saved);
            var p = Harness.Start("prtlaw4s");
            string dialog = Harness.WaitWindow("Save As", 60);
            Thread.Sleep(1000);
            Harness.Xdotool("key --window " + dialog + " Return");   // the title is the proposed file name
            Harness.WaitExit(p, 60);
            Assert.Contains("제 3 조 (근무시간) " + New3, File.ReadAllText(saved));
        }

        [Fact]
        public void Blanksin_sets_the_current_articles_beside_an_empty_column()
        {
            Harness.Begin("blanksin");
            string text = HwpForm(() => new FrmBlankSinGu());
            // the new column (and the remarks column, where FrmFileView turned it on) stays empty
            Assert.Matches("제 3 조 \\(근무시간\\)\n" + Regex.Escape(New3) + "\n② 점심시간은 정오부터 오후 1시까지로 한다\\.\t+\n제 4 조", text.Replace("\r", ""));
            Assert.DoesNotContain(Old3, text);
        }
    }
}
