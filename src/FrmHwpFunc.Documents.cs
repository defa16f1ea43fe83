/*
 * Builds Hangul documents from law XML by writing at the caret of an IHwpObject: a full text, a
 * table comparing current and proposed wording, amendment sentences, a combined bill, and a
 * comparison table spanning several histories. The public builders first clear the document, often
 * through prepareDoc with a template. They then walk the XML recursively and insert paragraphs
 * with addPara and addTitle, calling MoveLastPage so that each insertion follows the previous one.
 * Comparison tables are collected as sinRow lists and written in one pass by sinTable. Amendment
 * sentences accumulate in _gaeLine until gaeFlush writes them. Attached files are downloaded and
 * appended on new pages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using DevComponents.AdvTree;
using HwpObjectLib;

namespace AlveLix
{
    /// <summary>
    /// 법령 XML 로 한글 문서 만들기: 전문(junHwp), 신구조문대비표(sinHwp), 개정문(gaeHwp), 개정안(anHwp),
    /// 연혁별 신구조문대비표(makeSinGuHistory), 별표 붙이기(append_Byul).
    /// FrmTXTFunc 의 junWord, sinWord, gaeWord, anWordCreate, makeSinGuHistory 와 같은 순서로 XML 을 읽는다.
    /// </summary>
    public partial class FrmHwpFunc
    {
        // 신구조문대비표 한 행 (셀 글자, 가운데 정렬 "1", 빨간색 "1")
        private class sinRow
        {
            public string[] text;
            public string[] align;
            public string[] color;
            public sinRow(string[] t)
            {
                text = t;
                // align and color start as arrays of nulls, one per cell. Callers set "1" only on
                // cells that should be centred or coloured, and sinTable passes the values on as
                // given.
                align = new string[t.Length];
                color = new string[t.Length];
            }
        }

        // 개정문 한 문단을 모으는 곳 (FrmTXTFunc 의 AppendSettings.None 으로 이어 붙이는 문장)
        private StringBuilder _gaeLine = new StringBuilder();

        // 셀/본문에 넣지 않을 HTML 태그 (표 내용 등)
        private static readonly Regex _htmlTag = new Regex(@"</?(table|tbody|thead|tfoot|tr|td|th|p|span|br|div|col|colgroup|img|font|b|u|strong|em|caption)\b[^>]*>", RegexOptions.IgnoreCase);

        #region 공통: 글자 넣기
        /// <summary>
        /// 문단 하나를 넣는다. styleIdx 가 0 보다 크면 그 스타일을 입힌다.
        /// </summary>
        private clsCommon.pos addPara(IHwpObject axHwpCtrl1, string text, int styleIdx = 0)
        {
            // A positive styleIdx goes through insertText with that style, while zero or a
            // negative value uses plain insertion. Both paths append CRLF so each call ends its
            // own paragraph. The returned pos lets callers restyle exactly that text, as addTitle
            // and junWalk do.
            if (styleIdx > 0) return axHwpCtrl1.insertText(text + "\r\n", styleIdx);
            return ExtensionMethods.InsertText(axHwpCtrl1, text + "\r\n");
        }

        /// <summary>
        /// 제목 문단: 진하게, 가운데
        /// </summary>
        private void addTitle(IHwpObject axHwpCtrl1, string text)
        {
            // The returned position covers only this paragraph, so the bold and alignment calls
            // below affect the title alone.
            clsCommon.pos pos = addPara(axHwpCtrl1, text);
            axHwpCtrl1.charShape(-1, true, pos);
            hwpAlign(axHwpCtrl1, 2, pos);
            // Moving to the end after restyling puts the caret back after the title, so the next
            // insertion follows it.
            axHwpCtrl1.MoveLastPage();
        }

        /// <summary>
        /// XML 조각(cont 의 InnerXml 등)을 한글에 넣을 글자로 바꾼다.
        /// 빨간 밑줄 span 은 clsDef.color.t0 ~ t1 표시로 남겨 t0String 이 밑줄·색을 입히게 한다.
        /// </summary>
        private string xmlToText(string xml)
        {
            if (string.IsNullOrEmpty(xml)) return string.Empty;
            // Colour spans are turned into markers before any tag stripping; otherwise the next
            // regex would delete them along with the other tags.
            string s = cComm.replaceColorTag4c0c1(xml, true, false);
            s = Regex.Replace(s, "<[^>]+>", "");        //XML 태그
            // Decoding comes before the second pass because HTML stored as escaped text only
            // becomes matchable tags after decoding. For example, &lt;td&gt; becomes <td> and is
            // then removed by _htmlTag. Tags outside that list remain as literal text.
            s = WebUtility.HtmlDecode(s);
            s = _htmlTag.Replace(s, "");                  //글자로 들어있던 HTML 태그
            return s.Trim();
        }

        /// <summary>
        /// node 아래 cont 들의 글자 (문단마다 줄바꿈)
        /// </summary>
        private string contsText(XmlNode node)
        {
            if (node == null) return string.Empty;
            List<string> lines = new List<string>();
            // A cont node passed in directly contributes its own text first, followed by any cont
            // descendants. Any other node contributes only descendants, and with none the result
            // is an empty string.
            if (node.Name == clsDef.elem.cont) lines.Add(xmlToText(node.InnerXml));
            foreach (XmlNode cont in node.SelectNodes(clsDef.descendant + clsDef.elem.cont))
            {
                lines.Add(xmlToText(cont.InnerXml));
            }
            return string.Join("\r\n", lines.ToArray());
        }

        /// <summary>
        /// 조문 내용(old/new) 글자. 안에 조가 있으면(부칙 등) 조 제목을 앞에 붙인다.
        /// </summary>
        private string bodyText(XmlNode node)
        {
            if (node == null) return string.Empty;
            XmlNodeList joList = node.SelectNodes(clsDef.elem.jo);
            // Without direct jo children the node is read as plain cont text. Otherwise each jo
            // adds a title line followed by its own cont lines, so content lying directly under
            // the node next to those jo children is not included.
            if (joList.Count == 0) return contsText(node);

            List<string> lines = new List<string>();
            foreach (XmlNode jo in joList)
            {
                lines.Add(cComm.contTitle(jo, false));
                lines.Add(contsText(jo));
            }
            return string.Join("\r\n", lines.ToArray());
        }

        /// <summary>
        /// 양식 파일(clsDef.site + template)을 열고 끝으로 간다. 양식이 없으면 빈 문서에서 시작한다.
        /// </summary>
        private void prepareDoc(IHwpObject axHwpCtrl1, string template)
        {
            // A failed template open clears the document again so a half-loaded document is not
            // kept. An empty template name skips opening altogether.
            axHwpCtrl1.Clear("1");
            // 양식 파일이 없으면 fileDownLoadToPc 가 빈값을 돌려주고 빈 문서로 만든다.
            if (!string.IsNullOrEmpty(template) && !openServerHwp(clsDef.site + template, axHwpCtrl1)) axHwpCtrl1.Clear("1");
            // The caret goes to the end so that generated text is appended after the template
            // body.
            axHwpCtrl1.MoveLastPage();
        }

        private string sinsul()
        {
            // PRIDENIX and LANVITOR use the spaced variant. sinRevRows compares old text against
            // both spellings.
            if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR) return "( 신 설 )";
            return "(신 설)";
        }
        #endregion 공통: 글자 넣기

        #region 전문
        /// <summary>
        /// 전문: 제목, 최종공포일, 현행 조문. includeByul 이면 별표 파일을 붙인다. advTree1 에서 체크가 풀린 구조는 빼고 만든다.
        /// </summary>
        public bool junHwp(IHwpObject axHwpCtrl1, string Law, bool includeByul, AdvTree advTree1)
        {
            // junHwp and junHwp4s differ only in the template passed to junHwp_sub.
            return junHwp_sub(axHwpCtrl1, Law, includeByul, advTree1, clsDef.rptFile.jun양식);
        }

        /// <summary>
        /// 내려받기/날인용 전문 (jun4down 양식)
        /// </summary>
        public bool junHwp4s(IHwpObject axHwpCtrl1, string Law, bool includeByul, AdvTree advTree1 = null)
        {
            return junHwp_sub(axHwpCtrl1, Law, includeByul, advTree1, clsDef.rptFile.jun4down양식);
        }

        private bool junHwp_sub(IHwpObject axHwpCtrl1, string Law, bool includeByul, AdvTree advTree1, string template)
        {
            try
            {
                // crtDoc is set before any text is written. junConts passes the same "JUN" key to
                // getStyleIdx.
                clsDef.crtDoc = "JUN";
                prepareDoc(axHwpCtrl1, template);

                junTitle(axHwpCtrl1);

                clsCommon.doc_root dr = cComm.getDocRoot(Law);
                junWalk(axHwpCtrl1, dr.root, advTree1);

                // Attached files are appended after the walk, so they come after the last
                // structure element.
                if (includeByul) appendCurrentByul(axHwpCtrl1, dr.root);

                // The caret is returned to the top. On an exception the error is reported and
                // false is returned, possibly with a partly built document left in the control.
                axHwpCtrl1.MoveFirstPage();
                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "junHwp");
            }
            return false;
        }

        // 제목과 최종공포일 (FrmTXTFunc.junWordTitle)
        private void junTitle(IHwpObject axHwpCtrl1)
        {
            addTitle(axHwpCtrl1, clsDef.BookInfo.lawTitle);
            // The date line is skipped when promulDt contains 7777 or does not split into exactly
            // three dash-separated parts.
            if (!clsDef.BookInfo.promulDt.Contains("7777"))
            {
                string[] tmpStr = clsDef.BookInfo.promulDt.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                if (tmpStr.Length == 3)
                {
                    // Convert.ToInt32 drops leading zeros, so a part "01" prints as "1". A
                    // non-numeric part throws, and junHwp_sub reports the error.
                    string strDt = string.Format("<{0} {1}.{2}.{3}.>", "최종공포일", Convert.ToInt32(tmpStr[0]).ToString(), Convert.ToInt32(tmpStr[1]).ToString(), Convert.ToInt32(tmpStr[2]).ToString());
                    addPara(axHwpCtrl1, strDt);
                }
            }
        }

        /// <summary>
        /// 현행 구조를 차례로 쓴다 (FrmTXTFunc.junWordJotitle_re)
        /// </summary>
        private void junWalk(IHwpObject axHwpCtrl1, XmlNode node, AdvTree advTree1)
        {
            try
            {
                // Only elements that isCurrent accepts produce output, but the recursion below
                // runs for every node. Children of a skipped or unchecked node are still visited
                // and judged on their own.
                if (node.NodeType == XmlNodeType.Element && cComm.isCurrent(node))
                {
                    //checked == false 이면 인쇄 않함
                    bool blnCheck = true;
                    if (advTree1 != null)
                    {
                        // The tree node is looked up by the element's contid. When there is no
                        // tree, or no matching node, the element counts as checked.
                        Node advtreeNode = advTree1.FindNodeByDataKey(cComm.getNodeAttVal(node, clsDef.attr.contid));
                        if (advtreeNode != null) blnCheck = advtreeNode.Checked;
                    }

                    if (blnCheck && (cComm.isJoEsangPyun(node.Name) || node.Name.Equals(clsDef.elem.buchick)))
                    {
                        // Body text is written only for jo and buchick elements whose first child
                        // is cont, hang or ho. Other structure levels print just their title.
                        bool hasBody = (node.Name.Equals(clsDef.elem.jo) || node.Name.Equals(clsDef.elem.buchick))
                            && node.FirstChild != null
                            && (node.FirstChild.Name.Equals(clsDef.elem.cont) || node.FirstChild.Name.Equals(clsDef.elem.hang) || node.FirstChild.Name.Equals(clsDef.elem.ho));

                        if (node.Name.Equals(clsDef.elem.jo))
                        {
                            // 조 제목은 진하게, 첫 항 내용은 제목과 같은 줄에 쓴다.
                            clsCommon.pos posTitle = ExtensionMethods.InsertText(axHwpCtrl1, cComm.contTitle4report(node) + " ");
                            // The jo title is inserted without a line break so junConts can
                            // continue the first content on the same line. When there is no body,
                            // an empty paragraph ends that line.
                            axHwpCtrl1.charShape(-1, true, posTitle);
                            if (hasBody) junConts(axHwpCtrl1, node, true);
                            else addPara(axHwpCtrl1, "");
                        }
                        else
                        {
                            // Other levels get the title as a paragraph of its own, and their
                            // first content starts a new styled paragraph.
                            clsCommon.pos posTitle = addPara(axHwpCtrl1, cComm.contTitle4report(node));
                            axHwpCtrl1.charShape(-1, true, posTitle);
                            if (hasBody) junConts(axHwpCtrl1, node, false);
                        }

                        // A revision tag is printed after every level except buchick. showtag is
                        // preferred, revisiontag is the fallback, and HIDETAG suppresses both.
                        if (!node.Name.Equals(clsDef.elem.buchick))
                        {
                            string sHangTag = cComm.getNodeAttVal(node, clsDef.gbnVal.showtag);
                            if (sHangTag == "") sHangTag = cComm.getNodeAttVal(node, clsDef.attr.revisiontag);
                            if (clsDef.HIDETAG) sHangTag = "";
                            if (sHangTag != "") addPara(axHwpCtrl1, sHangTag);
                        }
                    }
                }

                XmlNode childNode = node.FirstChild;
                while (childNode != null)
                {
                    junWalk(axHwpCtrl1, childNode, advTree1);
                    childNode = childNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "junHwp_re");
            }
        }

        /// <summary>
        /// 조/부칙 아래 cont 를 문단마다 쓴다(항·호·목·단 스타일). 표는 HTML 로 끼워 넣는다.
        /// bFirstInLine 이면 첫 cont 는 이미 쓴 조 제목 뒤에 잇는다.
        /// </summary>
        private void junConts(IHwpObject axHwpCtrl1, XmlNode node, bool bFirstInLine)
        {
            // Every cont under the node is visited in document order, including those nested in
            // hang or ho. Each takes its paragraph style from its parent element.
            foreach (XmlNode cont in node.SelectNodes(clsDef.descendant + clsDef.elem.cont))
            {
                int styleIdx = cont.ParentNode.getStyleIdx("JUN");
                StringBuilder sb = new StringBuilder();
                foreach (XmlNode child in cont.ChildNodes)
                {
                    // A table child splits the cont. The text gathered so far becomes one
                    // paragraph, the table's inner text is inserted at the caret as an HTML file,
                    // and gathering restarts for the text after the table.
                    if (child.NodeType == XmlNodeType.Element && child.Name.Equals("table"))
                    {
                        // 표 앞 글자를 쓰고 표를 넣는다.
                        addPara(axHwpCtrl1, xmlToText(sb.ToString()), bFirstInLine ? 0 : styleIdx);
                        // Once something has been written the first-line rule no longer applies,
                        // so later pieces use the parent's style.
                        bFirstInLine = false;
                        sb.Length = 0;
                        axHwpCtrl1.SetTextFile(child.InnerText.Trim(), "HTML", "insertfile");
                        axHwpCtrl1.MoveLastPage();
                    }
                    else sb.Append(child.OuterXml);
                }
                string sText = xmlToText(sb.ToString());

                string sConTag = cComm.getNodeAttVal(cont, clsDef.gbnVal.showtag);
                // The cont's own tag comes from showtag, or else from tag, and is appended to the
                // text unless HIDETAG is set.
                if (sConTag == "") sConTag = cComm.getNodeAttVal(cont, clsDef.gbnVal.tag);
                if (sConTag != "" && !clsDef.HIDETAG) sText = sText + " " + sConTag;

                // A paragraph is written when there is text or leftover markup. When a cont ends
                // with a table and has no tag, both are empty and no extra empty line follows the
                // table.
                if (sText != "" || sb.Length > 0) addPara(axHwpCtrl1, sText, bFirstInLine ? 0 : styleIdx);
                bFirstInLine = false;
            }
        }

        /// <summary>
        /// 현행 별표/서식 파일을 문서 끝에 새 쪽으로 붙인다 (FrmTXTFunc.append_Byul)
        /// </summary>
        private void appendCurrentByul(IHwpObject axHwpCtrl1, XmlNode dcLaw)
        {
            // Only the byullist directly under the law root is read. Among its children, only
            // those that isCurrent accepts and that carry a serverfilename are used.
            XmlNode byullist = dcLaw.SelectSingleNode(clsDef.elem.byullist);
            if (byullist == null) return;

            foreach (XmlNode byul in byullist.ChildNodes)
            {
                if (!cComm.isCurrent(byul)) continue;

                string sFileServerFileName = cComm.getNodeAttVal(byul, clsDef.attr.serverfilename);
                if (sFileServerFileName == string.Empty) continue;

                string ext = new FileInfo(sFileServerFileName).Extension.ToLower();
                // The file is downloaded before the extension check. An empty path skips the file,
                // and extensions other than hwp, hwpx or those containing .doc are never inserted.
                string pcFile = cComm.fileDownLoadToPc(sFileServerFileName);
                if (pcFile == string.Empty) continue;
                if (ext == ".hwp" || ext == ".hwpx" || ext.Contains(".doc"))
                {
                    // Each accepted file starts on a new page at the end of the document.
                    axHwpCtrl1.MoveLastPage();
                    axHwpCtrl1.Run("BreakPage");
                    insertFile(axHwpCtrl1, pcFile);
                }
            }
        }
        #endregion 전문

        #region 신구조문대비표
        /// <summary>
        /// 신구조문대비표: 현행/개정안(/비고) 표. showDiff 이면 바뀐 부분에 밑줄과 색을 입힌다.
        /// includeByul 이면 이번 차수 별표 파일(개정전/개정후)을 뒤에 붙인다.
        /// </summary>
        public bool sinHwp(IHwpObject axHwpCtrl1, string Law, string GLaw, bool includeByul, bool showDiff)
        {
            try
            {
                clsDef.crtDoc = "SIN";
                clsCommon.doc_root dcGLaw = cComm.getDocRoot(GLaw);
                // The table is built only when canSinGu accepts the revision document for
                // _sRevCha. Otherwise false is returned before the control is touched.
                if (!cComm.canSinGu(dcGLaw, _sRevCha, true, "신구조문대비표가")) return false;

                prepareDoc(axHwpCtrl1, clsDef.rptFile.sin양식);
                sinBody(axHwpCtrl1, dcGLaw.root, showDiff);

                // append_Byul gets no helper controls here, so every accepted file, Word files
                // included, is inserted with insertFile.
                if (includeByul) append_Byul(axHwpCtrl1, null, null, dcGLaw.root);

                axHwpCtrl1.MoveFirstPage();
                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        // 제목과 대비표 (캐럿 위치에 쓴다)
        private void sinBody(IHwpObject axHwpCtrl1, XmlNode gRoot, bool showDiff)
        {
            // The orientation is set before anything is written, ahead of the width query in
            // sinTable.
            axHwpCtrl1.landscape(1);
            addTitle(axHwpCtrl1, _sLawTitle + " 신·구조문대비표");

            List<sinRow> rows = new List<sinRow>();
            string[] head = new string[] { "현  행", _sStateCd + " 안", "비 고" };
            // When the state code is "현행", the second header reads "개  정" instead of the code
            // followed by " 안".
            if (_sStateCd == "현행") head[1] = "개  정";
            sinRow headRow = new sinRow(head);
            headRow.align = new string[] { "1", "1", "1" };
            rows.Add(headRow);

            // Body, byul and buchick rows are collected in this order, and they appear in that
            // order in the single table.
            sinJoTitle_re(gRoot, rows);   //본문
            sinByul(gRoot, rows);         //별표
            sinBuchick(gRoot, rows);      //부칙

            sinTable(axHwpCtrl1, rows, "sinTable");
            // t0String runs after the table is filled because it acts on the markers xmlToText
            // left in the cell text. showDiff is passed through to it.
            axHwpCtrl1.t0String(showDiff, true);
            axHwpCtrl1.MoveLastPage();
        }

        /// <summary>
        /// 행들로 표를 만든다. 비고가 없으면(clsDef.BIGO == false) 두 칸 표.
        /// </summary>
        private void sinTable(IHwpObject axHwpCtrl1, List<sinRow> rows, string firstCellName)
        {
            // The column count comes from the header row, and without BIGO the last column is
            // dropped.
            int colCnt = rows[0].text.Length;
            if (!clsDef.BIGO) colCnt--;

            int width = axHwpCtrl1.getPageWidth(true);
            int[] colWidth = new int[colCnt];
            // With BIGO the width is split into 2n−1 units: each normal column takes two units and
            // the remark column takes one. For width 3000 and three columns this gives 1200, 1200
            // and 600. Without BIGO every column gets width/n, for example 1500 and 1500. Integer
            // division may leave a small remainder unused.
            for (int i = 0; i < colCnt; i++)
            {
                // 비고가 있으면 비고 칸은 다른 칸의 반
                if (clsDef.BIGO) colWidth[i] = (i == colCnt - 1) ? width / (2 * colCnt - 1) : 2 * width / (2 * colCnt - 1);
                else colWidth[i] = width / colCnt;
            }
            int[] rowHeight = new int[rows.Count];

            // Row heights stay zero and one table row is created per sinRow. If creation fails,
            // nothing is written.
            if (!axHwpCtrl1.tableCreate(firstCellName, colWidth, rowHeight, false, true, rows.Count)) return;

            foreach (sinRow row in rows)
            {
                string[] text = new string[colCnt];
                string[] align = new string[colCnt];
                string[] color = new string[colCnt];
                // Every cell except the last is copied straight across.
                for (int i = 0; i < colCnt - 1; i++)
                {
                    text[i] = row.text[i];
                    align[i] = row.align[i];
                    color[i] = row.color[i];
                }
                // 마지막 칸: 비고가 없으면 두번째 칸
                int last = clsDef.BIGO ? colCnt - 1 : row.text.Length - 2;
                // Without BIGO the last cell takes the row's second-to-last entry, skipping the
                // remark. For a three-entry row and two columns, last is 1, the new-text column.
                // For a four-entry history row and three columns, last is 2.
                text[colCnt - 1] = row.text[last];
                align[colCnt - 1] = row.align[last];
                color[colCnt - 1] = row.color[last];

                // Rows are written in list order, one call per row, so the header must be rows[0].
                axHwpCtrl1.tableRowContents(text, align, color, null, null);
            }
            axHwpCtrl1.MoveLastPage();
        }

        // 1단 본문 (FrmTXTFunc.sinWordJoTile_re)
        private void sinJoTitle_re(XmlNode node, List<sinRow> rows)
        {
            try
            {
                // Only elements of jo level or above that have children are considered. Recursion
                // below continues whether or not a row was added.
                if (node.NodeType == XmlNodeType.Element && cComm.isJoEsangPyun(node.Name) && node.FirstChild != null)
                {
                    string startcha = cComm.getNodeAttVal(node, clsDef.attr.startcha);
                    string endcha = cComm.getNodeAttVal(node, clsDef.attr.endcha);
                    // A node gets rows when it was created in _sRevCha, or when it ends at
                    // BookInfo.revCha with curstate delete. Nodes whose first child is iban_jo,
                    // whose parent name contains iban, or that carry buchick="yes" are left out.
                    string curstate = cComm.getNodeAttVal(node, clsDef.attr.curstate);

                    //삭제된 조문은 삭제로 기재된 revCha 시점에서만 표시한다.
                    if (node.FirstChild.Name != clsDef.elem.iban_jo && !node.ParentNode.Name.Contains("iban")
                        && (startcha == _sRevCha || (endcha == clsDef.BookInfo.revCha && curstate == clsDef.stateVal.delete))
                        && !cComm.getNodeAttVal(node, clsDef.attr.buchick).Equals("yes"))
                    {
                        string movefrom = cComm.getNodeAttVal(node, clsDef.attr.movefrom);
                        string moveto = cComm.getNodeAttVal(node, clsDef.attr.moveto);
                        string ismovedAndTitle = string.Empty;

                        // 위치이동
                        if (!movefrom.Equals("") && !moveto.Equals("")) ismovedAndTitle = movefrom + " 에서 " + moveto + "로 이동";
                        // "제목개정" is noted when f_title differs from title, placed after any move
                        // note.
                        if (cComm.getNodeAttVal(node, clsDef.attr.f_title) != cComm.getNodeAttVal(node, clsDef.attr.title))
                            ismovedAndTitle = ismovedAndTitle != "" ? ismovedAndTitle + "\r\n제목개정" : "제목개정";

                        sinRow row;
                        // A new node shows the placeholder, centred, in the old column. Other
                        // nodes take their old and new titles from contTitle called with true and
                        // false.
                        if (curstate.Equals(clsDef.stateVal.NEW))
                        {
                            row = new sinRow(new string[] { " (신 설) ", cComm.contTitle(node, false), "" });
                            row.align[0] = "1";
                        }
                        else
                        {
                            row = new sinRow(new string[] { cComm.contTitle(node, true), cComm.contTitle(node, false), "" });
                            // With BIGO the move or title note goes to the remark cell; otherwise
                            // it is appended below the new title.
                            if (clsDef.BIGO) row.text[2] = ismovedAndTitle;
                            else if (ismovedAndTitle != "") row.text[1] += "\r\n" + ismovedAndTitle;
                        }
                        rows.Add(row);

                        // Only jo nodes add content rows; higher levels contribute a title row
                        // alone.
                        if (node.Name.Equals(clsDef.elem.jo)) sinJoCont(node, rows);
                    }
                }

                XmlNode childNode = node.FirstChild;
                while (childNode != null)
                {
                    sinJoTitle_re(childNode, rows);
                    childNode = childNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "sinHwp_re");
            }
        }

        /// <summary>
        /// 조 내용 행: 신설은 새 글만, 전부개정은 옛 글과 새 글, 일부개정은 바뀐 항·호·목·단마다 한 행 (FrmTXTFunc.sinWordJoCont)
        /// </summary>
        private void sinJoCont(XmlNode node, List<sinRow> rows)
        {
            string createState = cComm.getNodeAttVal(node, clsDef.attr.createstate);
            string cCurState = cComm.getNodeAttVal(node, clsDef.attr.curstate);
            string comment = string.Empty;
            XmlNode commentNode = node.SelectSingleNode(clsDef.elem.comment);
            if (commentNode != null) comment = commentNode.InnerText;

            // createstate decides the layout. New gives the placeholder and the new body;
            // all-revision gives the old and new bodies; revision gives one row per changed unit.
            // Any other value adds nothing.
            if (createState.Equals(clsDef.stateVal.NEW))
            {
                sinRow row = new sinRow(new string[] { sinsul(), bodyText(node.SelectSingleNode(clsDef.gElem.NEW)), comment });
                row.align[0] = "1";
                rows.Add(row);
            }
            else if (createState.Contains(clsDef.stateVal.allrevision))
            {
                XmlNode newNode = node.SelectSingleNode(clsDef.gElem.NEW);
                if (cCurState.Contains(clsDef.stateVal.delete))
                {
                    // An all-revision that is now deleted shows the raw inner text of the new node
                    // with the <7777.12.31> marker removed, and that cell is flagged red.
                    string newText = newNode == null ? "" : newNode.InnerText.Replace("<7777.12.31>", "");
                    sinRow row = new sinRow(new string[] { bodyText(node.SelectSingleNode(clsDef.gElem.old)), newText, comment });
                    row.color[1] = "1";
                    rows.Add(row);
                }
                else
                {
                    rows.Add(new sinRow(new string[] { bodyText(node.SelectSingleNode(clsDef.gElem.old)), bodyText(newNode), comment }));
                }
            }
            else if (createState.Equals(clsDef.stateVal.revision))
            {
                List<sinRow> revRows = new List<sinRow>();
                XmlNode gaejung = node.SelectSingleNode(clsDef.gElem.gaejung);
                if (gaejung != null) sinRevRows(gaejung, revRows);

                // 항내용이 없이 항번만 있으면 표시안됨.
                revRows.RemoveAll(r => r.text[0] == "" && r.text[1] == "");
                // Rows where both texts are empty come from units that hold only a number, and
                // they are dropped before the comment is placed. The comment goes only to the last
                // remaining row, so with no rows left it is not shown.
                if (revRows.Count > 0) revRows[revRows.Count - 1].text[2] = comment;
                rows.AddRange(revRows);
            }
        }

        /// <summary>
        /// 개정된 조의 항·호·목·단마다 (옛 글, 새 글) 행 (FrmTXTFunc.fill_dtRevJosub)
        /// </summary>
        private void sinRevRows(XmlNode node, List<sinRow> rows)
        {
            if (node.NodeType != XmlNodeType.Element) return;

            // gaejung counts only when its first child is cont, and every unit also needs cont as
            // its first child before a row is made. Recursion continues into all children either
            // way, so nested units add their own rows after the parent's row.
            bool isRevNode = (node.Name.Equals(clsDef.gElem.gaejung) && node.FirstChild != null && node.FirstChild.Name.Equals(clsDef.elem.cont))
                || node.Name.Equals(clsDef.elem.hang) || node.Name.Equals(clsDef.elem.ho)
                || node.Name.Equals(clsDef.elem.mok) || node.Name.Equals(clsDef.elem.dan);

            if (isRevNode && node.FirstChild != null && node.FirstChild.Name.Equals(clsDef.elem.cont))
            {
                XmlNode gu = node.SelectSingleNode(clsDef.gElem.cont_gu);
                XmlNode sin = node.SelectSingleNode(clsDef.gElem.cont_sin);
                string olds = gu == null ? "" : xmlToText(gu.InnerXml);
                // A missing gu or sin side becomes an empty cell. A moved unit (gbn mov) gets the
                // move description appended to its new text.
                string news = sin == null ? "" : xmlToText(sin.InnerXml);

                //이동한 항호목단
                if (cComm.getNodeAttVal(node, clsDef.hangAtt.gbn).Equals(clsDef.gbnVal.mov))
                    news = news + " " + cComm.getMoveString4SinHwp(node);

                sinRow row = new sinRow(new string[] { olds, news, "" });
                // The old cell is centred when it holds either placeholder spelling.
                if (olds == sinsul() || olds == "(신 설)" || olds == "( 신 설 )") row.align[0] = "1";
                rows.Add(row);
            }

            XmlNode child = node.FirstChild;
            while (child != null)
            {
                sinRevRows(child, rows);
                child = child.NextSibling;
            }
        }

        // 별표/별지 (FrmTXTFunc.sinWordByul)
        private void sinByul(XmlNode dcGLaw, List<sinRow> rows)
        {
            // Only byul entries whose startcha equals BookInfo.revCha are listed. When there are
            // none, not even the section heading row is added.
            string path = "descendant::byullist/byul[@startcha=\"" + clsDef.BookInfo.revCha + "\"]";
            XmlNodeList tmp = dcGLaw.SelectNodes(path);
            if (tmp.Count == 0) return;

            sinRow headRow = new sinRow(new string[] { "별 표 / 별 지", "", "" });
            rows.Add(headRow);

            foreach (XmlNode byul in tmp)
            {
                string byulstate;
                // When endcha is 9999 the state comes from curstate; otherwise it comes from
                // createstate.
                if (cComm.getNodeAttVal(byul, clsDef.attr.endcha).Equals("9999"))
                    byulstate = cComm.getNodeAttVal(byul, clsDef.attr.curstate);
                else
                    byulstate = cComm.getNodeAttVal(byul, clsDef.attr.createstate);

                XmlNode oldByul = byul.SelectSingleNode("old/byul");
                XmlNode newByul = byul.SelectSingleNode("new/byul");
                string oldTitle = cComm.getNodeAttVal(oldByul, clsDef.attr.showtitle);
                string newTitle = cComm.getNodeAttVal(newByul, clsDef.attr.showtitle);

                // States other than revision, new, delete or all-revision add no row. Both delete
                // and all-revision are shown with the new title followed by 삭제.
                if (byulstate == clsDef.stateVal.revision)
                    rows.Add(new sinRow(new string[] { oldTitle + " [별첨]", newTitle + " 개정 [별첨]", "" }));
                else if (byulstate == clsDef.stateVal.NEW)
                {
                    sinRow row = new sinRow(new string[] { sinsul(), newTitle + " [별첨]", "" });
                    row.align[0] = "1";
                    rows.Add(row);
                }
                else if (byulstate.Contains(clsDef.stateVal.delete) || byulstate.Contains(clsDef.stateVal.allrevision))
                    rows.Add(new sinRow(new string[] { oldTitle + " [별첨]", newTitle + " 삭제 [별첨]", "" }));
            }
        }

        // 부칙 (FrmTXTFunc.sinWordBuchick): 제목행과 내용행. PRIDENIX 는 새 글만 쓴다.
        private void sinBuchick(XmlNode dcGLaw, List<sinRow> rows)
        {
            string path = "descendant::buchick[@startcha=\"" + clsDef.BookInfo.revCha + "\"]";
            foreach (XmlNode buchick in dcGLaw.SelectNodes(path))
            {
                // The two literal markers shown are stripped from the title.
                string title = cComm.contTitle(buchick, false).Replace("(7777.12.31)", "").Replace("(6666.12.31)", "");
                // PRIDENIX rows put the title and the new body in the first column only. Other
                // sites put the old and new text side by side.
                if (clsDef.site == clsDef.SiteList.PRIDENIX)
                {
                    rows.Add(new sinRow(new string[] { title, "", "" }));
                    rows.Add(new sinRow(new string[] { bodyText(buchick.SelectSingleNode(clsDef.gElem.NEW)), "", "" }));
                }
                else
                {
                    rows.Add(new sinRow(new string[] { title, title, "" }));
                    rows.Add(new sinRow(new string[] { bodyText(buchick.SelectSingleNode(clsDef.gElem.old)), bodyText(buchick.SelectSingleNode(clsDef.gElem.NEW)), "" }));
                }
            }
        }

        /// <summary>
        /// 빈 신구조문대비표: 현행 조문을 왼쪽에 쓰고 오른쪽(개정안)은 비워 둔다. 용지 방향은 clsDef.LANDSCAPE.
        /// </summary>
        public bool sinHwp4s4Blank(IHwpObject axHwpCtrl1, string Law, string GLaw, bool includeByul)
        {
            try
            {
                clsDef.crtDoc = "SIN";
                prepareDoc(axHwpCtrl1, clsDef.rptFile.sin양식);
                // Here the orientation follows clsDef.LANDSCAPE, whereas sinBody forces landscape.
                axHwpCtrl1.landscape(clsDef.LANDSCAPE ? 1 : 0);
                addTitle(axHwpCtrl1, _sLawTitle + " 신·구조문대비표");

                List<sinRow> rows = new List<sinRow>();
                string[] head = new string[] { "현  행", _sStateCd + " 안", "비 고" };
                // An empty state code is treated like "현행" for the header.
                if (_sStateCd == "현행" || _sStateCd == string.Empty) head[1] = "개  정";
                sinRow headRow = new sinRow(head);
                headRow.align = new string[] { "1", "1", "1" };
                rows.Add(headRow);

                clsCommon.doc_root dr = cComm.getDocRoot(Law);
                // Every current element of jo level or above, and every buchick, in the whole
                // document becomes one row with only the left cell filled. jo rows add their cont
                // text below the title.
                foreach (XmlNode node in dr.root.SelectNodes("descendant::*"))
                {
                    if (!cComm.isCurrent(node)) continue;
                    if (!cComm.isJoEsangPyun(node.Name) && !node.Name.Equals(clsDef.elem.buchick)) continue;

                    string text = cComm.contTitle4report(node);
                    if (node.Name.Equals(clsDef.elem.jo)) text = text + "\r\n" + contsText(node);
                    rows.Add(new sinRow(new string[] { text, "", "" }));
                }
                // Current attachments are listed by title only, and no files are downloaded.
                if (includeByul)
                {
                    XmlNode byullist = dr.root.SelectSingleNode(clsDef.elem.byullist);
                    if (byullist != null)
                        foreach (XmlNode byul in byullist.ChildNodes)
                            if (cComm.isCurrent(byul)) rows.Add(new sinRow(new string[] { cComm.getNodeAttVal(byul, clsDef.attr.showtitle) + " [별첨]", "", "" }));
                }

                sinTable(axHwpCtrl1, rows, "sinTable");
                axHwpCtrl1.MoveFirstPage();
                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// 이번 차수 별표/서식 파일을 [개정전]/[개정후]/[신설]/[삭제] 머리글과 함께 문서 끝에 붙인다 (FrmTXTFunc.sinWordAppend_Byul).
        /// 한글 파일은 axHwpCtrlTemp 가 있으면 그 문서로 열어 붙이고, 없으면 파일을 바로 끼워 넣는다.
        /// 워드 파일은 TXTemp 로 읽어 글자를 넣는다. 붙인 PC 파일 이름들을 ',' 로 이어 돌려준다.
        /// </summary>
        public string append_Byul(IHwpObject axHwpCtrl1, IHwpObject axHwpCtrlTemp, TXTextControl.TextControl TXTemp, XmlNode dcGLaw)
        {
            StringBuilder sFiles = new StringBuilder();
            try
            {
                // An entry qualifies when its startcha matches clsDef.startcha or BookInfo.revCha.
                // Its curstate then decides what is attached: revision attaches old then new, new
                // attaches new, and a state containing delete attaches old. Any other state
                // attaches nothing.
                foreach (XmlNode byul in dcGLaw.SelectNodes(clsDef.descendant + "byullist/byul"))
                {
                    if (cComm.getNodeAttVal(byul, clsDef.attr.startcha) != clsDef.startcha
                        && cComm.getNodeAttVal(byul, clsDef.attr.startcha) != clsDef.BookInfo.revCha) continue;

                    string sBylCurState = cComm.getNodeAttVal(byul, clsDef.attr.curstate);
                    if (sBylCurState == clsDef.stateVal.revision)
                    {
                        append_Byul_sub(axHwpCtrl1, axHwpCtrlTemp, TXTemp, byul.SelectSingleNode("old/byul"), "[개정전]", sFiles);
                        append_Byul_sub(axHwpCtrl1, axHwpCtrlTemp, TXTemp, byul.SelectSingleNode("new/byul"), "[개정후]", sFiles);
                    }
                    else if (sBylCurState == clsDef.stateVal.NEW)
                        append_Byul_sub(axHwpCtrl1, axHwpCtrlTemp, TXTemp, byul.SelectSingleNode("new/byul"), "[신설]", sFiles);
                    else if (sBylCurState.Contains(clsDef.stateVal.delete))
                        append_Byul_sub(axHwpCtrl1, axHwpCtrlTemp, TXTemp, byul.SelectSingleNode("old/byul"), "[삭제]", sFiles);
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "append_Byul");
            }
            // After an exception, the paths appended so far are still returned.
            return sFiles.ToString();
        }

        private void append_Byul_sub(IHwpObject axHwpCtrl1, IHwpObject axHwpCtrlTemp, TXTextControl.TextControl TXTemp, XmlNode node, string header, StringBuilder sFiles)
        {
            string sServerFileName = cComm.getNodeAttVal(node, clsDef.attr.serverfilename);
            // Nodes without a serverfilename, and files with unsupported extensions, are skipped
            // before any download.
            if (sServerFileName == string.Empty) return;

            string ext = new FileInfo(sServerFileName).Extension.ToLower();
            if (ext != ".hwp" && ext != ".hwpx" && !ext.Contains(".doc")) return;

            string sFileName = cComm.fileDownLoadToPc(sServerFileName);
            if (sFileName == string.Empty) return;

            // The page break and header paragraph are written only after a successful download, so
            // a missing file leaves no empty header page.
            axHwpCtrl1.MoveLastPage();
            axHwpCtrl1.Run("BreakPage");
            addPara(axHwpCtrl1, header);

            // Word files with TXTemp are inserted as plain text, loading .docx as WordprocessingML
            // and other .doc variants as MSWord. Hangul files with a helper control are opened
            // there and copied over. Everything else, including Word files without TXTemp, goes
            // through insertFile.
            if (ext.Contains(".doc") && TXTemp != null)
            {
                TXTemp.Load(sFileName, ext == ".docx" ? TXTextControl.StreamType.WordprocessingML : TXTextControl.StreamType.MSWord);
                addPara(axHwpCtrl1, TXTemp.Text);
            }
            else if (axHwpCtrlTemp != null && ext != ".doc" && ext != ".docx")
            {
                openPcHwp(sFileName, axHwpCtrlTemp);
                appendHwp(axHwpCtrl1, axHwpCtrlTemp, 0);
            }
            else insertFile(axHwpCtrl1, sFileName);

            // Paths are joined with commas. sFiles is shared across calls, so the caller receives
            // every appended file.
            if (sFiles.Length > 0) sFiles.Append(",");
            sFiles.Append(sFileName);
        }
        #endregion 신구조문대비표

        #region 개정문
        /// <summary>
        /// 개정문 (FrmTXTFunc.gaeWord). b4s 이면 사이트 개정문 양식(gae양식) 위에 만든다.
        /// </summary>
        public bool gaeHwp(IHwpObject axHwpCtrl1, string Law, string GLaw, bool b4s)
        {
            try
            {
                clsDef.crtDoc = "GAE";
                clsCommon.doc_root dcLaw = cComm.getDocRoot(Law);
                // The check uses the law document and BookInfo.revCha, whereas sinHwp checks the
                // revision document against _sRevCha.
                if (!cComm.canSinGu(dcLaw, clsDef.BookInfo.revCha, true, "개정문이")) return false;

                // Without b4s, prepareDoc gets an empty name and starts from a cleared document.
                if (b4s) prepareDoc(axHwpCtrl1, clsDef.rptFile.gae양식);
                else prepareDoc(axHwpCtrl1, string.Empty);

                gaeBody(axHwpCtrl1, dcLaw.root, cComm.getDocRoot(GLaw).root);

                axHwpCtrl1.MoveFirstPage();
                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// 결재용 개정문: 개정문 양식 위에 만들고 bPageNumber 이면 쪽번호를 넣는다.
        /// </summary>
        public bool gaeHwp4s(IHwpObject axHwpCtrl1, string Law, string GLaw, bool bPageNumber)
        {
            // Page numbers are added only after the whole body has been built successfully.
            if (!gaeHwp(axHwpCtrl1, Law, GLaw, true)) return false;
            if (bPageNumber) prtPageNumber(axHwpCtrl1);
            axHwpCtrl1.MoveFirstPage();
            return true;
        }

        // 제목, 첫 문장, 조문 개정, 별표, 부칙 (캐럿 위치에 쓴다)
        private void gaeBody(IHwpObject axHwpCtrl1, XmlNode lawRoot, XmlNode gRoot)
        {
            string oneline = _sLawTitle;
            // A revCd of "개정" puts " 일부개정안" after the title; any other code X is appended directly
            // as "X안".
            oneline += clsDef.BookInfo.revCd.Equals("개정") ? " 일부" + clsDef.BookInfo.revCd + "안" : clsDef.BookInfo.revCd + "안";
            addTitle(axHwpCtrl1, oneline);
            addPara(axHwpCtrl1, _sLawTitle + " 일부를 다음과 같이 개정한다.");

            // Article and byul sentences are read from the revision document, but buchick
            // sentences are read from the law document.
            gaeJotitle_re(axHwpCtrl1, gRoot.ChildNodes);
            gaeByul(axHwpCtrl1, gRoot);
            gaeBuchick(axHwpCtrl1, lawRoot);
        }

        private void gaeAdd(string s)
        {
            // Pieces of one sentence accumulate in _gaeLine until gaeFlush writes them together as
            // a single paragraph.
            _gaeLine.Append(s);
        }

        private void gaeFlush(IHwpObject axHwpCtrl1)
        {
            // An empty buffer writes nothing, so repeated calls add no empty paragraphs. The
            // buffer is reset in every case.
            if (_gaeLine.Length > 0) addPara(axHwpCtrl1, _gaeLine.ToString());
            _gaeLine.Length = 0;
        }

        /// <summary>
        /// 개정문 조문 문장 (FrmTXTFunc.gaeWordJotitle_re)
        /// </summary>
        private void gaeJotitle_re(IHwpObject axHwpCtrl1, XmlNodeList nodeList)
        {
            foreach (XmlNode child in nodeList)
            {
                if (child.NodeType != XmlNodeType.Element) break;

                // A node is handled here when its startcha equals _sRevCha and it is neither byul
                // nor buchick. Other nodes are only searched through.
                if (child.Attributes[clsDef.attr.startcha] != null
                    && child.Attributes[clsDef.attr.startcha].Value.Equals(_sRevCha)
                    && !child.Name.Contains(clsDef.elem.byul) && !child.Name.Equals(clsDef.elem.buchick))
                {
                    // The state is read from curstate when endcha is 9999 or when curstate
                    // contains del, and from createstate otherwise.
                    string sCur = cComm.getNodeAttVal(child, clsDef.attr.endcha).Equals("9999") ? clsDef.attr.curstate : clsDef.attr.createstate;
                    if (cComm.getNodeAttVal(child, clsDef.attr.curstate).Contains("del")) sCur = clsDef.attr.curstate;
                    string state = cComm.getNodeAttVal(child, sCur);

                    string cJotitle = cComm.getNodeAttVal(child, clsDef.attr.title);
                    string cGaeno = cComm.getNodeAttVal(child, clsDef.attr.contno);
                    string cGaebno = cComm.getNodeAttVal(child, clsDef.attr.contsubno);
                    string gJotitle = cComm.getNodeAttVal(child, clsDef.attr.f_title);
                    string gGaeno = cComm.getNodeAttVal(child, clsDef.attr.f_contno);
                    string gGaebno = cComm.getNodeAttVal(child, clsDef.attr.f_contsubno);
                    string sResult = cComm.contTitle(child, true) + " ";
                    bool bMove = false;
                    string josa;

                    // The previous sentence is flushed before this node's sentence starts, so two
                    // nodes never share a paragraph.
                    gaeFlush(axHwpCtrl1);
                    gaeAdd(sResult);

                    // Move, title, number and sub-number changes are chained. After the first
                    // change, bMove switches the next phrase's lead-in, so a title change alone
                    // starts with "의 제목을", while one after a move starts with " 제목을".
                    if (!cComm.getNodeAttVal(child, clsDef.attr.movefrom).Equals(""))
                    {
                        josa = cComm.getJosa(cComm.HNAME(child.Name), true);
                        gaeAdd(josa + " " + cComm.getNodeAttVal(child, clsDef.attr.movefrom) + "에서 " + cComm.getNodeAttVal(child, clsDef.attr.moveto) + "으로 이동하고, ");
                        bMove = true;
                    }
                    if (!cJotitle.Equals(gJotitle))
                    {
                        gaeAdd((bMove ? " 제목을 " : "의 제목을 ") + "“" + gJotitle + "”에서 “" + cJotitle + "”" + cComm.getJosa(cJotitle, false) + " 하고, ");
                        bMove = true;
                    }
                    if (!cGaeno.Equals(gGaeno))
                    {
                        gaeAdd((bMove ? " 번호를 " : "의 번호를 ") + "“" + gGaeno + "”에서 “" + cGaeno + "”" + cComm.getJosa(cGaeno, false) + " 하고, ");
                        bMove = true;
                    }
                    if (!cGaebno.Equals(gGaebno))
                    {
                        gaeAdd((bMove ? " 부속번호를 " : "의 부속번호를 ") + "“" + gGaebno + "”에서 “" + cGaebno + "”" + cComm.getJosa(cGaebno, false) + " 하고, ");
                        bMove = true;
                    }

                    // New and all-revised jo nodes get their full new text after the sentence.
                    // Delete states end the sentence with 삭제한다.
                    if (state.Equals(clsDef.stateVal.NEW))
                    {
                        gaeAdd("를 다음과 같이 신설한다.");
                        gaeFlush(axHwpCtrl1);
                        if (child.Name.Equals(clsDef.elem.jo)) gaeNewJo(axHwpCtrl1, child);
                    }
                    else if (state.Equals(clsDef.stateVal.delete) || state.Equals(clsDef.stateVal.deletemark))
                    {
                        gaeAdd("를 삭제한다.");
                        gaeFlush(axHwpCtrl1);
                    }
                    else if (state.Equals(clsDef.stateVal.allrevision))
                    {
                        gaeAdd("를 다음과 같이 한다.");
                        gaeFlush(axHwpCtrl1);
                        if (child.Name.Equals(clsDef.elem.jo)) gaeNewJo(axHwpCtrl1, child);
                    }
                    else if (state.Equals(clsDef.stateVal.revision) && child.Name.Equals(clsDef.elem.jo))
                    {
                        // A partially revised jo is described unit by unit from its gaejung. Other
                        // states, and revisions of non-jo nodes, just flush the sentence collected
                        // so far.
                        XmlNode gaejung = child.SelectSingleNode(clsDef.gElem.gaejung);
                        if (gaejung != null)
                        {
                            // 개정 내용(gaejung)을 조 이름으로 읽는다 (원문서는 바꾸지 않는다).
                            XmlNode jo = child.Clone();
                            jo.InnerXml = gaejung.InnerXml;
                            gaeJoEha(axHwpCtrl1, jo, bMove);
                        }
                        gaeFlush(axHwpCtrl1);
                    }
                    else gaeFlush(axHwpCtrl1);

                    // 조 아래는 개정문 대상이 없다.
                    if (child.Name.Equals(clsDef.elem.jo)) continue;
                }

                // Handled jo nodes are not descended into. Any other element is searched
                // recursively, and each recursion level flushes its last sentence before it
                // returns.
                if (child.HasChildNodes) gaeJotitle_re(axHwpCtrl1, child.ChildNodes);
            }
            gaeFlush(axHwpCtrl1);
        }

        // 신설/전부개정 조: 조 제목과 새 내용 (FrmTXTFunc.gaeWordJotitle_re_appendJoEha)
        private void gaeNewJo(IHwpObject axHwpCtrl1, XmlNode node)
        {
            // The new cont text is joined to the plain title and written as one insertion.
            XmlNode newNode = node.SelectSingleNode(clsDef.gElem.NEW);
            string body = contsText(newNode);
            addPara(axHwpCtrl1, cComm.contTitle(node, false) + " " + body);
        }

        /// <summary>
        /// 일부개정 조의 항·호·목·단 문장 (FrmTXTFunc.gaeWordJoEha): “옛말”을 “새말”로 하고, 신설·삭제·이동
        /// </summary>
        private void gaeJoEha(IHwpObject axHwpCtrl1, XmlNode node, bool bJoBeforeGaejung)
        {
            // At jo level no location is written because gaeJotitle_re has already put the jo
            // title into the sentence.
            string where = node.Name.Equals(clsDef.elem.jo) ? "" : gaeWhere(node);
            // 조의 한 항(번호 0)은 번호 없이 " 내용중 " (FrmTXTFunc.gaeWordJoEha)
            bool bOneHang = node.Name.Equals(clsDef.elem.hang) && cComm.getNodeAttVal(node, clsDef.attr.contno).Equals("0");

            // Only ghist entries with gbn chg become phrases, taken in document order.
            XmlNodeList ghists = node.SelectNodes(clsDef.gElem.ghist + "[@gbn=\"" + clsDef.gbnVal.chg + "\"]");
            for (int hcnt = 0; hcnt < ghists.Count; hcnt++)
            {
                XmlNode ghist = ghists.Item(hcnt);
                string sWordFrom = WebUtility.HtmlDecode(cComm.getNodeAttVal(ghist, "from").Trim());
                string sWordTo = WebUtility.HtmlDecode(cComm.getNodeAttVal(ghist, "to").Trim());

                // A full replacement of this unit ends the running sentence and writes the unit's
                // new content as its own paragraph.
                if (cComm.getNodeAttVal(ghist, "pos").Equals("전부개정"))
                {
                    gaeAdd(where + (node.HasChildNodes ? " 내용을" : cComm.getJosa(cComm.NodeHNAME(node.Name), true)) + " 다음과 같이 한다.");
                    gaeFlush(axHwpCtrl1);
                    XmlNode sin = node.SelectSingleNode(clsDef.gElem.cont_sin);
                    if (sin != null) addPara(axHwpCtrl1, xmlToText(sin.InnerXml));
                }
                else
                {
                    // Each change reads “from” plus josa, then “to” plus josa, then " 하고, ". Only
                    // the first change carries a prefix: " 내용중 " for a single hang numbered 0; at
                    // jo level, a space after a preceding move or title phrase and " 중 "
                    // otherwise; for a sub-unit, its location followed by " 중 ".
                    string sWord = "“" + sWordFrom + "”" + cComm.getJosa(sWordFrom, true) + " “" + sWordTo + "”" + cComm.getJosa(sWordTo, false);
                    if (hcnt == 0) gaeAdd((bOneHang ? " 내용중 " : where + ((bJoBeforeGaejung && where == "") ? " " : " 중 ")) + sWord + " 하고, ");
                    else gaeAdd(sWord + " 하고, ");
                }
            }

            //하위 항호목단 신설·삭제·이동
            foreach (XmlNode sub in node.ChildNodes)
            {
                // Only direct hang, ho, mok and dan children are examined here; deeper levels are
                // reached through the recursive call below.
                if (!sub.Name.Equals(clsDef.elem.hang) && !sub.Name.Equals(clsDef.elem.ho)
                    && !sub.Name.Equals(clsDef.elem.mok) && !sub.Name.Equals(clsDef.elem.dan)) continue;

                string jeongyong = cComm.NodeHNAME(sub.Name);
                // subNo is built from the current contno. For a moved unit, the old number comes
                // from f_contno.
                string subNo = " 제" + gujoNo(sub, cComm.getNodeAttVal(sub, clsDef.attr.contno)) + jeongyong;
                string gbn = cComm.getNodeAttVal(sub, clsDef.hangAtt.gbn);

                // An added unit ends the sentence and writes its new content, and a deleted unit
                // adds a phrase; neither is descended into. A moved unit adds its old-to-new
                // number phrase and, like an unchanged unit, is then searched for its own changes.
                if (gbn.Equals(clsDef.gbnVal.add))
                {
                    gaeAdd(subNo + cComm.getJosa(jeongyong, true) + " 다음과 같이 신설한다.");
                    gaeFlush(axHwpCtrl1);
                    XmlNode sin = sub.SelectSingleNode(clsDef.gElem.cont_sin);
                    if (sin != null) addPara(axHwpCtrl1, xmlToText(sin.InnerXml));
                    continue;
                }
                else if (gbn.Equals(clsDef.gbnVal.del) || gbn.Equals(clsDef.gbnVal.delmark))
                {
                    gaeAdd(subNo + cComm.getJosa(jeongyong, true) + " 삭제하고, ");
                    continue;
                }
                else if (gbn.Equals(clsDef.gbnVal.mov))
                {
                    gaeAdd(" 기존 제" + gujoNo(sub, cComm.getNodeAttVal(sub, clsDef.hangAtt.f_contno)) + jeongyong + cComm.getJosa(jeongyong, true)
                        + subNo + cComm.getJosa(jeongyong, false) + " 하고, ");
                }
                gaeJoEha(axHwpCtrl1, sub, true);
            }

            // 조의 마지막 "하고, " 를 "한다." 로 맺는다.
            if (node.Name.Equals(clsDef.elem.jo) && _gaeLine.ToString().EndsWith("하고, "))
            {
                // At jo level the trailing "하고, " is replaced, so "…X 하고, " ends as "…X 한다.".
                // Calls for sub-units leave the sentence open for the next phrase.
                _gaeLine.Length = _gaeLine.Length - "하고, ".Length;
                _gaeLine.Append("한다.");
            }
        }

        // 항·호·목·단 위치 문구: 제1항, 제1항 제2호 ...
        private string gaeWhere(XmlNode node)
        {
            // Only one parent level is added. A ho under a hang gives " 제", the hang number and
            // name, then " 제", the ho number and name; a grandparent is not included.
            string where = " 제" + gujoNo(node, cComm.getNodeAttVal(node, clsDef.attr.contno)) + cComm.NodeHNAME(node.Name);
            XmlNode parent = node.ParentNode;
            if (parent != null && !parent.Name.Equals(clsDef.elem.jo) && (parent.Name.Equals(clsDef.elem.hang) || parent.Name.Equals(clsDef.elem.ho) || parent.Name.Equals(clsDef.elem.mok)))
                where = " 제" + gujoNo(parent, cComm.getNodeAttVal(parent, clsDef.attr.contno)) + cComm.NodeHNAME(parent.Name) + where;
            return where;
        }

        // 항은 원문자, 목은 가나다, 나머지는 숫자 (FrmTXTFunc.gujoNo)
        private string gujoNo(XmlNode node, string contno)
        {
            try
            {
                // hang and mok numbers index _sHang and _sMok by contno. A non-numeric or
                // out-of-range contno falls to the catch and is returned as written.
                if (node.Name.Equals(clsDef.elem.hang)) return clsDef._sHang[Convert.ToInt32(contno)].ToString();
                if (node.Name.Equals(clsDef.elem.mok)) return clsDef._sMok[Convert.ToInt32(contno)].ToString();
                return contno;
            }
            catch
            {
                return contno;
            }
        }

        // 별표 개정문 (FrmTXTFunc.gaeWord_byul)
        private void gaeByul(IHwpObject axHwpCtrl1, XmlNode dcGLaw)
        {
            foreach (XmlNode tmp in dcGLaw.SelectNodes(clsDef.descendant + "byullist/byul"))
            {
                // Only byul entries started in BookInfo.revCha produce a sentence, with the state
                // chosen by endcha as in sinByul.
                if (cComm.getNodeAttVal(tmp, clsDef.attr.startcha) != clsDef.BookInfo.revCha) continue;
                string state = cComm.getNodeAttVal(tmp, clsDef.attr.endcha).Equals("9999")
                    ? cComm.getNodeAttVal(tmp, clsDef.attr.curstate) : cComm.getNodeAttVal(tmp, clsDef.attr.createstate);

                string title = cComm.contTitle(tmp, false);
                if (state == clsDef.stateVal.revision) addPara(axHwpCtrl1, string.Format("{0} 을 개정한다.", title));
                else if (state == clsDef.stateVal.NEW) addPara(axHwpCtrl1, string.Format("{0} 을 신설한다.", title));
                else if (state.Contains(clsDef.stateVal.delete) || state.Contains(clsDef.stateVal.allrevision)) addPara(axHwpCtrl1, string.Format("{0} 을 삭제한다.", title));
            }
        }

        // 부칙 개정문 (FrmTXTFunc.gaeWord_buchick): 부칙 제목 문장과 부칙 내용
        private void gaeBuchick(IHwpObject axHwpCtrl1, XmlNode dcLaw)
        {
            string xpath = "descendant::buchick[@startcha=\"" + clsDef.BookInfo.revCha + "\"]";
            foreach (XmlNode tmp in dcLaw.SelectNodes(xpath))
            {
                // The title loses escaped and literal angle brackets and is wrapped in quotation
                // marks.
                string tmpTitle = "“" + cComm.getNodeAttVal(tmp, clsDef.attr.title).Replace("&lt;", "").Replace("&gt;", "").Replace("<", "").Replace(">", "").Trim() + "”";
                string curstate = cComm.getNodeAttVal(tmp, clsDef.attr.curstate);
                // Only the all-revision and new states add an introduction sentence, but junWalk
                // writes the buchick body in every case, without a tree filter.
                if (curstate.Equals(clsDef.stateVal.allrevision))
                    addPara(axHwpCtrl1, string.Format("{0}을 다음과 같이 개정한다.", tmpTitle));
                else if (curstate.Equals(clsDef.stateVal.NEW))
                    addPara(axHwpCtrl1, string.Format("{0}을 다음과 같이 한다.", tmpTitle));

                junWalk(axHwpCtrl1, tmp, null);
            }
        }
        #endregion 개정문

        #region 개정안
        /// <summary>
        /// 개정안 (FrmTXTFunc.anWordCreate): 표지, 제·개정이유(서버 REA 파일), 개정문, 신구조문대비표를 쪽을 나눠 잇는다.
        /// </summary>
        public bool anHwp(IHwpObject axHwpCtrl1, string Law, string GLaw)
        {
            try
            {
                clsCommon.doc_root dcLaw = cComm.getDocRoot(Law);
                clsCommon.doc_root dcGLaw = cComm.getDocRoot(GLaw);
                // Only the law document is checked with canSinGu; the revision document is loaded
                // without a check.
                if (!cComm.canSinGu(dcLaw, clsDef.BookInfo.revCha, true, "개정안이")) return false;

                // The document is cleared directly, without a template. The title cover page is
                // skipped for PRIDENIX.
                axHwpCtrl1.Clear("1");

                //표지
                if (clsDef.site != clsDef.SiteList.PRIDENIX)
                {
                    string lngTitle = _sLawTitle;
                    lngTitle += clsDef.BookInfo.revCd.Equals("개정") ? " 일부" + clsDef.BookInfo.revCd + "(안)" : clsDef.BookInfo.revCd + "(안)";
                    addTitle(axHwpCtrl1, lngTitle);
                    axHwpCtrl1.Run("BreakPage");
                }

                //제개정이유
                string reaFile = cComm.fileDownLoadToPc(_sStateHisoryId, "REA");
                // The reasons file is looked up by _sStateHisoryId with the REA key. When the
                // download yields an empty path, that section and its page break are skipped.
                if (reaFile != string.Empty)
                {
                    axHwpCtrl1.MoveLastPage();
                    insertFile(axHwpCtrl1, reaFile);
                    axHwpCtrl1.MoveLastPage();
                    axHwpCtrl1.Run("BreakPage");
                }

                //개정문
                clsDef.crtDoc = "GAE";
                // crtDoc is switched before each section, matching what gaeHwp and sinHwp set. The
                // comparison table always shows differences here.
                gaeBody(axHwpCtrl1, dcLaw.root, dcGLaw.root);
                axHwpCtrl1.MoveLastPage();
                axHwpCtrl1.Run("BreakPage");

                //신구조문대비표
                clsDef.crtDoc = "SIN";
                sinBody(axHwpCtrl1, dcGLaw.root, true);

                axHwpCtrl1.MoveFirstPage();
                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
        }
        #endregion 개정안

        #region 연혁별 신구조문대비표
        /// <summary>
        /// 고른 연혁들(where: "(101,105)")의 신구조문대비표를 한 표로 만든다 (FrmTXTFunc.makeSinGuHistory).
        /// 첫 칸은 현행(옛 글), 다음 칸부터 연혁마다 새 글, 끝 칸은 비고.
        /// </summary>
        public void makeSinGuHistory(IHwpObject axHwpCtrl1, string bookid, string stateHistryId, string GLaw, string where)
        {
            try
            {
                axHwpCtrl1.Clear("1");

                string strSQL = string.Format("select bookid AS ID, statehistoryid, updt,statecd from tb_lm_statehistory a,tb_lm_state b where a.statehistoryid in {0} and a.stateid = b.stateid order by a.statehistoryid", where);
                clsCommon.doc_root root = cComm.getDocRoot(cComm.getXmlDataFromDB(strSQL));
                XmlNodeList xml_itemList = root.root.SelectNodes("descendant::item");

                // history_cnt counts the current column plus one per returned item. With two items
                // it is 3, giving headers [현 행, item1, item2, 비 고] in an array of four and three
                // documents.
                int history_cnt = xml_itemList.Count + 1;
                string[] sArticleHistory = new string[history_cnt + 1];
                clsCommon.doc_root[] glaw_doc = new clsCommon.doc_root[history_cnt];

                sArticleHistory[0] = "현 행";
                glaw_doc[0] = cComm.getDocRoot(GLaw);
                for (int idx = 1; idx < history_cnt; idx++)
                {
                    XmlNode item = xml_itemList[idx - 1];
                    sArticleHistory[idx] = item.SelectSingleNode("STATECD").InnerText;
                    // A state code "현행" is shown as "개 정".
                    if (sArticleHistory[idx] == "현행") sArticleHistory[idx] = "개 정";

                    string historyId = item.SelectSingleNode("STATEHISTORYID").InnerText;
                    // The history matching stateHistryId reuses the GLaw text already passed in;
                    // the others are fetched by id.
                    if (historyId.Equals(stateHistryId)) glaw_doc[idx] = cComm.getDocRoot(GLaw);
                    else glaw_doc[idx] = cComm.getDocRoot(cComm.streamToStr(cXml.getGAlveLix(historyId)));
                }
                sArticleHistory[history_cnt] = "비 고";

                // 연혁이 여럿이면 A3 가로
                if (history_cnt > 2)
                {
                    // With more than one history the paper becomes 297×420 mm in landscape,
                    // keeping the current margins. With a single history the page is only turned
                    // to landscape.
                    int paperWidth, paperHeight, land, topM, botM, leftM, rightM, headerLen, footerLen, gutterLen;
                    axHwpCtrl1.getPeperInfo(out paperWidth, out paperHeight, out land, out topM, out botM, out leftM, out rightM, out headerLen, out footerLen, out gutterLen);
                    axHwpCtrl1.setPeperInfo(clsCommon.mmToIntHWPUNIT(297), clsCommon.mmToIntHWPUNIT(420), 1, topM, botM, leftM, rightM, headerLen, footerLen, gutterLen);
                }
                else axHwpCtrl1.landscape(1);

                addTitle(axHwpCtrl1, _sLawTitle + " 신·구조문대비표");

                // 구조(bcontid)별로 연혁마다의 XML 을 모은다 (FrmTXTFunc.fillDtJo)
                List<string> keys = new List<string>();
                Dictionary<string, int[]> order = new Dictionary<string, int[]>();
                Dictionary<string, string[]> xmls = new Dictionary<string, string[]>();
                for (int i = 0; i < history_cnt; i++)
                {
                    // Each document fills its own column index i in the shared key, order and xml
                    // maps.
                    historyNodes(glaw_doc[i].root, i, history_cnt, _sRevCha, keys, order, xmls);
                }
                // Keys are ordered by comparing their position arrays element by element. When one
                // array is a prefix of the other, they compare as equal.
                keys.Sort((a, b) =>
                {
                    int[] x = order[a], y = order[b];
                    for (int k = 0; k < x.Length && k < y.Length; k++)
                        if (x[k] != y[k]) return x[k].CompareTo(y[k]);
                    return 0;
                });

                List<sinRow> rows = new List<sinRow>();
                sinRow headRow = new sinRow(sArticleHistory);
                for (int i = 0; i < headRow.align.Length; i++) headRow.align[i] = "1";
                rows.Add(headRow);

                foreach (string key in keys)
                {
                    string[] titles = new string[history_cnt + 1];
                    string[] bodies = new string[history_cnt + 1];
                    string comments = string.Empty;
                    bool titleOnly = true;
                    for (int i = 0; i < history_cnt; i++)
                    {
                        string xml = xmls[key][i];
                        // A structure missing from a history shows the placeholder in the current
                        // column and stays blank in history columns.
                        if (string.IsNullOrEmpty(xml))
                        {
                            titles[i] = i == 0 ? sinsul() : "";
                            bodies[i] = i == 0 ? sinsul() : "";
                            continue;
                        }
                        XmlNode node = cComm.getDocRoot(xml).root;
                        titles[i] = cComm.contTitle(node, false);
                        // Only jo nodes produce a body row. If no column holds a jo for this key,
                        // the key gets a title row alone.
                        if (node.Name.Equals(clsDef.elem.jo))
                        {
                            titleOnly = false;
                            // The current column reads the old side, and each history column reads
                            // the new side.
                            bodies[i] = bodyText(node.SelectSingleNode(i == 0 ? clsDef.gElem.old : clsDef.gElem.NEW));
                        }
                        XmlNode comm = node.SelectSingleNode(clsDef.elem.comment);
                        // Comments come only from history columns. Each is prefixed with its
                        // column header and placed in the remark cell of the body row.
                        if (comm != null && i != 0 && comm.InnerText != "")
                            comments = comments + sArticleHistory[i] + ":" + comm.InnerText + "\r\n";
                    }
                    titles[history_cnt] = "";
                    rows.Add(new sinRow(titles));
                    if (!titleOnly)
                    {
                        bodies[history_cnt] = comments;
                        rows.Add(new sinRow(bodies));
                    }
                }

                sinTable(axHwpCtrl1, rows, "sinHistory");
                // Differences are always marked in this table.
                axHwpCtrl1.t0String(true, true);
                axHwpCtrl1.MoveFirstPage();
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        // 이번 차수(revCha)에 만들어진 편장절관조를 bcontid(없으면 contid) 로 모은다.
        private void historyNodes(XmlNode node, int i, int history_cnt, string revCha, List<string> keys, Dictionary<string, int[]> order, Dictionary<string, string[]> xmls)
        {
            // Content-level elements, old, new and comment end the recursion, so only structure
            // elements are searched.
            if (node.NodeType != XmlNodeType.Element) return;
            if (node.Name.Equals(clsDef.elem.hang) || node.Name.Equals(clsDef.elem.ho) || node.Name.Equals(clsDef.elem.mok) || node.Name.Equals(clsDef.elem.dan)
                || node.Name.Equals(clsDef.gElem.old) || node.Name.Equals(clsDef.gElem.NEW) || node.Name.Equals(clsDef.elem.cont) || node.Name.Equals(clsDef.elem.comment))
                return;

            // pyun, jang, jeol, gwan and jo elements that started in revCha and are not under an
            // iban parent are collected.
            if (node.ParentNode != null && !node.ParentNode.Name.Contains("iban")
                && (node.Name.Equals(clsDef.elem.pyun) || node.Name.Equals(clsDef.elem.jang) || node.Name.Equals(clsDef.elem.jeol) || node.Name.Equals(clsDef.elem.gwan) || node.Name.Equals(clsDef.elem.jo))
                && cComm.getNodeAttVal(node, clsDef.attr.startcha).Equals(revCha))
            {
                string bcontid = cComm.getNodeAttVal(node, clsDef.attr.bcontid);
                // The key is bcontid, or contid when bcontid is 0 or empty, so the same structure
                // from different histories lands in one row.
                if (bcontid.Equals("0") || bcontid.Equals("")) bcontid = cComm.getNodeAttVal(node, clsDef.attr.contid);
                // The first document to report a key fixes its position through
                // FindParentNodeJoEsang and creates its slot array. A later node with the same key
                // in the same document overwrites the earlier XML.
                if (!xmls.ContainsKey(bcontid))
                {
                    keys.Add(bcontid);
                    order[bcontid] = cComm.FindParentNodeJoEsang(node);
                    xmls[bcontid] = new string[history_cnt];
                }
                xmls[bcontid][i] = node.OuterXml;
            }

            foreach (XmlNode child in node.ChildNodes)
                historyNodes(child, i, history_cnt, revCha, keys, order, xmls);
        }
        #endregion 연혁별 신구조문대비표
    }
}
