/*
 * Main screen for revising a regulation: the user picks a structure in the tree and each action
 * applies to it. Most editing actions follow one path. getWorkNodes records the selection in
 * clsDef.selXmlNode and gets the body and revision documents from cLaw, locating the selected
 * structure in each. A dialog or cLaw call then changes them, and storeDc passes both back through
 * cLaw.updateDc. afterWork saves the recovery file, rebuilds the tree and reselects the structure.
 * FrmRe_Load creates cLaw, so every action depends on it having run first.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace AlveLix
{
    /// <summary>
    /// 규정 개정 편집 메인 화면 (exeform alvelix)
    /// 트리에서 구조를 선택하고 개정, 전부개정, 삭제, 삭제표시, 개정취소, 구조추가/수정, 내용편집과
    /// 각 도구창을 실행한다. 본문(Law)과 개정문(GLaw)은 cLaw가 가지고 있다.
    /// </summary>
    public partial class FrmRe : Form
    {
        #region 변수

        /// <summary>개정중인 규정 (본문 XML, 개정문 XML)</summary>
        internal clsLaw cLaw;

        /// <summary>advTree1의 트리 구성</summary>
        internal TreeControl tree;

        /// <summary>별표를 보여주는 한글 (panel_byul)</summary>
        internal clsWin.hwpAuto hwpByul;

        /// <summary>맞춤법검사 결과 (FrmSpellCheck 에서 넣어줌, 한글 HTML)</summary>
        public string sCheckedStr = string.Empty;

        private clsCommon cComm = new clsCommon();
        private clsGetXml cXml = new clsGetXml();

        #endregion

        public FrmRe()
        {
            InitializeComponent();
            tree = new TreeControl(this);
        }

        /// <summary>
        /// Progress is hidden in finally, so the waiting window closes whether or not loading
        /// succeeded; a failure is only reported, leaving the screen open.
        /// </summary>
        private void FrmRe_Load(object sender, EventArgs e)
        {
            try
            {
                // 본문, 개정문 XML을 읽고 복구용 파일을 만든다
                cLaw = new clsLaw("FrmRe");

                // 신구조문대비표 작성중 진행표시를 이 화면에 한다
                new FrmTXTFunc().SetParent(this);

                // For example, revCha "3" puts "- 3차 개정" after the law title.
                this.Text = string.Format("{0} - {1}차 개정", clsDef.BookInfo.lawTitle, clsDef.BookInfo.revCha);
                buttonItem_저장.Visible = !clsDef.hideSaveButton;

                tree.makeTree4AdvTree(advTree1, false);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
            finally
            {
                Program._fProc.HideForm();
            }
        }

        #region 공통

        /// <summary>
        /// 트리에서 선택된 구조의 xml node
        /// </summary>
        private XmlNode selNode()
        {
            // The as-cast yields null when the Tag is not an XmlNode, so callers get null both for
            // no selection and for a non-structure tree node.
            if (advTree1.SelectedNode == null) return null;
            return advTree1.SelectedNode.Tag as XmlNode;
        }

        /// <summary>
        /// 작업후 복구용파일 저장, 트리를 다시 구성하고 작업한 구조를 선택한다
        /// </summary>
        private void afterWork(XmlNode node)
        {
            // The recovery file is written before the tree is rebuilt. Rebuilding replaces every
            // tree node, so the previous selection is lost and must be found again.
            cLaw.makeSaveXmlFile();
            tree.makeTree4AdvTree(advTree1, false);

            if (node == null) return;
            // The node is matched against the rebuilt tree, and clsDef.selXmlNode takes the Tag of
            // the new tree node rather than the node passed in. With a null node the tree is
            // rebuilt and nothing is selected.
            DevComponents.AdvTree.Node tNode = tree.findTreeNode(advTree1, node);
            if (tNode != null)
            {
                advTree1.SelectedNode = tNode;
                clsDef.selXmlNode = tNode.Tag as XmlNode;
            }
        }

        /// <summary>
        /// 작업한 사본을 본문, 개정문에 반영하고 트리 갱신
        /// </summary>
        private void storeDc(clsCommon.doc_root dc, clsCommon.doc_root dcG, XmlNode node)
        {
            // When updateDc reports failure, the tree is not rebuilt and no recovery file is
            // written; the changes remain only in dc and dcG.
            if (!cLaw.updateDc(dc, dcG)) return;
            afterWork(node);
        }

        /// <summary>
        /// contid로 현행(endcha 9999) 구조를 찾는다
        /// </summary>
        private XmlNode findContNode(string contid)
        {
            // Searches the live body document clsLaw.dcLaw, not a working copy. For contid J12 it
            // matches the first element whose contid attribute equals J12 and whose endcha
            // attribute equals 9999.
            string xPath = string.Format("{0}*[@{1}=\"{2}\" and @{3}=\"9999\"]", clsDef.descendant, clsDef.attr.contid, contid, clsDef.attr.endcha);
            XmlNode node = clsLaw.dcLaw.root.SelectSingleNode(xPath);
            // On a miss the message shows the XPath and null is returned; doRevision and doDelete
            // then do nothing.
            if (node == null) clsCommon.WMsg("다음 구조를 찾을수 없습니다!\r" + xPath, "FrmRe");
            return node;
        }

        /// <summary>
        /// 개정문의 구조에서 내용이 있는 곳 (조, 부칙은 new)
        /// </summary>
        private XmlNode gNewNode(XmlNode gNode)
        {
            if (gNode == null) return null;
            // Only jo and buchick keep their content in a NEW child. When that child is absent,
            // the structure itself is returned, as it is for every other element.
            if (gNode.Name.Equals(clsDef.elem.jo) || gNode.Name.Equals(clsDef.elem.buchick))
            {
                XmlNode newNode = gNode.SelectSingleNode(clsDef.gElem.NEW);
                if (newNode != null) return newNode;
            }
            return gNode;
        }

        /// <summary>
        /// 선택된 구조의 본문, 개정문 사본과 그 안의 구조를 구한다
        /// </summary>
        private bool getWorkNodes(string work, out clsCommon.doc_root dc, out clsCommon.doc_root dcG, out XmlNode node, out XmlNode gNode)
        {
            // The out values are cleared first so every early return leaves the caller with nulls.
            dc = null; dcG = null; node = null; gNode = null;

            XmlNode sel = selNode();
            if (sel == null)
            {
                clsCommon.WMsg("구조를 선택하세요!", work);
                return false;
            }
            // The selection is recorded before the lookup, so clsDef.selXmlNode is set even when
            // the lookup then fails.
            clsDef.selXmlNode = sel;

            dc = cLaw.getLawDc();
            dcG = cLaw.getGLawDc();
            node = cComm.findNode(dc.root, sel);
            // Only the body match is required. gNode can come back null with a true result, so
            // each caller checks it or passes it to something that accepts null.
            gNode = cComm.findNode(dcG.root, sel);
            if (node == null)
            {
                clsCommon.WMsg("다음 구조를 찾을수 없습니다!\r" + cComm.contTitle(sel, false), work);
                return false;
            }
            return true;
        }

        /// <summary>
        /// cont의 구조(node)에서의 상대경로 예) hang[@contno="1"]/ho[@contno="2"]/cont
        /// </summary>
        private string contPath(XmlNode cont, XmlNode top)
        {
            string sPath = clsDef.elem.cont;
            // Walks upward from the cont and prepends each ancestor until top is reached. For cont
            // under ho (contno 2) under hang (contno 1) under top, the steps are cont, then
            // ho[...="2"]/cont, then hang[...="1"]/ho[...="2"]/cont. If top is not an ancestor,
            // the loop runs to the document node.
            for (XmlNode p = cont.ParentNode; p != null && p != top; p = p.ParentNode)
            {
                sPath = string.Format("{0}[@{1}=\"{2}\"]/{3}", p.Name, clsDef.attr.contno, cComm.getNodeAttVal(p, clsDef.attr.contno), sPath);
            }
            return sPath;
        }

        /// <summary>
        /// 본문 구조의 내용(cont)을 개정문의 같은 위치에 복사하고, 개정된 조면 gaejung에도 반영한다
        /// </summary>
        private void copyConts(XmlNode node, XmlNode gNode)
        {
            // Content is copied into the NEW child for jo and buchick, so paths are resolved from
            // gTarget. changeGaeJung receives the original gNode, because gaejung sits directly
            // under it.
            XmlNode gTarget = gNewNode(gNode);
            if (gTarget == null) return;

            foreach (XmlNode cont in node.SelectNodes("descendant::" + clsDef.elem.cont))
            {
                // A body cont with no counterpart at the same relative path is skipped. When
                // siblings share a contno, the first one matches.
                XmlNode gCont = gTarget.SelectSingleNode(contPath(cont, node));
                // Setting InnerText replaces any child markup in the revision cont with plain
                // text.
                if (gCont != null) gCont.InnerText = cont.InnerText;
            }
            changeGaeJung(node, gNode);
        }

        /// <summary>
        /// 진행표시 (긴 작업중 노드마다 호출됨)
        /// </summary>
        internal void ing()
        {
            // Wraps to Minimum at Maximum so the bar cycles for as long as the work runs instead
            // of going out of range.
            if (progressBarX1.Value >= progressBarX1.Maximum)
                progressBarX1.Value = progressBarX1.Minimum;
            else
                progressBarX1.Value++;
            // Lets the form repaint during long work on the UI thread; other queued UI events can
            // also run at this point.
            Application.DoEvents();
        }

        /// <summary>
        /// 구조와 하위구조의 개정태그, 보이는태그에서 중복된 태그를 잘라낸다 (PRIDENIX)
        /// </summary>
        internal void cuttingTag_re(XmlNode node)
        {
            try
            {
                // Text and other non-element nodes are skipped. Each recursive call has its own
                // try, so a failure in one child is reported and the parent loop moves on to the
                // next sibling.
                if (node.NodeType != XmlNodeType.Element) return;

                cuttingTag(node, clsDef.attr.revisiontag);
                cuttingTag(node, clsDef.attr.showtag);

                foreach (XmlNode child in node.ChildNodes)
                    cuttingTag_re(child);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void cuttingTag(XmlNode node, string attName)
        {
            string sTag = cComm.getNodeAttVal(node, attName);
            // A missing or empty attribute leaves the node untouched.
            if (sTag == "") return;

            // 태그 구분은 FrmCont.AddJoTag와 같이 "][" (별표는 "><") 사이
            string sSplit = node.Name.Contains(clsDef.elem.byul) ? sTag.Replace("><", ">**<") : sTag.Replace("][", "]**[");
            string sNewTag = string.Empty;
            foreach (string tag in sSplit.Split(new string[] { "**" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The duplicate test is a substring check against the tags kept so far, so a tag
                // is dropped if its text already appears there.
                if (!sNewTag.Contains(tag)) sNewTag += tag;
            }

            // The attribute is written only when something was removed.
            if (sNewTag != sTag) cComm.setAttVal(node, attName, sNewTag);
        }

        #endregion

        #region 개정, 전부개정, 삭제, 삭제표시, 개정취소

        /// <summary>
        /// 개정 (트리 노드 더블클릭시 TreeControl에서도 호출)
        /// </summary>
        internal void 개정r_Click(object sender, EventArgs e)
        {
            // When TreeControl calls this with a tree node as sender, that node is selected first.
            // A menu sender fails the cast, and the current selection is used.
            DevComponents.AdvTree.Node tNode = sender as DevComponents.AdvTree.Node;
            if (tNode != null) advTree1.SelectedNode = tNode;

            revisionWork(selNode(), false);
        }

        private void 전부개정r_Click(object sender, EventArgs e)
        {
            revisionWork(selNode(), true);
        }

        private void 삭제r_Click(object sender, EventArgs e)
        {
            deleteWork(selNode(), true);
        }

        private void 삭제표시r_Click(object sender, EventArgs e)
        {
            deleteWork(selNode(), false);
        }

        private void 개정취소r_Click(object sender, EventArgs e)
        {
            try
            {
                XmlNode node = selNode();
                clsDef.selXmlNode = node;
                // Whatever selNode returns, including null, is passed to cancelRevision. The tree
                // is refreshed only when a structure comes back.
                XmlNode oldNode = cLaw.cancelRevision(node);
                if (oldNode != null) afterWork(oldNode);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// FrmJoCompare에서 contid로 개정 (all = true 이면 전부개정)
        /// </summary>
        internal void doRevision(string contid, bool all)
        {
            XmlNode node = findContNode(contid);
            if (node != null) revisionWork(node, all);
        }

        /// <summary>
        /// FrmJoCompare에서 contid로 삭제 (realDelete = false 이면 삭제표시)
        /// </summary>
        internal void doDelete(string contid, bool realDelete)
        {
            XmlNode node = findContNode(contid);
            if (node != null) deleteWork(node, realDelete);
        }

        private void revisionWork(XmlNode node, bool all)
        {
            try
            {
                clsDef.selXmlNode = node;
                // all chooses allRevision over revision. A null result means nothing was changed,
                // so the tree is not rebuilt; otherwise the returned structure is reselected.
                XmlNode newNode = all ? cLaw.allRevision(node) : cLaw.revision(node);
                if (newNode != null) afterWork(newNode);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void deleteWork(XmlNode node, bool realDelete)
        {
            try
            {
                clsDef.selXmlNode = node;
                // realDelete true deletes and false only marks as deleted. The tree is refreshed
                // and the returned structure selected only when one comes back.
                XmlNode delNode = cLaw.delete(node, realDelete);
                if (delNode != null) afterWork(delNode);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        #endregion

        #region 구조추가, 구조수정 (FrmCont)

        private void buttonItem_하위추가_Click(object sender, EventArgs e)
        {
            openFrmCont(clsDef.Mode.ADD);
        }

        private void buttonItem_구조수정_Click(object sender, EventArgs e)
        {
            openFrmCont(clsDef.Mode.CHANGE);
        }

        private void buttonItem_위에추가_Click(object sender, EventArgs e)
        {
            openFrmCont(clsDef.Mode.CHANGEUP);
        }

        private void buttonItem_아래추가_Click(object sender, EventArgs e)
        {
            openFrmCont(clsDef.Mode.CHANGEDOWN);
        }

        private void openFrmCont(int nTreeMode)
        {
            try
            {
                XmlNode sel = selNode();
                if (sel == null)
                {
                    clsCommon.WMsg("구조를 선택하세요!", "구조편집");
                    return;
                }
                // 법령, 조, 별표 아래에는 추가할 구조가 없다 (FrmCont의 구분목록이 비어 있음)
                if (nTreeMode == clsDef.Mode.ADD && (sel.Name.Equals(clsDef.elem.law) || sel.Name.Equals(clsDef.elem.jo)
                    || sel.Name.Contains(clsDef.elem.byul) && !sel.Name.Equals(clsDef.elem.byullist)))
                {
                    clsCommon.WMsg("하위구조를 추가할 수 없는 구조입니다!", "구조편집");
                    return;
                }
                clsDef.selXmlNode = sel;

                // FrmCont가 본문, 개정문 저장, 트리갱신, 복구용파일 저장까지 한다
                FrmCont frmCont = new FrmCont();
                frmCont.SetParent(this);
                // The mode is set after SetParent and before the modal ShowDialog; FrmCont reads
                // clsDef.selXmlNode, set just above, as the structure to work on.
                frmCont.nTreeMode = nTreeMode;
                frmCont.ShowDialog(this);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        #endregion

        #region 내용편집 (editer_tool), 맞춤법검사

        private void buttonItem_내용편집_Click(object sender, EventArgs e)
        {
            try
            {
                clsCommon.doc_root dc, dcG;
                XmlNode node, gNode;
                if (!getWorkNodes("내용편집", out dc, out dcG, out node, out gNode)) return;

                // 현재 차수에 개정되거나 추가된 구조만 내용을 고친다
                if (!cComm.getNodeAttVal(node, clsDef.attr.startcha).Equals(clsDef.BookInfo.revCha))
                {
                    clsCommon.WMsg("현재 차수에 개정되거나 추가된 구조만 내용을 편집할 수 있습니다.\r먼저 개정하세요!", "내용편집");
                    return;
                }
                // A structure with no cont descendants has nothing to edit.
                if (node.SelectNodes("descendant::" + clsDef.elem.cont).Count == 0)
                {
                    clsCommon.WMsg("편집할 내용이 없는 구조입니다.", "내용편집");
                    return;
                }

                editer_tool edit = new editer_tool();
                // The node given as JoNode is the one copyConts reads after OK, so edits made
                // there are what reach the revision document. Cancel stores nothing.
                edit.JoNode = node;
                if (edit.ShowDialog(this) != DialogResult.OK) return;

                copyConts(node, gNode);
                storeDc(dc, dcG, node);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 개정된 조의 gaejung(신구조문대비표, 개정문이 읽는 곳)에 고친 내용을 반영한다.
        /// 개정문 old의 내용과 다르면 gbn="chg", cont·cont_sin 새 글, cont_gu 옛 글, 바뀐 말은 ghist from/to
        /// </summary>
        private void changeGaeJung(XmlNode node, XmlNode gNode)
        {
            // Without a gaejung child, for example on a structure that has not been revised, the
            // comparison table is left alone.
            XmlNode gaejung = gNode == null ? null : gNode.SelectSingleNode(clsDef.gElem.gaejung);
            if (gaejung == null) return;

            foreach (XmlNode cont in node.SelectNodes("descendant::" + clsDef.elem.cont))
            {
                string sPath = contPath(cont, node);
                XmlNode gCont = gaejung.SelectSingleNode(sPath);
                XmlNode oldCont = gNode.SelectSingleNode(clsDef.gElem.old + "/" + sPath);
                // Skips conts missing from gaejung or old, and conts whose gaejung markup already
                // equals the body, so re-running this on unchanged text adds nothing.
                if (gCont == null || oldCont == null || gCont.InnerXml == cont.InnerXml) continue;

                XmlNode p = gCont.ParentNode;
                XmlNodeList oldGhists = p.SelectNodes(clsDef.gElem.ghist);
                // Removes previous ghist entries from the last index down, so each index still
                // points to a node that has not yet been removed.
                for (int i = oldGhists.Count - 1; i >= 0; i--) p.RemoveChild(oldGhists[i]);
                gCont.InnerXml = cont.InnerXml;
                cComm.setAttVal(p, clsDef.hangAtt.gbn, clsDef.gbnVal.chg);
                // p must have cont_gu and cont_sin children: old text goes into cont_gu and new
                // text into cont_sin, while gbn marks the item as changed.
                p.SelectSingleNode(clsDef.gElem.cont_gu).InnerXml = oldCont.InnerXml;
                p.SelectSingleNode(clsDef.gElem.cont_sin).InnerXml = cont.InnerXml;

                // 조문비교(FrmJoCompare)와 같이 비교: 바뀐 낱말은 <낱말>, 이어진 것끼리 옛말·새말 한 쌍
                string sOld = string.Empty, sNew = string.Empty;
                int nChgPercent = 0;
                new clsTextCompare()._GetEditOperations(oldCont.InnerText, cont.InnerText, "old_new", new string[] { "", "", "", "", "" }, new string[] { "", "", "", "", "" }, ref sOld, ref sNew, ref nChgPercent);
                // Each match is a run of bracketed words separated by single spaces. With sOld "A
                // <x> <y> B <z>" the matches are "<x> <y>" and "<z>".
                MatchCollection froms = Regex.Matches(sOld, "<[^<>]*>( <[^<>]*>)*");
                MatchCollection tos = Regex.Matches(sNew, "<[^<>]*>( <[^<>]*>)*");

                // If p has no cont_sinbar, after starts null, and InsertAfter then puts the first
                // ghist at the start of p's children.
                XmlNode after = p.SelectSingleNode(clsDef.gElem.cont_sinbar);
                // Runs are paired by position up to the shorter count. With "<x> <y>", "<z>"
                // against "<p>", "<q>", this gives ghist from "x y" to "p" and from "z" to "q"; an
                // extra run on one side gets no entry.
                for (int i = 0; i < froms.Count && i < tos.Count; i++)
                {
                    XmlElement ghist = p.OwnerDocument.CreateElement(clsDef.gElem.ghist);
                    ghist.SetAttribute("gbn", clsDef.gbnVal.chg);
                    ghist.SetAttribute("from", Regex.Replace(froms[i].Value, "[<>]", "").TrimEnd('.'));
                    ghist.SetAttribute("to", Regex.Replace(tos[i].Value, "[<>]", "").TrimEnd('.'));
                    ghist.SetAttribute("pos", "");
                    // Each new ghist goes after the previous one, so entries keep the order of the
                    // text.
                    after = p.InsertAfter(ghist, after);
                }
            }
        }

        private void 맞춤법검사c_Click(object sender, EventArgs e)
        {
            try
            {
                clsCommon.doc_root dc, dcG;
                XmlNode node, gNode;
                if (!getWorkNodes("맞춤법검사", out dc, out dcG, out node, out gNode)) return;

                XmlNodeList conts = node.SelectNodes("descendant::" + clsDef.elem.cont);
                if (conts.Count == 0)
                {
                    clsCommon.WMsg("검사할 내용이 없는 구조입니다.", "맞춤법검사");
                    return;
                }

                // 내용(cont) 하나가 한 문단
                StringBuilder sb = new StringBuilder();
                foreach (XmlNode cont in conts)
                    sb.AppendFormat("<P>{0}</P>", System.Net.WebUtility.HtmlEncode(cont.InnerText));

                // Cleared so a result left from an earlier check is never applied; FrmSpellCheck
                // fills it before returning OK.
                sCheckedStr = string.Empty;
                맞춤법검사c.Enabled = false;   // FrmSpellCheck 종료시 다시 사용가능
                FrmSpellCheck frmSpell = new FrmSpellCheck();
                frmSpell.SetParent(this);
                if (frmSpell.ShowDialog(sb.ToString(), this) != DialogResult.OK) return;

                string[] lines = htmlToLines(sCheckedStr);
                // Paragraphs map to conts by position, so any difference in count rejects the
                // whole result. Blank paragraphs are dropped by htmlToLines, so a blank cont
                // returned as an empty paragraph also makes the counts differ.
                if (lines.Length != conts.Count)
                {
                    clsCommon.WMsg("맞춤법검사 결과의 문단수가 구조의 내용수와 다릅니다.\r결과를 반영하지 않습니다.", "맞춤법검사");
                    return;
                }

                for (int i = 0; i < conts.Count; i++)
                    conts[i].InnerText = lines[i];

                copyConts(node, gNode);
                storeDc(dc, dcG, node);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 한글 HTML을 문단별 글자로 (빈 문단 제외)
        /// </summary>
        private string[] htmlToLines(string sHtml)
        {
            // Singleline lets the head block span lines. Example: "<P>가 &amp; 나</P><P> </P>"
            // becomes "가 & 나\n \n", which yields the single line "가 & 나".
            string s = Regex.Replace(sHtml, "<head.*?</head>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, "</p>|<br\\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", "");
            // Entities are decoded after tags are stripped, so encoded text such as &lt;b&gt;
            // survives as a literal "<b>".
            s = System.Net.WebUtility.HtmlDecode(s).Replace("\r", "\n");

            var lines = new System.Collections.Generic.List<string>();
            foreach (string line in s.Split('\n'))
            {
                if (line.Trim() != "") lines.Add(line.Trim());
            }
            return lines.ToArray();
        }

        #endregion

        #region 도구창 : 조문비교, 색상태그, 개정태그, 오타수정, 시행일, 검토의견, 심사의견반영, 별표

        private void buttonItem_조문비교_Click(object sender, EventArgs e)
        {
            try
            {
                // 개정, 삭제는 FrmJoCompare에서 doRevision, doDelete로 한다
                FrmJoCompare frmJo = new FrmJoCompare();
                frmJo.SetParent(this);
                // FrmJoCompare receives the body as a string and applies changes only through
                // doRevision and doDelete.
                frmJo.sLaw = cLaw.dcLawToStr();
                frmJo.ShowDialog(this);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void buttonItem_색상태그_Click(object sender, EventArgs e)
        {
            tagWork("색상태그", (node, gNode) =>
            {
                FrmColorTag frmColor = new FrmColorTag();
                frmColor.SetParent(this);
                frmColor.JoNode = node;
                // JoNode_G is null when the structure was not found in the revision document.
                frmColor.JoNode_G = gNewNode(gNode);
                return frmColor;
            });
        }

        private void buttonItem_개정태그_Click(object sender, EventArgs e)
        {
            tagWork("개정태그", (node, gNode) =>
            {
                FrmInsertTag frmTag = new FrmInsertTag();
                frmTag.SetParent(this);
                frmTag.JoNode = node;
                frmTag.JoNode_G = gNewNode(gNode);
                // 부칙(부칙아래 조)은 개정문 구조 없이 본문만
                frmTag._bBuchick = node.Name.Equals(clsDef.elem.buchick) || node.ParentNode.Name.Equals(clsDef.elem.buchick);
                return frmTag;
            });
        }

        private void buttonItem_오타수정_Click(object sender, EventArgs e)
        {
            tagWork("오타수정", (node, gNode) =>
            {
                if (gNode == null)
                {
                    clsCommon.WMsg("개정문에서 구조를 찾을수 없습니다!", "오타수정");
                    return null;
                }
                FrmWrongText frmWrong = new FrmWrongText();
                frmWrong.SetParent(this);
                frmWrong.JoNode = node;
                frmWrong.JoNode_G = gNewNode(gNode);
                return frmWrong;
            });
        }

        /// <summary>
        /// 색상태그, 개정태그, 오타수정 : 선택된 구조의 사본으로 만든 작업창(newForm, null 이면 안 연다)에서 확인하면 반영
        /// </summary>
        private void tagWork(string work, Func<XmlNode, XmlNode, Form> newForm)
        {
            try
            {
                clsCommon.doc_root dc, dcG;
                XmlNode node, gNode;
                if (!getWorkNodes(work, out dc, out dcG, out node, out gNode)) return;

                // The factory builds the dialog around nodes from dc and dcG; storeDc after OK
                // hands back those same documents. A null form means the factory refused, and
                // nothing is stored.
                Form frm = newForm(node, gNode);
                if (frm != null && frm.ShowDialog(this) == DialogResult.OK) storeDc(dc, dcG, node);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void buttonItem_시행일_Click(object sender, EventArgs e)
        {
            try
            {
                clsCommon.doc_root dc, dcG;
                XmlNode node, gNode;
                if (!getWorkNodes("시행일", out dc, out dcG, out node, out gNode)) return;

                // 시행일은 yyyyMMdd 로 저장 (TreeControl 에서 숫자로 비교)
                string sSihang = cComm.getNodeAttVal(node, clsDef.attr.sihangstart);
                DateTime dt;
                FrmSihangDt frmSihang = new FrmSihangDt();
                frmSihang.SetParent(this);
                frmSihang.sTitle = cComm.contTitle(node, false);
                // An eight-digit yyyyMMdd value is shown as yyyy-MM-dd; an empty or unparseable
                // value shows as empty.
                frmSihang.sSihangStart = DateTime.TryParseExact(sSihang, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out dt) ? dt.ToString("yyyy-MM-dd") : "";
                if (frmSihang.ShowDialog(this) != DialogResult.OK) return;

                // Whatever string FrmSihangDt returns is written unchanged to the body and, when
                // found, to the revision structure.
                cComm.setAttVal(node, clsDef.attr.sihangstart, frmSihang.sSihangStart);
                if (gNode != null) cComm.setAttVal(gNode, clsDef.attr.sihangstart, frmSihang.sSihangStart);
                storeDc(dc, dcG, node);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void buttonItem_검토의견_Click(object sender, EventArgs e)
        {
            try
            {
                // FrmView opens modeless, so the button is disabled to prevent a second copy; the
                // catch re-enables it because no view was opened.
                buttonItem_검토의견.Enabled = false;   // FrmView 종료시 다시 사용가능

                FrmView frmView = new FrmView();
                frmView.SetParent(this);

                // 서버에 심사의견 파일이 있으면 한글로, 없으면 개정문의 의견(comment)을 HTML로
                string serverFile = cComm.getServerFileNameByStateHistoryId(clsDef.BookInfo.stateHistoryId, "SIMSAVIEW");
                // A non-empty server file name selects the document view; otherwise the comments
                // are built from the live revision document.
                if (serverFile != "")
                {
                    frmView._bHwp = true;
                    frmView._serverFile = serverFile;
                }
                else
                {
                    frmView.sViewHtml = commentHtml();
                }
                frmView.Show(this);
            }
            catch (Exception ex)
            {
                buttonItem_검토의견.Enabled = true;
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 개정문의 구조별 의견(comment)을 표로
        /// </summary>
        private string commentHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<html><head><meta charset=\"utf-8\"></head><body><h3>{0} 검토의견</h3>", System.Net.WebUtility.HtmlEncode(clsDef.BookInfo.lawTitle));

            int nCnt = 0;
            // Reads the live clsLaw.dcGLaw, not a working copy, so only comments already stored
            // are listed.
            foreach (XmlNode comment in clsLaw.dcGLaw.root.SelectNodes("descendant::" + clsDef.elem.comment))
            {
                if (comment.InnerText.Trim() == "") continue;
                XmlNode pNode = comment.ParentNode;
                // A comment inside NEW or old is titled by the structure that owns that child.
                if (pNode.Name.Equals(clsDef.gElem.NEW) || pNode.Name.Equals(clsDef.gElem.old)) pNode = pNode.ParentNode;

                // The table is opened before the first non-blank comment and closed at the end
                // only if it was opened; otherwise a no-comments line is written.
                if (nCnt++ == 0) sb.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"4\">");
                sb.AppendFormat("<tr><td>{0}</td><td>{1}</td></tr>", System.Net.WebUtility.HtmlEncode(cComm.contTitle(pNode, false)), System.Net.WebUtility.HtmlEncode(comment.InnerText.Trim()));
            }

            if (nCnt == 0) sb.Append("<p>검토의견이 없습니다.</p>"); else sb.Append("</table>");
            sb.Append("</body></html>");
            return sb.ToString();
        }

        private void buttonItem_심사반영_Click(object sender, EventArgs e)
        {
            try
            {
                // 심사한 본문, 개정문
                string sLawS = cXml.getXmlNew2(clsDef.BookInfo.oBookId, clsDef.LAWGLAW.LAW);
                string sGLawS = cXml.getXmlNew2(clsDef.BookInfo.oBookId, clsDef.LAWGLAW.GLAW);
                // Both reviewed documents are required; either one being empty aborts before any
                // dialog opens.
                if (sLawS == "" || sGLawS == "")
                {
                    clsCommon.WMsg("심사의견 XML이 없습니다!", "심사의견반영");
                    return;
                }

                // Taken before the dialog because afterWork rebuilds the tree; it is then found
                // again in the new tree, and null only rebuilds.
                XmlNode sel = selNode();
                FrmWebSamdan frmSamdan = new FrmWebSamdan();
                frmSamdan.SetParent(this);
                frmSamdan.LAW = cLaw.dcLawToStr();
                frmSamdan.GLAW = cLaw.dcGLawToStr();
                frmSamdan.LAWS = sLawS;
                frmSamdan.GLAWS = sGLawS;
                // 저장시 FrmWebSamdan이 clsLaw.dcLaw, dcGLaw를 바꾼다
                if (frmSamdan.ShowDialog(this) == DialogResult.OK) afterWork(sel);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void buttonItem_별표개정내역_Click(object sender, EventArgs e)
        {
            try
            {
                clsCommon.doc_root dc, dcG;
                XmlNode node, gNode;
                if (!getWorkNodes("별표개정내역", out dc, out dcG, out node, out gNode)) return;
                // Accepts only byul-type elements other than byullist, and only those that also
                // exist in the revision document.
                if (!node.Name.Contains(clsDef.elem.byul) || node.Name.Equals(clsDef.elem.byullist) || gNode == null)
                {
                    clsCommon.WMsg("별표를 선택하세요!", "별표개정내역");
                    return;
                }

                // 별표개정내역은 개정문 별표의 comment
                XmlNode comment = gNode.SelectSingleNode(clsDef.elem.comment);
                FrmByulgae frmByulgae = new FrmByulgae();
                frmByulgae.SCont = comment == null ? "" : comment.InnerText;
                if (frmByulgae.ShowDialog(this) != DialogResult.OK) return;

                // The comment element is created only after OK, so cancelling leaves the revision
                // document unchanged.
                if (comment == null)
                {
                    comment = gNode.OwnerDocument.CreateElement(clsDef.elem.comment);
                    gNode.AppendChild(comment);
                }
                comment.InnerText = frmByulgae.SCont;
                // Null is passed for the body, so only the revision document is handed to
                // updateDc.
                storeDc(null, dcG, node);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 선택한 별표파일을 panel_byul의 한글에서 보여준다
        /// </summary>
        private void buttonItem_별표보기_Click(object sender, EventArgs e)
        {
            try
            {
                XmlNode sel = selNode();
                string serverFile = sel == null ? "" : cComm.getNodeAttVal(sel, clsDef.attr.serverfilename);
                if (serverFile == "")
                {
                    clsCommon.WMsg("파일이 있는 별표를 선택하세요!", "별표보기");
                    return;
                }
                if (!clsWin.hwpAutomation)
                {
                    clsCommon.WMsg("한글 자동화를 사용하지 않아 별표를 볼 수 없습니다.", "별표보기");
                    return;
                }

                string pcFile = cComm.fileDownLoadToPc(serverFile);
                // An empty local path stops here without a further message.
                if (pcFile == "") return;

                // The embedded instance is reused unless it was never created or its process has
                // ended; a new one is placed in panel_byul.
                if (hwpByul == null || clsWin.hwpAuto_isNull(hwpByul.processId))
                {
                    hwpByul = clsWin.hwpAuto_make();
                    clsWin.moveHwpToPanel(hwpByul, panel_byul, true);
                }
                hwpByul.axHwpCtrl1_auto.Clear("1");
                hwpByul.axHwpCtrl1_auto.Open(pcFile);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void panel_byul_Resize(object sender, EventArgs e)
        {
            // Runs on every panel resize, including before any attachment has been viewed while
            // hwpByul is still null.
            clsWin.reSize2(hwpByul, panel_byul);
        }

        #endregion

        #region 저장 (신구조문 확인후 서버에 본문, 개정문 저장)

        private void buttonItem_저장_Click(object sender, EventArgs e)
        {
            try
            {
                // 제·개정내역 확인 및 조문누락 체크 -> '작업내역 DB에 저장'
                FrmSinguOk frmSingu = new FrmSinguOk();
                frmSingu.SetParent(this);
                // The check runs modally on the current body and revision text; anything but OK
                // stops before upload.
                if (frmSingu.ShowDialog(cLaw.dcLawToStr(), cLaw.dcGLawToStr(), clsDef.BookInfo.stateCd, this) != DialogResult.OK) return;

                NameValueCollection nvc = new NameValueCollection();
                // The strings are generated again after the check, and Set replaces any earlier
                // value for the same key.
                nvc.Set("Xml", cLaw.dcLawToStr());
                nvc.Set("Gxml", cLaw.dcGLawToStr());
                nvc.Set("metaXml", clsDef.metaXml);
                nvc.Set("allrevyn", clsDef.allrevyn ? "Y" : "N");

                FrmUpDown frmUpDown = new FrmUpDown();
                frmUpDown.SetParent(this);
                frmUpDown.UPDOWN = clsDef.UPDOWN.strUpload;
                frmUpDown.MultiPart = clsDef.multipart;
                frmUpDown.myNameValueCollection = nvc;
                frmUpDown.METHOD = "POST";
                frmUpDown.URL = cComm.getConfig("setContxml");
                // Uploads by POST to the URL held in the setContxml setting; the recovery file and
                // the saved message follow only a successful upload.
                if (frmUpDown.ShowDialog(this) != DialogResult.OK) return;

                // 복구용파일도 저장
                cLaw.makeSaveXmlFile();
                clsCommon.WMsg("저장 되었습니다.", "저장");
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        #endregion
    }
}
