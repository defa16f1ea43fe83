/*
 * Runs the rule editor end to end on its UI thread and checks what each toolbar action leaves in
 * the two XML documents and in the tree. Re starts exeform alvelix through Harness, opens FrmRe,
 * waits until its rule and tree are loaded, and hands the window to one test body. A test arms
 * OnDialog for the tool dialog it expects before clicking the button that opens it, so the
 * dialog's timer can find and drive that dialog while the click is still running. Message boxes go
 * into the shared Messages list, and question boxes take their answers from the shared Answers
 * queue; Re clears both at every start. Private fields and handlers are reached by reflection, and
 * results are read by XPath through Law and GLaw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace AlveLix.Tests
{
    /// <summary>FrmRe (exeform alvelix), the rule editor, and the tools it opens, as Program.Main starts it.</summary>
    public class FrmReTests
    {
        /// <summary>Messages the program showed during the work (closed at once).</summary>
        static readonly List<string> Messages = new List<string>();

        /// <summary>Answers for the next question boxes (OK, Yes ...); a box without one is closed.</summary>
        static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();

        /// <summary>Starts exeform alvelix, opens FrmRe, waits for the rule's tree, then runs the work on the window.</summary>
        static void Re(Action<FrmRe> work)
        {
            // Re stops at once unless the harness start reports back the same exeform name it was
            // asked for.
            Assert.Equal("alvelix", Harness.Begin("alvelix"));
            // All window work, including the test body, runs inside the delegate given to
            // Harness.Ui, which also receives the 180 passed after it.
            Harness.Ui(() =>
            {
                // Both lists are static and shared by every test, so they are emptied here.
                // Otherwise leftovers would fail NoMessages or answer a box in a later test.
                Messages.Clear();
                Answers.Clear();
                // Mono's WindowsFormsSynchronizationContext posts through one control made on the first UI thread
                var post = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
                // The field exists only where the runtime has it. In that case a control whose
                // handle is created here replaces the posting control, so posts reach this thread;
                // without the field nothing changes.
                if (post != null) { var c = new Control(); c.CreateControl(); post.SetValue(null, c); }
                // The box handler records shown messages in Messages and takes answers from
                // Answers; the finally always stops it.
                var boxes = Harness.AnswerBoxes(Messages, Answers);
                var f = new FrmRe();
                try
                {
                    f.Show();
                    // Pumps until cLaw is loaded and the tree has at least one node; if that does
                    // not happen the test fails with "no tree" before any work runs.
                    Assert.True(Harness.Pump(() => f.cLaw != null && f.advTree1.Nodes.Count > 0), "no tree");
                    // Whatever work throws, the finally closes and disposes the form, so no FrmRe
                    // stays open for the next Re.
                    work(f);
                }
                finally { boxes.Stop(); f.Close(); f.Dispose(); }
            }, 180);
        }

        /// <summary>Drives the dialog of type T when it is open (a user at the dialog), once.</summary>
        static void OnDialog<T>(Action<T> drive, Func<T, bool> ready = null) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, including inside the message loop of a
            // dialog that a click has opened. This is how the handler reaches the dialog.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // Only a visible dialog of type T counts. The ready predicate can hold off driving
                // until, for example, the Hangul control of the dialog has loaded its text.
                var d = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (d == null || (ready != null && !ready(d))) return;
                // Stopping before drive runs makes the drive run once, even when drive itself
                // opens a dialog whose message loop would keep the timer ticking.
                t.Stop();
                // A failure is added to Messages so the test's message asserts show it, and the
                // dialog is closed so the click waiting on it can return.
                try { drive(d); }
                catch (Exception ex) { Messages.Add("driving " + typeof(T).Name + " failed: " + ex); d.Close(); }
            };
            t.Start();
        }

        /// <summary>
        /// Walks up the base types because GetField with NonPublic does not return private fields
        /// declared in a base class. The first match found from the most derived type wins, and
        /// MissingMemberException is thrown when no type has the field.
        /// </summary>
        static object Member(object o, string name)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        /// <summary>Clicks a toolbar button of FrmRe (its tool strip item, as the mouse does).</summary>
        static void Click(FrmRe f, string button)
        {
            ((ToolStripItem)Member(Member(f, button), "host")).PerformClick();
        }

        /// <summary>Calls a handler of a dialog (its button's Click).</summary>
        static void Call(Form d, string handler)
        {
            // Finds the handler by its name, public or not, and invokes it with the dialog as
            // sender and EventArgs.Empty. An exception inside the handler arrives wrapped in
            // TargetInvocationException.
            d.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(d, new object[] { d, EventArgs.Empty });
        }

        /// <summary>
        /// Looks the node up by its data key, which is the contid. The test fails when the node is
        /// absent; otherwise the node becomes SelectedNode, as a click in the tree would make it.
        /// </summary>
        static DevComponents.AdvTree.Node Select(FrmRe f, string contid)
        {
            var n = f.advTree1.FindNodeByDataKey(contid);
            Assert.NotNull(n);
            f.advTree1.SelectedNode = n;
            return n;
        }

        /// <summary>
        /// Law queries clsLaw.dcLaw and GLaw queries clsLaw.dcGLaw. In these tests only GLaw's
        /// nodes carry new, gaejung, comment and iban_jo children.
        /// </summary>
        static XmlNode Law(string xPath) => clsLaw.dcLaw.root.SelectSingleNode(xPath);
        static XmlNode GLaw(string xPath) => clsLaw.dcGLaw.root.SelectSingleNode(xPath);
        /// <summary>
        /// Returns null for a null node or a missing attribute, so an assert on an absent value
        /// fails with null instead of throwing.
        /// </summary>
        static string Att(XmlNode n, string name) => n?.Attributes[name]?.Value;
        /// <summary>
        /// On failure, every recorded message is listed, one per line, as the assert's text.
        /// </summary>
        static void NoMessages() => Assert.True(Messages.Count == 0, string.Join("\n", Messages));

        [Fact]
        public void Window_shows_the_rules_tree()
        {
            Re(f =>
            {
                Assert.Equal("복무규정", f.advTree1.Nodes[0].Text);
                Assert.Contains("복무규정", f.Text);
                // Selecting by contid 1320 must give the node whose text is 제4조의2(유연근무).
                Assert.Equal("제4조의2(유연근무)", Select(f, "1320").Text);
                NoMessages();
            });
        }

        [Fact]
        public void Revision_cancel_and_revise_all_change_the_xml_and_the_tree()
        {
            Re(f =>
            {
                // 개정: 제1조 gets a new current version, the old one ends at this revision
                Select(f, "1110");
                // Worked case: 제1조 keeps contid 1110 but its endcha becomes 2. A new jo with
                // bcontid 1110, startcha 3 and endcha 9999 is the current version, and the tree
                // selection moves to that new jo.
                Click(f, "개정r");
                NoMessages();
                var old = Law("descendant::jo[@contid='1110']");
                Assert.Equal("2", Att(old, "endcha"));
                var rev = Law("descendant::jo[@bcontid='1110' and @endcha='9999']");
                Assert.Equal("3", Att(rev, "startcha"));
                string newId = Att(rev, "contid");
                Assert.NotNull(GLaw("descendant::jo[@contid='" + newId + "']/new"));
                Assert.Equal(newId, Att((XmlNode)f.advTree1.SelectedNode.Tag, "contid"));
                Assert.NotNull(f.advTree1.FindNodeByDataKey(newId));

                // 개정취소: back to one current 제1조
                Click(f, "개정취소r");
                NoMessages();
                Assert.Null(Law("descendant::jo[@contid='" + newId + "']"));
                Assert.Equal("9999", Att(Law("descendant::jo[@contid='1110']"), "endcha"));
                Assert.Null(f.advTree1.FindNodeByDataKey(newId));

                // 전부개정 of 제2조
                Select(f, "1120");
                // 전부개정r also creates a current jo with bcontid 1120, here carrying the revisiontag
                // [전문개정 2025.01.15].
                Click(f, "전부개정r");
                NoMessages();
                var all = Law("descendant::jo[@bcontid='1120' and @endcha='9999']");
                Assert.Equal("[전문개정 2025.01.15]", Att(all, "revisiontag"));
                Assert.NotNull(f.advTree1.FindNodeByDataKey(Att(all, "contid")));
            });
        }

        [Fact]
        public void Delete_and_delete_mark_change_the_xml_and_the_tree()
        {
            Re(f =>
            {
                // 삭제 of an article of an earlier revision: a current copy marked deleted, ending at this revision
                Select(f, "1120");
                // Contid 1120 belongs to an earlier revision, so it is kept. A copy with curstate
                // delete and endcha 3 is added, and GLaw's node for that copy carries the same
                // curstate.
                Click(f, "삭제r");
                NoMessages();
                var del = Law("descendant::jo[@bcontid='1120' and @curstate='delete']");
                Assert.Equal("3", Att(del, "endcha"));
                Assert.Equal("delete", Att(GLaw("descendant::jo[@contid='" + Att(del, "contid") + "']"), "curstate"));

                // 삭제 of an article added in this revision: gone from both documents and the tree
                Select(f, "1320");
                // Contid 1320 was added in this revision, so deleting it leaves no trace in Law,
                // GLaw or the tree.
                Click(f, "삭제r");
                NoMessages();
                Assert.Null(Law("descendant::jo[@contid='1320']"));
                Assert.Null(GLaw("descendant::jo[@contid='1320']"));
                Assert.Null(f.advTree1.FindNodeByDataKey("1320"));

                // 삭제표시
                Select(f, "1220");
                Click(f, "삭제표시r");
                NoMessages();
                var mark = Law("descendant::jo[@bcontid='1220' and @endcha='9999']");
                Assert.Equal("deletemark", Att(mark, "curstate"));
                // The tree node's Tag is the XmlNode of the marked copy; when the Tag is not an
                // XmlNode, null is compared and the assert fails.
                Assert.Equal("deletemark", f.advTree1.FindNodeByDataKey(Att(mark, "contid")).Tag is XmlNode t ? Att(t, "curstate") : null);
            });
        }

        /// <summary>
        /// Casts the field's value, so a field of another type fails with InvalidCastException.
        /// </summary>
        static T Field<T>(object o, string name) => (T)Member(o, name);

        [Fact]
        public void FrmCont_adds_an_article_and_edits_one()
        {
            Re(f =>
            {
                // 아래추가 below 제4조: a new 조 with its title, in both documents and the tree
                Select(f, "1220");
                OnDialog<FrmCont>(d =>
                {
                    Field<TextBox>(d, "textBoxX1_번호").Text = "5";
                    Field<TextBox>(d, "textBoxX2_부속번호").Text = "0";
                    Field<TextBox>(d, "textBoxX3_제목").Text = "출장";
                    var cha = Field<TextBox>(d, "textBoxX4_시행차수");
                    string startcha = cha.Text;
                    // Whether or not the wrong value raises a warning, RemoveAll removes it, and
                    // the original startcha is put back before saving.
                    cha.Text = "3가";   // a wrong key in the round: a warning at most, then put right
                    Messages.RemoveAll(m => m.Contains("시작 차수는 숫자"));
                    cha.Text = startcha;
                    Call(d, "buttonX2_저장_Click");
                });
                // The dialog handler is armed above, so this click opens FrmCont and returns only
                // after the save has run.
                Click(f, "buttonItem_아래추가");
                NoMessages();
                var jo = Law("descendant::jo[@title='출장']");
                Assert.Equal("5", Att(jo, "contno"));
                Assert.Equal("3", Att(jo, "startcha"));
                // The new jo is placed right after the selected one: its PreviousSibling is the jo
                // with contid 1220.
                Assert.Equal("1220", Att(jo.PreviousSibling, "contid"));
                Assert.NotNull(GLaw("descendant::jo[@title='출장']/new"));
                // The tree text is built from contno and title: contno 5 and title 출장 give
                // 제5조(출장).
                Assert.Equal("제5조(출장)", f.advTree1.FindNodeByDataKey(Att(jo, "contid")).Text);

                // 구조수정: the new article's title
                Select(f, Att(jo, "contid"));
                OnDialog<FrmCont>(d =>
                {
                    Assert.Equal("출장", Field<TextBox>(d, "textBoxX3_제목").Text);
                    Field<TextBox>(d, "textBoxX3_제목").Text = "출장 및 파견";
                    Call(d, "buttonX2_저장_Click");
                });
                Click(f, "buttonItem_구조수정");
                NoMessages();
                Assert.Equal("출장 및 파견", Att(Law("descendant::jo[@contid='" + Att(jo, "contid") + "']"), "title"));
                Assert.Equal("출장 및 파견", Att(GLaw("descendant::jo[@contid='" + Att(jo, "contid") + "']"), "title"));
                // The same format after the edit gives 제5조(출장 및 파견) on the node that is still
                // selected.
                Assert.Equal("제5조(출장 및 파견)", f.advTree1.SelectedNode.Text);
            });
        }

        [Fact]
        public void FrmCont_adds_under_the_body_and_the_supplementary_list_not_under_an_article()
        {
            Re(f =>
            {
                // 하위구조추가 on an article: refused, FrmCont doesn't open
                Select(f, "1220");
                // On an article, 하위추가 shows exactly one refusal and no FrmCont stays open.
                Click(f, "buttonItem_하위추가");
                Assert.True(Messages.Count == 1 && Messages[0].Contains("추가할 수 없는"), string.Join("\n", Messages));
                Assert.Empty(Application.OpenForms.OfType<FrmCont>());
                Messages.Clear();

                // 본문 : a new article, 부칙목록 : a new 부칙 (its only kind)
                foreach (var add in new[] { new[] { "1000", "조", "5", "복리후생", "jo" }, new[] { "1590", "부칙", "0", "", "buchick" } })
                {
                    Select(f, add[0]);
                    OnDialog<FrmCont>(d =>
                    {
                        Field<ComboBox>(d, "comboBoxEx1_구분").SelectedItem = add[1];
                        Field<TextBox>(d, "textBoxX1_번호").Text = add[2];
                        Field<TextBox>(d, "textBoxX2_부속번호").Text = "0";
                        if (add[3] != "") Field<TextBox>(d, "textBoxX3_제목").Text = add[3];
                        Call(d, "buttonX2_저장_Click");
                    });
                    Click(f, "buttonItem_하위추가");
                    NoMessages();
                    // For 본문 this builds descendant::*[@contid='1000']/jo[@startcha='3'], which is
                    // the child added at revision 3.
                    var node = Law("descendant::*[@contid='" + add[0] + "']/" + add[4] + "[@startcha='3']");
                    Assert.NotNull(node);
                    Assert.NotNull(GLaw("descendant::*[@contid='" + add[0] + "']/" + add[4] + "[@contid='" + Att(node, "contid") + "']/new"));
                    Assert.NotNull(f.advTree1.FindNodeByDataKey(Att(node, "contid")));
                }
            });
        }

        [Fact]
        public void FrmCont_edits_the_annex_file_in_FrmByul_and_shows_the_history()
        {
            Re(f =>
            {
                // 개정 of the annex (a copy of its file), then 구조수정 of the new annex: its file edited in FrmByul
                Select(f, "1500");
                // Revising the annex also copies its file, so the new byul must name a server file
                // other than 5001.hwp.
                Click(f, "개정r");
                NoMessages();
                string contid = Att(Law("descendant::byul[@bcontid='1500']"), "contid");
                string copied = Att(Law("descendant::byul[@bcontid='1500']"), "serverfilename");
                Assert.NotEqual("5001.hwp", copied);
                Select(f, contid);
                string history = null, opened = null;
                // Queued before the click, so the question box that this flow shows gets OK; a box
                // without an answer would be closed.
                Answers.Enqueue(DialogResult.OK);   // 기존파일을 변경하시려면 '확인'
                OnDialog<FrmCont>(d =>
                {
                    // The history window is read right after 연혁보기; if it is not visible, history
                    // stays null and the later Contains fails.
                    Call(d, "buttonX1_Click");   // 연혁보기
                    var h = Field<Frmhistory>(d, "_frm");
                    history = h.Visible ? Field<TextBox>(h, "textBox1").Text : null;

                    // Armed inside FrmCont's handler before 파일추가 opens FrmByul. It waits until the
                    // Hangul control of FrmByul has loaded a non-empty text.
                    OnDialog<FrmByul>(b =>
                    {
                        var hwp = Field<clsWin.hwpAuto>(b, "hwp1").axHwpCtrl1_auto;
                        opened = hwp.GetTextFile("TEXT", "");
                        hwp.SetTextFile(opened + "\r\n5년 이상    17일", "TEXT", "");
                        Call(b, "buttonItem_저장_Click");
                    }, b => Member(b, "hwp1") != null && Field<clsWin.hwpAuto>(b, "hwp1").axHwpCtrl1_auto.GetTextFile("TEXT", "") != "");
                    Call(d, "buttonX1_파일추가_Click");
                    Call(d, "buttonX2_저장_Click");
                });
                Click(f, "buttonItem_구조수정");
                // This flow must leave exactly one message, and that message must start with 파일변경
                // 또는 수정.
                Assert.True(Messages.Count == 1 && Messages[0].StartsWith("파일변경 또는 수정"), string.Join("\n", Messages));
                Assert.Contains("차수= 3 , 시행일= 2025-02-01", history);
                Assert.Contains("1년 미만", opened);

                var byul = Law("descendant::byul[@contid='" + contid + "']");
                string server = Att(byul, "serverfilename");
                // GLaw may hold more than one byul with this contid; the one not marked revised
                // must name the same server file as Law.
                Assert.Equal(server, Att(GLaw("descendant::byul[@contid='" + contid + "' and not(@curstate='revised')]"), "serverfilename"));
                Assert.Contains("5년 이상    17일", Harness.ServerFile(server));
                // The edit went into the copied file only; the original file 5001.hwp is
                // unchanged.
                Assert.DoesNotContain("5년 이상", Harness.ServerFile("5001.hwp"));
            });
        }

        [Fact]
        public void SihangDt_SpellCheck_and_Byulgae_write_their_result_to_the_xml()
        {
            Re(f =>
            {
                // 시행일 of 제4조의2
                Select(f, "1320");
                string title = null;
                // FrmSihangDt's title box shows which structure the date is set for.
                OnDialog<FrmSihangDt>(d =>
                {
                    title = Field<TextBox>(d, "textBoxX1").Text;
                    Field<DevComponents.Editors.DateTimeAdv.DateTimeInput>(d, "dateTimeInput1_시행일").Value = new DateTime(2025, 7, 1);
                    Call(d, "buttonX2_저장_Click");
                });
                Click(f, "buttonItem_시행일");
                NoMessages();
                Assert.Contains("제4조의2", title);
                // The date is stored as yyyyMMdd, so 1 July 2025 becomes 20250701 in both
                // documents.
                Assert.Equal("20250701", Att(Law("descendant::jo[@contid='1320']"), "sihangstart"));
                Assert.Equal("20250701", Att(GLaw("descendant::jo[@contid='1320']"), "sihangstart"));

                // 맞춤법검사 of the revised 제3조: the text corrected in Hangul comes back into each paragraph, and into
                // the comparison (gaejung) where it changes the paragraph
                Select(f, "1310");
                // The expected text of paragraph 2 after the text returns from Hangul.
                const string sChecked = "② 점심시간은 정오부터 오후 1시까지로 한다(맞춤법 확인).";
                string shown = null;
                // The ready check waits until Hangul shows the article text, so shown is read only
                // after it has loaded.
                OnDialog<FrmSpellCheck>(d =>
                {
                    var hwp = Field<clsWin.hwpAuto>(d, "hwp1").axHwpCtrl1_auto;
                    shown = hwp.GetTextFile("TEXT", "");
                    hwp.SetTextFile(shown.Replace("1시까지로 한다", "1시까지로 한다(맞춤법 확인)"), "TEXT", "");
                    Call(d, "buttonItem3_Click");
                }, d => Member(d, "hwp1") != null && Field<clsWin.hwpAuto>(d, "hwp1").axHwpCtrl1_auto.GetTextFile("TEXT", "").Contains("1시까지로"));
                Click(f, "맞춤법검사c");
                NoMessages();
                Assert.Contains("근무시간은 오전 9시부터", shown);
                // The button must be enabled again once the check is over.
                Assert.True(f.맞춤법검사c.Enabled);
                Assert.Equal(sChecked, Law("descendant::jo[@contid='1310']/hang[@contno='2']/cont").InnerText);
                Assert.StartsWith("① 직원의 근무시간은", Law("descendant::jo[@contid='1310']/hang[@contno='1']/cont").InnerText);
                Assert.Equal(sChecked, GLaw("descendant::jo[@contid='1310']/new/hang[@contno='2']/cont").InnerText);
                // GLaw records paragraph 2 as changed (gbn chg), and cont_sin holds the checked
                // text.
                var gaejung = GLaw("descendant::jo[@contid='1310']/gaejung/hang[@contno='2']");
                Assert.Equal("chg", Att(gaejung, "gbn"));
                Assert.Equal(sChecked, gaejung.SelectSingleNode("cont_sin").InnerText);

                // 별표개정내역 of the annex: the comparison XML's comment
                Select(f, "1500");
                OnDialog<FrmByulgae>(d =>
                {
                    Field<RichTextBox>(d, "richTextBoxEx1").Text = "휴가일수 1일 늘림";
                    Call(d, "buttonItem_저장_Click");
                });
                Click(f, "buttonItem_별표개정내역");
                NoMessages();
                Assert.Equal("휴가일수 1일 늘림", GLaw("descendant::byul[@contid='1500']/comment").InnerText);
            });
        }

        [Fact]
        public void ColorTag_InsertTag_and_WrongText_change_both_documents()
        {
            Re(f =>
            {
                // 색상태그: 제3조 (rows wider than the form) in red picked in the form's colour dialog, 색상적용, 저장
                Select(f, "1310");
                OnDialog<FrmColorTag>(d =>
                {
                    var colors = Field<ColorDialog>(d, "colorDialog1");
                    // CommonDialog's private form field gives the Form that the colour dialog
                    // shows. The Paint handler marks when the user could first see the colours.
                    var box = (Form)typeof(CommonDialog).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(colors);
                    bool painted = false;
                    box.Paint += (s, e) => painted = true;   // a user picks from the colours the dialog shows
                    var pick = new Timer { Interval = 200 };
                    // Picks red and presses OK only after the dialog has painted. The pick timer
                    // runs while 색상선택 is waiting for the colour dialog.
                    pick.Tick += (s, e) =>
                    {
                        if (!painted) return;
                        pick.Stop();
                        colors.Color = System.Drawing.Color.Red;
                        box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    };
                    pick.Start();
                    Call(d, "buttonItem_색상선택_Click");
                    Call(d, "buttonItem_색상적용_Click");
                    Call(d, "buttonItem_저장_Click");
                });
                Click(f, "buttonItem_색상태그");
                Assert.True(Messages.Count == 1 && Messages[0].Contains("색상적용 작업이 완료"), string.Join("\n", Messages));
                // Color.Red is R 255, G 0, B 0, which is stored as #FF0000 in color2 of the cont
                // in both documents.
                Assert.Equal("#FF0000", Att(Law("descendant::jo[@contid='1310']/hang[@contno='2']/cont"), "color2"));
                Assert.Equal("#FF0000", Att(GLaw("descendant::jo[@contid='1310']/new/hang[@contno='2']/cont"), "color2"));

                // 개정태그: the article's tag
                Messages.Clear();
                Select(f, "1320");
                OnDialog<FrmInsertTag>(d =>
                {
                    Field<RichTextBox>(d, "richTextBox1").Text = "<신설 2025. 2. 1.>";
                    Call(d, "buttonX_태그작업_Click");
                    Call(d, "buttonX_저장_Click");
                });
                Click(f, "buttonItem_개정태그");
                Assert.True(Messages.Count == 1 && Messages[0].Contains("태그작업이 완료"), string.Join("\n", Messages));
                // Law keeps the tag in revisiontag, while GLaw keeps it in showtag.
                Assert.Equal("<신설 2025. 2. 1.>", Att(Law("descendant::jo[@contid='1320']"), "revisiontag"));
                Assert.Equal("<신설 2025. 2. 1.>", Att(GLaw("descendant::jo[@contid='1320']"), "showtag"));

                // 오타수정: the second row's text in body and amendment
                Messages.Clear();
                Select(f, "1320");
                OnDialog<FrmWrongText>(d =>
                {
                    var grid = Field<DataGridView>(d, "dataGridView1");
                    // On opening, the dialog has already chosen the first row, whose text starts
                    // with ①.
                    Assert.StartsWith("①", Field<RichTextBox>(d, "richTextBoxEx_bon").Text);   // the first row chosen on opening
                    grid.CurrentCell = grid.Rows[1].Cells[0];   // a click on the second row, as Mono's grid selects it
                    // a bare & is refused with a message, and the dialog stays open
                    Field<RichTextBox>(d, "richTextBoxEx_bon").Text = "② 근무 & 휴가";
                    Call(d, "buttonX1_Click");
                    Call(d, "buttonItem_contSave_Click");
                    Call(d, "buttonItem_저장_Click");
                    Assert.True(Messages.Count == 1 && d.Visible, string.Join("\n", Messages));
                    Messages.Clear();
                    // The second attempt has no bare &, so the same three steps save the text to
                    // the body and the amendment.
                    Field<RichTextBox>(d, "richTextBoxEx_bon").Text = "② 유연근무의 신청과 승인 절차는 인사규정으로 정한다.";
                    Call(d, "buttonX1_Click");   // 본문내용을 개정문으로
                    Call(d, "buttonItem_contSave_Click");
                    Call(d, "buttonItem_저장_Click");
                });
                Click(f, "buttonItem_오타수정");
                // Exactly one completion message, and no leftover message from the refused
                // attempt, which was cleared inside the dialog.
                Assert.True(Messages.Count == 1 && Messages[0].Contains("내용수정작업이 완료"), string.Join("\n", Messages));
                Assert.Equal("② 유연근무의 신청과 승인 절차는 인사규정으로 정한다.", Law("descendant::jo[@contid='1320']/hang[@contno='2']/cont").InnerText);
                Assert.Equal("② 유연근무의 신청과 승인 절차는 인사규정으로 정한다.", GLaw("descendant::jo[@contid='1320']/new/hang[@contno='2']/cont").InnerText);
            });
        }

        [Fact]
        public void Save_checks_the_comparison_table_and_stores_both_documents_a_new_start_reads_them()
        {
            // Declared outside Re so the comparison table can be checked after the first window
            // has closed.
            string table = null;
            Re(f =>
            {
                // Contid 1200 is the jang that gets a date of 1 September 2025, stored as
                // 20250901.
                Select(f, "1200");
                OnDialog<FrmSihangDt>(d =>
                {
                    Field<DevComponents.Editors.DateTimeAdv.DateTimeInput>(d, "dateTimeInput1_시행일").Value = new DateTime(2025, 9, 1);
                    Call(d, "buttonX2_저장_Click");
                });
                Click(f, "buttonItem_시행일");
                NoMessages();

                // 저장: FrmSinguOk shows the comparison table; its OK sends both documents through FrmUpDown
                OnDialog<FrmSinguOk>(d =>
                {
                    table = Field<Control>(d, "textControl1").Text;
                    Call(d, "buttonItem1_Click");
                }, d => Field<DevComponents.DotNetBar.ButtonItem>(d, "buttonItem1").Enabled);
                Click(f, "buttonItem_저장");
                // Saving must end with exactly one message, and that message must contain 저장
                // 되었습니다.
                Assert.True(Messages.Count == 1 && Messages[0].Contains("저장 되었습니다"), string.Join("\n", Messages));
            });
            Assert.Contains("근무시간", table);
            Assert.DoesNotContain("번호오류", table);

            // a new start reads the saved documents
            Re(f =>
            {
                Assert.Equal("20250901", Att(Law("descendant::jang[@contid='1200']"), "sihangstart"));
                Assert.Equal("20250901", Att(GLaw("descendant::jang[@contid='1200']"), "sihangstart"));
                Assert.NotNull(f.advTree1.FindNodeByDataKey("1200"));
            });
        }

        [Fact]
        public void JoCompare_revises_an_article_that_the_new_draft_changes()
        {
            Re(f =>
            {
                // the new draft: 제1조 reworded
                string draft = "제1장 총칙\r\n제1조(목적) 이 규정은 직원의 복무와 근무조건에 관한 사항을 정함을 목적으로 한다.\r\n"
                    + "제2조(정의) 이 규정에서 사용하는 용어의 뜻은 다음과 같다.\r\n";
                var rows = new List<string>();
                // The ready check waits until hwp1 exists, and only then is the draft set as the
                // text of the Hangul control.
                OnDialog<FrmJoCompare>(d =>
                {
                    Field<clsWin.hwpAuto>(d, "hwp1").axHwpCtrl1_auto.SetTextFile(draft, "TEXT", "");   // the draft file opened in Hangul
                    Call(d, "buttonX3_Click");   // 본문 가져오기
                    Call(d, "buttonX2_Click");   // XML 만들기
                    Call(d, "buttonX4_Click");   // 비교
                    var grid = Field<DataGridView>(d, "dataGridViewX1");
                    foreach (DataGridViewRow r in grid.Rows)
                        if (!r.IsNewRow) rows.Add(Convert.ToString(r.Cells["contid"].Value) + ":" + r.Cells["Column_chk"].Value + ":" + r.Cells["Column_before"].Value + "=>" + r.Cells["Column_after"].Value);
                    var jo1 = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["contid"].Value) == "1110");
                    // The current cell picks 제1조's row as the row that 개정 acts on.
                    grid.CurrentCell = jo1.Cells["Column_before"];
                    Call(d, "buttonX5_Click");   // 개정
                    Call(d, "buttonX10_Click");  // 닫기
                }, d => Member(d, "hwp1") != null);
                Click(f, "buttonItem_조문비교");
                // 제1조 must be checked and show the new wording, and 1100 must be unchecked. 1220,
                // which is absent from the draft, is shown as 삭제된 구조.
                Assert.True(rows.Any(r => r.StartsWith("1110:True:") && r.Contains("근무조건")), string.Join("\n", rows.Concat(Messages)));
                Assert.Contains(rows, r => r.StartsWith("1100:False:"));
                Assert.Contains(rows, r => r.StartsWith("1220:") && r.Contains("삭제된 구조"));
                var rev = Law("descendant::jo[@bcontid='1110' and @endcha='9999']");
                Assert.NotNull(rev);
                // The 개정 done from the comparison has the same effect as 개정r: endcha 2 on the old
                // jo and a current copy in the tree.
                Assert.Equal("2", Att(Law("descendant::jo[@contid='1110']"), "endcha"));
                Assert.NotNull(f.advTree1.FindNodeByDataKey(Att(rev, "contid")));
            });
        }

        [Fact]
        public void Content_edit_takes_a_table_from_FrmHwpTable_into_the_paragraph()
        {
            Re(f =>
            {
                Select(f, "1320");
                string part = null;
                OnDialog<editer_tool>(d =>
                {
                    var list = Field<ListBox>(d, "listBox1");
                    // Index 1 picks the second paragraph, which the list shows as 항2.
                    list.SelectedIndex = 1;
                    part = list.Text;
                    var text = Field<RichTextBox>(d, "richTextBoxEx1");
                    text.Text = "② 유연근무의 신청과 승인 절차는 다음 표와 같다.";
                    // Putting the caret at the end makes the table go after the sentence.
                    text.SelectionStart = text.TextLength;
                    // Armed before 표 opens FrmHwpTable. It waits until Hangul's HTML contains a
                    // table, then stores that table.
                    OnDialog<FrmHwpTable>(t => Call(t, "buttonItem1_Click"),   // 표 저장: the table made in Hangul
                        t => Member(t, "hwp1") != null && Field<clsWin.hwpAuto>(t, "hwp1").axHwpCtrl1_auto.GetTextFile("HTML", "").Contains("<TABLE"));
                    Call(d, "buttonItem_표_Click");
                    Call(d, "buttonItem_저장_Click");
                });
                Click(f, "buttonItem_내용편집");
                NoMessages();
                Assert.Equal("항2", part);
                string cont = Law("descendant::jo[@contid='1320']/hang[@contno='2']/cont").InnerText;
                // The paragraph keeps the sentence followed by the table's HTML, and GLaw's new
                // cont gets the same text.
                Assert.StartsWith("② 유연근무의 신청과 승인 절차는 다음 표와 같다.<TABLE", cont);
                Assert.EndsWith("</TABLE>", cont);
                Assert.Equal(cont, GLaw("descendant::jo[@contid='1320']/new/hang[@contno='2']/cont").InnerText);

                // 제1조 is of an earlier revision: its text is not edited before it is revised
                Select(f, "1110");
                Click(f, "buttonItem_내용편집");
                // Contid 1110 is of an earlier revision, so 내용편집 gives exactly one message and no
                // editor is opened.
                Assert.True(Messages.Count == 1 && Messages[0].Contains("먼저 개정하세요"), string.Join("\n", Messages));
            });
        }

        [Fact]
        public void Content_edit_of_a_revised_article_sets_old_and_new_text_in_the_comparison_table()
        {
            Re(f =>
            {
                const string sNew = "이 규정은 직원의 복무와 근무조건에 관한 사항을 정함을 목적으로 한다.";
                Select(f, "1110");
                // 내용편집 acts on the current copy, which 개정r has just selected.
                Click(f, "개정r");
                OnDialog<editer_tool>(d =>
                {
                    Field<RichTextBox>(d, "richTextBoxEx1").Text = sNew;
                    Call(d, "buttonItem_저장_Click");
                });
                Click(f, "buttonItem_내용편집");

                string table = null;
                OnDialog<FrmSinguOk>(d =>
                {
                    table = Field<Control>(d, "textControl1").Text;
                    // 저장취소 is used so the test reads the table without storing anything.
                    Call(d, "buttonItem2_Click");   // 저장취소
                }, d => Field<DevComponents.DotNetBar.ButtonItem>(d, "buttonItem1").Enabled);
                Click(f, "buttonItem_저장");
                NoMessages();
                Assert.Contains("이 규정은 직원의 복무에 관한 사항을 정함을 목적으로 한다.", table);
                Assert.Contains(sNew, table);
                var ghist = GLaw("descendant::jo[@bcontid='1110']/gaejung/hang[@gbn='chg']/ghist");
                // The ghist attributes keep only the changed words: from 복무에 and to 복무와 근무조건에.
                Assert.Equal("복무에 > 복무와 근무조건에", Att(ghist, "from") + " > " + Att(ghist, "to"));
            });
        }

        [Fact]
        public void Review_opinion_shows_the_comments_and_WebSamdan_applies_the_review()
        {
            Re(f =>
            {
                // a comment on the annex, then 검토의견: FrmView with the comments as a table
                Select(f, "1500");
                OnDialog<FrmByulgae>(d =>
                {
                    Field<RichTextBox>(d, "richTextBoxEx1").Text = "별표 1의 휴가일수 검토 필요";
                    Call(d, "buttonItem_저장_Click");
                });
                Click(f, "buttonItem_별표개정내역");
                Click(f, "buttonItem_검토의견");
                // 검토의견 leaves exactly one FrmView open.
                var view = Application.OpenForms.OfType<FrmView>().Single();
                // sViewHtml is HTML-encoded, so it is decoded before looking for the comment's
                // table cell.
                Assert.Contains("<td>별표 1의 휴가일수 검토 필요</td>", System.Net.WebUtility.HtmlDecode(view.sViewHtml));
                // The button stays disabled while FrmView is open and is enabled again when
                // FrmView closes.
                Assert.False(f.buttonItem_검토의견.Enabled);
                view.Close();
                Assert.True(f.buttonItem_검토의견.Enabled);
                NoMessages();

                // 심사의견반영 after a revision of 제1조 that the reviewed documents (the server's) don't have: the page
                // lists it with the radios 입안 (checked) and 심사; choosing 심사 and saving cancels the revision.
                Select(f, "1110");
                Click(f, "개정r");
                // The id of the new current copy is kept so its removal can be checked afterwards.
                string newId = Att(Law("descendant::jo[@bcontid='1110' and @endcha='9999']"), "contid");
                OnDialog<FrmWebSamdan>(d =>
                {
                    var inputs = ((WebBrowser)Member(d, "webBrowser1")).Document.GetElementsByTagName("INPUT").Cast<HtmlElement>()
                        .Where(x => x.GetAttribute("bcontid") == "1110").ToList();
                    Assert.Equal(new[] { "I True rc", "S False rc" }, inputs.Select(x => x.GetAttribute("value") + " " + x.GetAttribute("CHECKED") + " " + x.GetAttribute("work")));
                    // Checking the second radio chooses S before saving.
                    inputs[1].SetAttribute("CHECKED", "True");
                    Call(d, "buttonItem_save_Click");
                }, d => ((WebBrowser)Member(d, "webBrowser1")).Document?.GetElementsByTagName("INPUT").Count > 0);
                Click(f, "buttonItem_심사반영");
                NoMessages();
                // The revision is cancelled in Law and the tree, while GLaw keeps an iban_jo under
                // the new id.
                Assert.Equal("9999", Att(Law("descendant::jo[@contid='1110']"), "endcha"));
                Assert.Null(Law("descendant::jo[@contid='" + newId + "']"));
                Assert.NotNull(GLaw("descendant::jo[@contid='" + newId + "']/iban_jo"));
                Assert.Null(f.advTree1.FindNodeByDataKey(newId));
            });
        }

        [Fact]
        public void Revision_is_refused_for_an_old_version_and_without_a_selection()
        {
            Re(f =>
            {
                // A snapshot of dcLaw, used to show that neither refused action changed it.
                string before = f.cLaw.dcLawToStr();
                Select(f, "1210");   // 제3조 as it was before this revision
                Click(f, "개정r");
                f.advTree1.SelectedNode = null;
                Click(f, "삭제r");
                // Each action must be refused with exactly one message, in the order of the
                // clicks: first the old version, then the missing selection.
                Assert.Equal(2, Messages.Count);
                Assert.Contains("개정이 불가능", Messages[0]);
                Assert.Contains("선택", Messages[1]);
                Assert.Equal(before, f.cLaw.dcLawToStr());
            });
        }
    }
}
