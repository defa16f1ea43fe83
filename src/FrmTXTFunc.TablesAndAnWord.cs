/*
 * Builds law-revision report documents and the tables inside them in a TX Text Control editor. The
 * table helpers fill the last row of a table from plain text or from XML/HTML fragments converted
 * to RTF, apply border and background formats, and rescale HTML tables by loading them into a text
 * control and resizing columns in proportion. fill_dtRevJosub walks a law XML tree recursively and
 * adds rows to a DataTable built by make_dtRevJosub, folding runs of unchanged sibling units into
 * one range row. The document builders reset their target control and append content in a fixed
 * order. Several steps use textControl1 or textControl2 as shared work areas whose contents are
 * replaced on each use.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Net.Http;
using TXTextControl;
using HwpObjectLib;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DevComponents.AdvTree;

namespace AlveLix
{
    /// <summary>
    /// 텍스트 문서(컨트롤) 관련 기능
    /// </summary>
    public partial class FrmTXTFunc : Form
    {
        #region 개정안리포트생성
        #region 조문컬럼생성(노드가 아닌, 컬럼)
        /// <summary>
        /// 조문컬럼생성(노드가 아닌, 컬럼)
        /// </summary>
        /// <param name="TX"></param>
        /// <param name="myTable"></param>
        /// <param name="joTitle"></param>
        /// <param name="strArray1"></param>
        /// <param name="addRow"></param>
        private void insertTableColumn(TXTextControl.TextControl TX, TXTextControl.Table myTable, bool joTitle, string[] strArray1, bool addRow, string[] underLine, string[] center)
        {
            // Null entries become "" so the ToLower and Contains calls below never see null.
            // strArray1 needs at least two elements because index 1 is read next, and underLine
            // and center need an entry for every index except the last.
            for (int i = 0; i < strArray1.Length; i++)
                if (strArray1[i] == null) strArray1[i] = "";
            bool movedLaw = false;
            // When the second value carries the "에서 이동)" marker, the loop later gives the first
            // character of the first two cells a dotted heavy underline.
            if (strArray1[1].Contains("에서 이동)")) movedLaw = true;
            if (addRow)
            {
                // With addRow, the caret goes just before the column-3 cell of the current last
                // row, and one row is added after it. The new row becomes the last row, which the
                // loop below fills, so the table must have at least three columns here.
                TableCell tmpCell1 = myTable.Cells.GetItem(myTable.Rows.Count, 3);
                TXTextControl.InputPosition inPos1 = new TXTextControl.InputPosition(tmpCell1.Start - 1);
                TX.InputPosition = inPos1;
                if (!myTable.Rows.Add(TableAddPosition.After, 1))
                    clsCommon.WMsg("row insert error");
            }

            for (int i = 0; i < strArray1.Length; i++)
            {
                // Value i always lands in column i+1 of the last row, so the table needs at least
                // strArray1.Length columns. For example, three values fill columns 1 and 2 through
                // the markup/plain-text branch and column 3 through the last-column branch.
                TableCell tmpCell = myTable.Cells.GetItem(myTable.Rows.Count, i + 1);
                string paraType = clsDef.PARASTYPE.tableBody;
                int topWidth = 0;
                if (joTitle)
                {
                    topWidth = 1;
                    paraType = clsDef.PARASTYPE.tableTitle;
                }
                // Left and right borders are width 1, the bottom border is 0, and the top border
                // is 1 only for title rows, so stacked body rows draw one line between cells
                // instead of two.
                tmpCell.CellFormat = getCellBorderFormat(topWidth, 0, 1, 1);
                if (strArray1[i] == null) strArray1[i] = "";
                if (i < strArray1.Length - 1)
                {
                    // A value counts as markup if it has a cont_gu or cont_sin tag, a full HTML
                    // document with closing body and html tags, or a jo element that also closes a
                    // cont element. Matching is case-insensitive through ToLower; everything else
                    // is written as plain text.
                    if (strArray1[i].ToLower().Contains("<cont_gu>") || strArray1[i].ToLower().Contains("<cont_sin>")
                        || (strArray1[i].ToLower().Contains("</html>") && strArray1[i].ToLower().Contains("</body>"))
                        || (strArray1[i].ToLower().Contains("<jo>") && strArray1[i].ToLower().Contains("</jo>") && strArray1[i].ToLower().Contains("</cont>"))
                        )
                    {
                        string rtf = string.Empty;
                        // For cont_gu/cont_sin fragments, color tags are rewritten first. The
                        // fragment then becomes the inner XML of a clone of the root from
                        // getDocRoot, so that root is not altered, and its first child is
                        // converted at the cell's width using textControl2 as the work control.
                        if (strArray1[i].ToLower().Contains("<cont_gu>") || strArray1[i].ToLower().Contains("<cont_sin>"))
                        {
                            string replaceStr = strArray1[i];
                            replaceStr = cComm.replaceColorTag(replaceStr, true, false);
                            clsCommon.doc_root dr = cComm.getDocRoot(replaceStr);
                            XmlNode node = dr.root.Clone();
                            node.InnerXml = replaceStr;
                            rtf = contNodeToRtf(textControl2, node.FirstChild, tmpCell.Width);
                        }
                        else if (strArray1[i].ToLower().Contains("<jo>") && strArray1[i].ToLower().Contains("</jo>"))
                        {
                            // jo fragments are converted from the whole root by joNodeToRtf. Any
                            // other markup goes through getRtfByHTML.
                            string replaceStr = strArray1[i];
                            replaceStr = cComm.replaceColorTag(replaceStr, true, false);
                            clsCommon.doc_root dr5 = cComm.getDocRoot(replaceStr);
                            rtf = joNodeToRtf(textControl2, dr5.root, tmpCell.Width);
                        }
                        else
                            rtf = getRtfByHTML(textControl2, strArray1[i], tmpCell.Width);

                        // The cell is selected so that loading replaces its content with the RTF.
                        // It is then selected again so the table-body style and the white body
                        // cell format cover everything that was loaded.
                        tmpCell.Select();
                        TX.Selection.Load(rtf, TXTextControl.StringStreamType.RichTextFormat);
                        tmpCell.Select();
                        setParagraphStyle4singu(TX.Selection, clsDef.PARASTYPE.tableBody);
                        tmpCell.CellFormat = (getCellFormat(clsDef.PARASTYPE.tableBody));

                        // Start - 1 + Length - 1 addresses the cell's last character. If that is a
                        // paragraph break "\r\n" left by the loaded RTF, it is cleared so the cell
                        // does not end with an empty line.
                        TXTextControl.InputPosition inpositon = new TXTextControl.InputPosition(tmpCell.Start - 1 + tmpCell.Length - 1);
                        TX.InputPosition = inpositon;   //끝에 커서이동
                        TX.Select(tmpCell.Start - 1 + tmpCell.Length - 1, 1);
                        if (TX.Selection.Text == "\r\n") TX.Selection.Text = "";
                    }
                    else
                    {
                        // Any exception while setting plain text is swallowed; the cell keeps its
                        // earlier content and styling still runs.
                        try
                        {
                            tmpCell.Text = strArray1[i];
                        }
                        catch { }

                        tmpCell.Select();
                        // Both spacings of the placeholder text "(신 설)" get the tableBody4sinsul
                        // style; all other plain text uses paraType, the title style for title
                        // rows or the body style otherwise.
                        if ((tmpCell.Text == "( 신 설 )") || (tmpCell.Text == "(신 설)"))
                            setParagraphStyle(TX.Selection, clsDef.PARASTYPE.tableBody4sinsul);
                        else
                            setParagraphStyle(TX.Selection, paraType);
                    }

                    // Only the value "1" turns on the underline or the centering; any other string
                    // leaves the cell unchanged.
                    if (underLine[i] == "1")
                    {
                        tmpCell.Select();
                        TX.Selection.Underline = TXTextControl.FontUnderlineStyle.SingleDottedHeavy;
                    }
                    if (center[i] == "1")
                    {
                        tmpCell.Select();
                        TX.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
                    }
                }
                else
                {
                    // The last column is always written as plain text, never parsed as markup,
                    // never bolded, and not looked up in underLine or center.
                    tmpCell.Text = strArray1[i];
                    tmpCell.Select();
                    setParagraphStyle4singu(TX.Selection, clsDef.PARASTYPE.tableBody);
                    TX.Selection.Bold = false;
                    tmpCell.CellFormat = getCellFormat(clsDef.PARASTYPE.tableBody);
                }

                // For title rows this replaces the cell format set above in every column, the last
                // one included, with the beige, vertically centered title format.
                if (joTitle) tmpCell.CellFormat = getCellFormat(paraType);

                // DoEvents pumps pending window messages between cells so the editor keeps
                // repainting during long fills. Other UI event handlers can run at these points.
                Application.DoEvents();

                if (movedLaw && i < 2)
                {
                    // Only one character, the first of the cell, is selected and underlined.
                    TX.Select(tmpCell.Start - 1, 1);
                    TX.Selection.Underline = TXTextControl.FontUnderlineStyle.SingleDottedHeavy;
                }
                Application.DoEvents();
            }
            Application.DoEvents();
        }
        #endregion 조문컬럼생성(노드가 아닌, 컬럼)

        #region 셀 경계선 서식 가져오기
        /// <summary>
        /// 셀 경계선 서식 가져오기
        /// </summary>
        /// <param name="topWidth"></param>
        /// <param name="bottomWidth"></param>
        /// <param name="leftWidth"></param>
        /// <param name="rightWidth"></param>
        /// <returns></returns>
        internal TableCellFormat getCellBorderFormat(int topWidth, int bottomWidth, int leftWidth, int rightWidth)
        {
            // Only the four border widths are set; every other property keeps the TableCellFormat
            // defaults.
            TableCellFormat cellFormat = new TableCellFormat();

            cellFormat.LeftBorderWidth = leftWidth;
            cellFormat.RightBorderWidth = rightWidth;
            cellFormat.TopBorderWidth = topWidth;
            cellFormat.BottomBorderWidth = bottomWidth;

            return cellFormat;
        }
        #endregion 셀 경계선 서식 가져오기

        #region 셀 서식 가져오기
        /// <summary>
        /// 셀 서식 가져오기
        /// </summary>
        /// <param name="paraType"></param>
        /// <returns></returns>
        private TableCellFormat getCellFormat(string paraType)
        {
            // Title cells get a beige background and center alignment; body and tableBody4sinsul
            // cells get white and top alignment. Both get the same mmTotwip(2) text distance on
            // all four sides. Any other paraType returns a format with only defaults.
            TableCellFormat cellFormat = new TableCellFormat();

            if (paraType.Equals(clsDef.PARASTYPE.tableTitle))
            {
                cellFormat.VerticalAlignment = TXTextControl.VerticalAlignment.Center;
                cellFormat.BackColor = System.Drawing.Color.Beige;
                cellFormat.TopTextDistance = mmTotwip(2);
                cellFormat.BottomTextDistance = mmTotwip(2);
                cellFormat.LeftTextDistance = mmTotwip(2);
                cellFormat.RightTextDistance = mmTotwip(2);
            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableBody) || paraType.Equals(clsDef.PARASTYPE.tableBody4sinsul))
            {
                cellFormat.VerticalAlignment = TXTextControl.VerticalAlignment.Top;
                cellFormat.BackColor = System.Drawing.Color.White;
                cellFormat.TopTextDistance = mmTotwip(2);
                cellFormat.BottomTextDistance = mmTotwip(2);
                cellFormat.LeftTextDistance = mmTotwip(2);
                cellFormat.RightTextDistance = mmTotwip(2);
            }

            return cellFormat;
        }
        #endregion 셀 서식 가져오기

        #region htMLtABLE -> rtf 변환
        /// <summary>
        /// htMLtABLE -> rtf 변환
        /// </summary>
        /// <param name="TX"></param>
        /// <param name="html"></param>
        /// <param name="currentCellwidth">셀너비(mm)</param>
        /// <returns></returns>
        private string getTableRtf(TXTextControl.TextControl TX, string html, int currentCellwidth)
        {
            // Delegates with the same value for both widths. The result is the rescaled table as
            // RTF, or an empty string if tableWidthReduce caught an exception.
            return tableWidthReduce(TX, html, currentCellwidth, currentCellwidth);
        }
        /// <summary>
        /// htMLtABLE -> rtf 변환
        /// </summary>
        /// <param name="TX"></param>
        /// <param name="html"></param>
        /// <param name="paraType"></param>
        /// <returns></returns>
        private string getTableRtf(TXTextControl.TextControl TX, string html, string paraType)
        {
            string returnRtf = string.Empty;
            // TX serves as the work area, so its earlier content is lost. The "&nbsp;" entities
            // are deleted outright, not turned into spaces, before the HTML is loaded.
            TX.ResetContents();
            html = html.Replace("&nbsp;", "");
            // The target width is fixed at 8910, and tableWidthReduce takes a further mmTotwip(5)
            // off it. The resulting RTF is loaded back into TX for the indent work below.
            returnRtf = tableWidthReduce(TX, html, 8910, 8910);
            TX.Load(returnRtf, StringStreamType.RichTextFormat);
            A4PageSetting(TX, false);


            // The shift applied to the table is the left indent of the paragraph style for
            // paraType; firstHang replaces it with mmTotwip(5).
            ParagraphStyle style = getParagrapStyle(paraType);
            int leftIndent = style.ParagraphFormat.LeftIndent;

            bool firtHang = paraType == clsDef.PARASTYPE.firstHang;
            if (firtHang)
            {
                leftIndent = mmTotwip(5);
            }
            foreach (TXTextControl.Table table in TX.Tables)
            {
                // Every table in the control gets the same ID, 11.
                table.ID = 11;
                // Row and Column are used as indices directly and start at 1, so the array has one
                // extra row and column and index 0 stays unused.
                int[,] leftIndets = new int[table.Rows.Count + 1, table.Columns.Count + 1];

                // The first pass records each cell's paragraph left indent before any cell
                // position changes.
                foreach (TableCell tableCell in table.Cells)
                {
                    tableCell.Select();
                    leftIndets[tableCell.Row, tableCell.Column] = TX.Selection.ParagraphFormat.LeftIndent;
                }

                foreach (TableCell tableCell in table.Cells)
                {
                    bool isFirstColumn = tableCell.Column == 1;
                    if (isFirstColumn)
                    {
                        // Only first-column cells move: Position grows by leftIndent, which shifts
                        // the table right. For example, an indent of 400 moves a first cell at
                        // position 0 to 400.
                        tableCell.Position = tableCell.Position + leftIndent;
                    }

                    tableCell.Select();
                    // The second pass writes back each cell's recorded indent, so each paragraph
                    // indent ends as it was before the move.
                    TX.Selection.ParagraphFormat.LeftIndent = leftIndets[tableCell.Row, tableCell.Column];

                }
            }
            // TX keeps the adjusted document after saving, as well as returning it as RTF.
            TX.Save(out returnRtf, StringStreamType.RichTextFormat);
            return returnRtf;
        }
        #endregion htMLtABLE -> rtf 변환

        #region 표의 폭을 적절히 설정
        /// <summary>
        /// 표의 폭을 적절히 설정
        /// </summary>
        /// <param name="TX"></param>
        /// <param name="html"></param>
        /// <param name="currentCellwidth"></param>
        /// <param name="colwidth"></param>
        /// <returns></returns>
        internal string tableWidthReduce(TXTextControl.TextControl TX, string html, int currentCellwidth, int colwidth)
        {
            string rtf = string.Empty;
            try
            {
                // The target is the given width minus mmTotwip(5), so the scaled table ends
                // somewhat narrower than the cell that will hold it.
                int newWidth = currentCellwidth - mmTotwip(5);      //표의 폭을 다소 줄인다( 클수 있기 때문)

                TX.ResetContents();
                // Loading the HTML replaces whatever TX held.
                TX.Load(html, TXTextControl.StringStreamType.HTMLFormat);

                foreach (TXTextControl.Table table in TX.Tables)
                {
                    int origTableWidth = getTableWidth(TX, table.ID);
                    foreach (TXTextControl.TableColumn tableColumn in table.Columns)
                    {
                        // Each column keeps its share of the table width. Example: columns of 3000
                        // and 6000 (total 9000) with newWidth 8000 become 3000*8000/9000 = 2666
                        // and 6000*8000/9000 = 5333, because integer division truncates. A table
                        // width of 0 throws, and the catch below handles it.
                        tableColumn.Width = (tableColumn.Width * newWidth) / origTableWidth;
                    }
                }

                foreach (TXTextControl.Table table in TX.Tables)
                {
                    int origTableWidth = getTableWidth(TX, table.ID);
                }
                TX.Save(out rtf, StringStreamType.RichTextFormat);
            }
            catch (Exception ex)
            {
                // On any exception the message is shown and the method returns rtf, which is still
                // empty unless Save already ran.
                clsCommon.WMsg(ex.ToString(), "tableWidthReduce");
            }
            return rtf;
        }
        #endregion 표의 폭을 적절히 설정

        /// <summary>
        /// 표의 폭을 적절히 설정
        /// </summary>
        /// <param name="html"></param>
        /// <param name="currentCellwidth"></param>
        /// <returns></returns>
        internal string hwpTableWidthReduce(string html, int currentCellwidth)
        {
            // Adds word-wrap and word-break rules to inline style attributes, in both their quoted
            // and unquoted forms. It also maps the listed font family names to 굴림체; the two-name
            // list is replaced first, so it becomes a single 굴림체 rather than a repeated pair.
            string replaceStr = html;
            replaceStr   = replaceStr.Replace("style='border", "style='word-wrap:break-word;word-break:break-all; border").
                                      Replace("style=border", "style=word-wrap:break-word;word-break:break-all; border").
                                      Replace("휴먼명조,한컴돋움", "굴림체").
                                      Replace("휴먼명조", "굴림체").
                                      Replace("한컴돋움", "굴림체");

            try
            {

                // The width margin is 6 in portrait and 2 when clsDef.LANDSCAPE is set, each
                // converted through mmTotwip.
                int margin = 6;
                if (clsDef.LANDSCAPE) margin = 2;
                int newWidth = currentCellwidth - mmTotwip(margin);      //표의 폭을 다소 줄인다( 클수 있기 때문)

                int origTableWidth = 0;

                // textControl1 is used only to measure the table with ID 0; its earlier content is
                // replaced. The rewrite itself is done on the HTML string by
                // cComm.hwpTableWidthReduce, using the original and target widths.
                textControl1.ResetContents();
                textControl1.Load(replaceStr, TXTextControl.StringStreamType.HTMLFormat);
                origTableWidth = getTableWidth(textControl1, 0);

                return cComm.hwpTableWidthReduce(replaceStr, origTableWidth, newWidth);
            }
            catch (Exception)
            {
                // On failure the caller still gets the style- and font-substituted HTML, not the
                // unchanged input.
                return replaceStr;
            }
        }

        #region 셀병합
        /// <summary>
        /// 셀병합
        /// </summary>
        /// <param name="table"></param>
        /// <param name="mergeStartCell"></param>
        /// <param name="mergeEndCell"></param>
        private void mergeCells(TXTextControl.Table table, TXTextControl.TableCell mergeStartCell
                                                        , TXTextControl.TableCell mergeEndCell)
        {
            //셀을 선택하고 병합한다
            table.Select(mergeStartCell.Row, mergeStartCell.Column
                       , mergeEndCell.Row, mergeEndCell.Column);

            // Merges the rectangle selected just above, whose corners are the Row and Column of
            // the start and end cells.
            table.MergeCells();
        }
        #endregion 셀병합
        #endregion 개정안리포트생성

        #region 조문 단위 항,호,목 변경
        /// <summary>
        /// Walks the XML tree depth first and adds to dtRevJosub one row per matching unit, with
        /// four position numbers from FindParentNodeJosub plus old and new markup. The return value
        /// tells the caller where to resume among the siblings: when a run of unchanged siblings is
        /// folded into one range row, the last node consumed is returned. The parent's loop then
        /// continues from that node's NextSibling instead of visiting the consumed siblings again.
        /// </summary>
        private XmlNode fill_dtRevJosub(ref DataTable dtRevJosub, XmlNode node)
        {
            // Four positions, in the same order as the hang, ho, mok and dan columns of
            // make_dtRevJosub.
            int[] contNos = new int[4];
            string strValue = string.Empty;
            string olds = string.Empty;
            string news = string.Empty;
            try
            {
                // A row is produced only for a gaejung element whose first child is cont, or for a
                // hang, ho, mok or dan element. Any other node just has its children walked.
                if (node.NodeType == XmlNodeType.Element
                    && (   (node.Name.Equals(clsDef.gElem.gaejung)
                                && node.FirstChild.Name.Equals(clsDef.elem.cont))
                    || (node.Name.Equals(clsDef.elem.hang))
                    || (node.Name.Equals(clsDef.elem.ho))
                    || (node.Name.Equals(clsDef.elem.mok))
                    || (node.Name.Equals(clsDef.elem.dan))))
                {
                    olds = string.Empty;    //기존
                    news = string.Empty;
                    contNos = cComm.FindParentNodeJosub(node);
                    string gaejungno = string.Empty;
                    string hmg = string.Empty;
                    string tmp = "에서 이동";

                    bool image = true;
                    // image stays true, which skips the run detection, unless filecd is empty and
                    // BOIGI is off; in that case it is the result of isExistSubGaeJung for this
                    // node.
                    if (clsDef.filecd == string.Empty && !clsDef.BOIGI)
                        image = isExistSubGaeJung(node);    //보기전용

                    if (!image)
                    {
                        XmlNode next = node.NextSibling;
                        XmlNode oldnode = node;
                        if (next != null)
                        {
                            // Scans forward until a ghist sibling, the end, or a sibling that has
                            // its own sub-revision. Each unchanged sibling passed adds a row with
                            // empty old and new text, and oldnode tracks the last one.
                            for (; next != null && !next.Name.Equals(clsDef.gElem.ghist); next = next.NextSibling)
                            {
                                if (isExistSubGaeJung(next))
                                {
                                    break;
                                }
                                else	//중지개정이 아닌경우
                                {
                                    contNos = cComm.FindParentNodeJosub(next);
                                    dtRevJosub.Rows.Add(new object[] { contNos[0], contNos[1], contNos[2], contNos[3], "", "" });

                                }
                                oldnode = next;
                            }

                            // cur and old are the contno of the first and last unit in the run;
                            // equal values mean no run was found and node is not advanced.
                            string cur = cComm.getNodeAttVal(node, clsDef.attr.contno);
                            string old = cComm.getNodeAttVal(oldnode, clsDef.attr.contno);

                            if (cur != old)
                            {
                                string typename = string.Empty;
                                if (node.Name.Equals(clsDef.elem.hang))
                                {
                                    // For hang and mok the contno values index clsDef._sHang and
                                    // clsDef._sMok to get the displayed number; ho and dan use the
                                    // raw number.
                                    typename = "항"; cur = clsDef._sHang[Convert.ToInt32(cur)].ToString();
                                    old = clsDef._sHang[Convert.ToInt32(old)].ToString();
                                }
                                else if (node.Name.Equals(clsDef.elem.ho)) typename = "호";
                                else if (node.Name.Equals(clsDef.elem.mok))
                                {
                                    typename = "목"; cur = clsDef._sMok[Convert.ToInt32(cur)].ToString();
                                    old = clsDef._sMok[Convert.ToInt32(old)].ToString();
                                }
                                else if (node.Name.Equals(clsDef.elem.dan)) typename = "단";

                                // Two listed sites use the "부터 … 까지" range wording; every other
                                // site uses "내지". Example: a hang run from contno 2 to 4 yields
                                // "제X항부터 제Y항까지 (생 략)", with X and Y taken from _sHang[2] and
                                // _sHang[4].
                                if (clsDef.site == clsDef.SiteList.GALNENO || clsDef.site == clsDef.SiteList.PRIDENIX)
                                {
                                    olds = string.Format("제{0}{1}부터 제{2}{1}까지 (생 략)", cur, typename, old);
                                    news = string.Format("제{0}{1}부터 제{2}{1}까지 (현행과 같음)", cur, typename, old);
                                }
                                else
                                {
                                    olds = string.Format("제{0}{1} 내지 제{2}{1} (생 략)", cur, typename, old);
                                    news = string.Format("제{0}{1} 내지 제{2}{1} (현행과 같음)", cur, typename, old);
                                }

                                // The range text goes into the row added for the last unchanged
                                // sibling, so the whole run appears in the table as one described
                                // row.
                                dtRevJosub.Rows[dtRevJosub.Rows.Count - 1]["old"] = olds;
                                dtRevJosub.Rows[dtRevJosub.Rows.Count - 1]["new"] = news;

                                // Processing continues with the sibling where the scan stopped,
                                // which may be null or a ghist node.
                                node = next;
                            }
                        }
                    }

                    // A null or ghist node is returned as is. With null the parent's loop ends;
                    // with ghist it resumes after that node.
                    if (node == null || node.Name.Equals(clsDef.gElem.ghist)) return node;
                    contNos = cComm.FindParentNodeJosub(node);

                    //항호목단 변경이면
                    if (node.Name.Equals(clsDef.elem.hang))
                    {
                        // gaejungno is the unit's f_contno attribute, the number written into the
                        // "(제N…에서 이동)" suffix for moved units; hang and mok numbers go through the
                        // same lookups as above.
                        gaejungno = clsDef._sHang[Convert.ToInt32(cComm.getNodeAttVal(node, clsDef.hangAtt.f_contno))].ToString();
                        hmg = "항";
                    }
                    else if (node.Name.Equals(clsDef.elem.mok))
                    {
                        gaejungno = clsDef._sMok[Convert.ToInt32(cComm.getNodeAttVal(node, clsDef.hangAtt.f_contno))].ToString();
                        hmg = "목";
                    }
                    else if (node.Name.Equals(clsDef.elem.ho))
                    {
                        gaejungno = cComm.getNodeAttVal(node, clsDef.hangAtt.f_contno);
                        hmg = "호";
                        tmp = "에서 이동";
                    }
                    else if (node.Name.Equals(clsDef.elem.dan))
                    {
                        gaejungno = cComm.getNodeAttVal(node, clsDef.hangAtt.f_contno);
                        hmg = "단";
                    }

                    if (node.FirstChild.Name.Equals("cont"))
                    {
                        // Only when the first child is named cont do olds and news get the old
                        // cont_gu markup and the new cont_sin markup.
                        olds = node.SelectSingleNode(clsDef.gElem.cont_gu).OuterXml;
                        if (node.SelectSingleNode(clsDef.gElem.ghist) == null)
                        {
                            // A gbn value equal to the move value appends the "(제N항에서 이동)"-style
                            // suffix. With BOIGI the new text comes from the plain cont element
                            // wrapped in cont_sin; otherwise it comes from the existing cont_sin
                            // element.
                            if (cComm.getNodeAttVal(node, clsDef.hangAtt.gbn).Equals(clsDef.gbnVal.mov))
                            {
                                if (clsDef.BOIGI)
                                    news = string.Format("<cont_sin>{0}</cont_sin>", node.SelectSingleNode("cont").InnerXml + "(제" + gaejungno + hmg + tmp + ")");
                                else
                                {
                                    news = string.Format("<cont_sin>{0}</cont_sin>", node.SelectSingleNode(clsDef.gElem.cont_sin).InnerXml + "(제" + gaejungno + hmg + tmp + ")");
                                }
                            }
                            else
                            {
                                if (clsDef.BOIGI)
                                    news = string.Format("<cont_sin>{0}</cont_sin>", node.SelectSingleNode("cont").InnerXml);
                                else
                                    news = node.SelectSingleNode(clsDef.gElem.cont_sin).OuterXml;
                            }
                        }
                        else
                        {
                            //중지 이동 조문이면
                            if (cComm.getNodeAttVal(node, clsDef.hangAtt.gbn).Equals(clsDef.gbnVal.mov))
                            {
                                //중지된 조문이 아닌 조문
                                XmlNode sinNode = node.SelectSingleNode(clsDef.gElem.cont_sin);
                                // With a ghist child present, the suffix is written into the
                                // cont_sin node itself, so the source XML document is changed, not
                                // just the row text.
                                sinNode.InnerXml = sinNode.InnerXml + " (제" + gaejungno + hmg + tmp + ")";
                            }
                            news = node.SelectSingleNode(clsDef.gElem.cont_sin).OuterXml;
                        }
                    }

                    // Columns are filled by position, so the array order must match
                    // make_dtRevJosub. If that table has its primary key, a repeated
                    // hang/ho/mok/dan combination throws, and the catch below reports it.
                    dtRevJosub.Rows.Add(new object[] { contNos[0], contNos[1], contNos[2], contNos[3], olds, news });
                }

                // Recursion into every child; each call's return value replaces child before
                // NextSibling is taken, which is what lets a folded run skip its consumed
                // siblings.
                XmlNode child = node.FirstChild;
                while (child != null)
                {
                    child = fill_dtRevJosub(ref dtRevJosub, child);
                    if (child != null) child = child.NextSibling;
                }

            }
            catch (Exception ex)
            {
                // On an exception the message is shown and the current node is returned, so the
                // parent continues with its next sibling.
                clsCommon.WMsg(ex.ToString(), "fill_dtRevJosub");
            }
            return node;
        }
        /// <summary>
        /// The table's nine columns are six Int32 position columns, a string bcontid, and string
        /// old and new columns.
        /// </summary>
        private DataTable make_dtRevJo()
        {
            DataTable dtRevJo = new DataTable();
            DataColumn[] cols = new DataColumn[6];
            DataColumn[] pk = new DataColumn[1];
            DataColumn col = new DataColumn();
            dtRevJo.Columns.Clear();
            //조항호목 타입은 정수형으로
            col.ColumnName = clsDef.elem.pyun;
            col.DataType = System.Type.GetType("System.Int32");
            dtRevJo.Columns.Add(col);
            cols[0] = col;

            col = new DataColumn();
            col.ColumnName = clsDef.elem.jang;
            col.DataType = System.Type.GetType("System.Int32");
            dtRevJo.Columns.Add(col);
            cols[1] = col;

            col = new DataColumn();
            col.ColumnName = clsDef.elem.jeol;
            col.DataType = System.Type.GetType("System.Int32");
            dtRevJo.Columns.Add(col);
            cols[2] = col;

            col = new DataColumn();
            col.ColumnName = clsDef.elem.gwan;
            col.DataType = System.Type.GetType("System.Int32");
            dtRevJo.Columns.Add(col);
            cols[3] = col;

            col = new DataColumn();
            col.ColumnName = clsDef.elem.jo;
            col.DataType = System.Type.GetType("System.Int32");
            dtRevJo.Columns.Add(col);
            cols[4] = col;

            col = new DataColumn();
            col.ColumnName = "josubno";
            col.DataType = System.Type.GetType("System.Int32");
            dtRevJo.Columns.Add(col);
            cols[5] = col;

            // bcontid alone is the primary key, so adding a second row with the same bcontid
            // throws.
            col = new DataColumn();
            col.ColumnName = "bcontid";
            dtRevJo.Columns.Add(col);
            pk[0] = col;

            dtRevJo.PrimaryKey = pk;
            dtRevJo.Columns.Add("old");
            dtRevJo.Columns.Add("new");
            return dtRevJo;
        }
        /// <summary>
        /// Column order here is the order in which fill_dtRevJosub passes values positionally:
        /// hang, ho, mok, dan, old, new.
        /// </summary>
        private DataTable make_dtRevJosub(bool key)
        {
            DataTable tbl = new DataTable();
            DataColumn[] cols = new DataColumn[4];
            DataColumn col = new DataColumn();
            tbl.Columns.Clear();
            //조항호목 타입은 정수형으로
            col.ColumnName = clsDef.elem.hang;

            col.DataType = System.Type.GetType("System.Int32");
            tbl.Columns.Add(col);
            cols[0] = col;

            col = new DataColumn();
            col.ColumnName = clsDef.elem.ho;
            col.DataType = System.Type.GetType("System.Int32");
            tbl.Columns.Add(col);
            cols[1] = col;

            col = new DataColumn();
            col.ColumnName = clsDef.elem.mok;
            col.DataType = System.Type.GetType("System.Int32");
            tbl.Columns.Add(col);
            cols[2] = col;

            col = new DataColumn();
            col.ColumnName = clsDef.elem.dan;
            col.DataType = System.Type.GetType("System.Int32");
            tbl.Columns.Add(col);
            cols[3] = col;


            // With key true the four position columns form a composite primary key; with false
            // duplicate positions are allowed.
            if (key) tbl.PrimaryKey = cols;
            tbl.Columns.Add("old");
            tbl.Columns.Add("new");
            return tbl;
        }
        #endregion 조문 단위 항,호,목 변경

        #region 분류별 개정 보고서 생성 description="분류별 개정 보고서 생성"
        /// <summary>
        /// 부칙 개정문 생성
        /// </summary>
        /// <param name="TX"></param>
        /// <param name="dcLaw"></param>
        private void gaeWord_buchick(TXTextControl.TextControl TX, XmlNode dcLaw)
        {
            try
            {
                // Only buchick elements anywhere under dcLaw whose startcha equals the current
                // revCha are processed.
                string xpath = "descendant::buchick[@startcha=\"" + clsDef.BookInfo.revCha + "\"]";
                XmlNodeList nodes = dcLaw.SelectNodes(xpath);
                foreach (XmlNode tmp in nodes)
                {
                    string text = string.Empty;

                    // The title is wrapped in curly quotes after the literal text "&lt;" and
                    // "&gt;" is removed and the result trimmed.
                    string tmpTitle = "“" + tmp.Attributes[clsDef.attr.title].Value.Replace("&lt;", "").Replace("&gt;", "").Trim() + "”";

                    // A full-revision state and a new state each produce a lead sentence. Any
                    // other state gets no sentence, but the buchick content is still rendered
                    // below.
                    if (tmp.Attributes[clsDef.attr.curstate].Value.Equals(clsDef.stateVal.allrevision))
                    {
                        text = string.Format("{0}을 다음과 같이 개정한다.", tmpTitle);
                        appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.AppendParagraph, text, 5, 0);
                    }
                    else if (tmp.Attributes[clsDef.attr.curstate].Value.Equals(clsDef.stateVal.NEW))
                    {
                        text = string.Format("{0}을 다음과 같이 한다.", tmpTitle);
                        appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.AppendParagraph, text, 5, 0);
                    }

                    // _oneHang is reset after each buchick so the next one is rendered without a
                    // value left over from this one.
                    junWordJotitle_re(TX, tmp, null);
                    _oneHang = false;
                }
            }
            catch (Exception ex)
            {
                // A missing title or curstate attribute throws here, so buchick elements after the
                // failing one are not rendered.
                clsCommon.WMsg(ex.ToString(), "gaeWord_buchick");
            }
        }
        #endregion 분류별 개정 보고서 생성 description="분류별 개정 보고서 생성"

        #region 제개정이유 문서 생성 description="분류별 개정 보고서 생성"
        /// <summary>
        /// 별표 개정문 생성
        /// </summary>
        /// <param name="TX"></param>
        /// <param name="dcGLaw"></param>
        private void gaeWord_byul(TXTextControl.TextControl TX, XmlNode dcGLaw)
        {
            try
            {
                string strText = string.Empty;
                // Every byul under a byullist is visited, and those whose startcha differs from
                // revCha are skipped.
                XmlNodeList nodes = dcGLaw.SelectNodes(clsDef.descendant+"byullist/byul");
                foreach (XmlNode tmp in nodes)
                {
                    if (cComm.getNodeAttVal(tmp, clsDef.attr.startcha) != clsDef.BookInfo.revCha) continue;
                    string state = cComm.getNodeAttVal(tmp, clsDef.attr.curstate);
                    // A byul whose endcha is "9999" is judged by curstate, and any other by
                    // createstate.
                    if (cComm.getNodeAttVal(tmp, clsDef.attr.endcha).Equals("9999")) 
                        state = cComm.getNodeAttVal(tmp, clsDef.attr.curstate); 
                    else
                        state = cComm.getNodeAttVal(tmp, clsDef.attr.createstate);

                    string title = string.Empty;
                    strText = string.Empty;
                    // revision and NEW are exact matches, while the delete sentence is used when
                    // the state merely contains the delete or full-revision value. A state
                    // matching none of these adds no paragraph.
                    if (state == clsDef.stateVal.revision)
                    {
                        title = cComm.contTitle(tmp, false);
                        strText = string.Format("{0} 을 개정한다.", title);
                    }
                    else if (state == clsDef.stateVal.NEW)
                    {
                        title = cComm.contTitle(tmp, false);
                        strText = string.Format("{0} 을 신설한다.", title);
                    }
                    else if (state.Contains(clsDef.stateVal.delete) || state.Contains(clsDef.stateVal.allrevision))
                    {
                        title = cComm.contTitle(tmp, false);
                        strText = string.Format("{0} 을 삭제한다.", title);
                    }
                    if(strText != "")appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.AppendParagraph, strText, 5, 0);
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "gaeWord_byul");
            }
        }

        /// <summary>
        /// 신구법률문 자동생성
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private string getAllRev4SinGu4buchick(XmlNode node)
        {
            // A null node gives an empty string without running the transform.
            string rtnString = string.Empty;
            if (node == null) return rtnString;

            string strXml = cComm.attachXmlHead(node.OuterXml);

            XmlDocument xd = new XmlDocument();
            xd.LoadXml(strXml);

            XslCompiledTransform xslt = new XslCompiledTransform();
            try
            {
                XsltArgumentList xslArg = new XsltArgumentList();
                // The stylesheet gets _sRevCha as startcha and the configured ImageURL. Its own
                // path also comes from configuration under the key "dllAllRev4SinGu".
                xslArg.AddParam("startcha", "", _sRevCha);
                xslArg.AddParam("ImageURL", "", cComm.getConfig("ImageURL"));
                string xslt_Path = cComm.getConfig("dllAllRev4SinGu");     //개정문 docxXSLT
                xslt.Load(xslt_Path);
                MemoryStream ms = new MemoryStream();
                xslt.Transform(xd, xslArg, ms);
                ms.Position = 0;

                // The transform output is decoded as euc-kr, and the matching XML declaration is
                // then stripped from the text.
                StreamReader str = new StreamReader(ms, Encoding.GetEncoding("euc-kr"));
                rtnString = str.ReadToEnd();

                rtnString = rtnString.Replace("<?xml version=\"1.0\" encoding=\"euc-kr\"?>", "").Replace("<br />", "");
                rtnString = rtnString.Replace('ㆍ', '·');
                // "ENTER&nbsp;①" is reduced to "&nbsp;①" before the general ENTER and &nbsp;
                // replacements below. Without this order, that ENTER would become a line break
                // ahead of ①.
                rtnString = rtnString.Replace("\r\n", "").Replace("\t", "").Replace("ENTER&nbsp;①", "&nbsp;①");
                // strong tags are replaced by the $$STRONGSTART$$ and $$STRONGEND$$ markers before
                // the color-tag and entity processing that follows.
                rtnString = rtnString.Replace("<strong>", "$$STRONGSTART$$").Replace("</strong>", "$$STRONGEND$$").Replace("<br />", "\n\r");
                rtnString = cComm.replaceColorTag(rtnString, false, false);
                // Double-escaped "&amp;lt;" and "&amp;gt;" are brought down to "&lt;" and "&gt;"
                // first. They become real angle brackets only after hangNo has run.
                rtnString = rtnString.Replace("&amp;lt;", "&lt;").Replace("&amp;gt;", "&gt;");
                rtnString = rtnString.Replace("&nbsp;", " ").Replace("ENTER", "\n\r");

                rtnString = hangNo(rtnString);

                rtnString = rtnString.Replace("&lt;", "<").Replace("&gt;", ">");
            }
            catch (Exception ex)
            {
                // On an exception the message is shown and whatever rtnString held at that point
                // is returned, possibly only partly processed.
                clsCommon.WMsg(ex.ToString() + "\r" + ex.StackTrace + "\r" + ex.TargetSite.ToString(), ex.Source);
            }
            return rtnString;
        }

        #endregion 제개정이유 문서 생성 description="분류별 개정 보고서 생성"


        #region 서버용
        /// <summary>
        /// 서버 문서 열기
        /// </summary>
        /// <param name="TX"></param>
        /// <param name="stateHistoryId"></param>
        /// <param name="fileCd"></param>
        /// <returns></returns>
        public bool openServerHwp(TXTextControl.TextControl TX, string stateHistoryId, string fileCd)
        {
            // An empty server file name means no file is registered for this state history and
            // file code, so nothing is loaded.
            string serverFileName = cComm.getServerFileNameByStateHistoryId(stateHistoryId, fileCd);
            if (serverFileName.Equals("")) return false;

            return lodaServerTxT(serverFileName, TX);
        }
        #endregion 서버용

        /// <summary>
        /// Assembles the full proposal in TX: an optional cover page, the reasons text, the
        /// revision text and then the comparison text. gaeWord and sinWord each write into
        /// textControl1, so each must be appended to TX before the next one overwrites it. Any
        /// exception returns false without a message.
        /// </summary>
        public bool anWordCreate(TXTextControl.TextControl TX, string Law, string GLaw)
        {
            try
            {
                TX.ResetContents();
                // For PRIDENIX no cover page is made. The reasons text then starts the document.
                if (clsDef.site != clsDef.SiteList.PRIDENIX) makeFistrPage(TX);
                appendREA(TX);
                gaeWord(textControl1, Law, GLaw);
                appendTxT(TX, textControl1);
                sinWord(textControl1, GLaw);
                appendTxT(TX, textControl1);
                moveFirstPage(TX);


                return true;
            }
            catch { return false; }
        }

        private bool appendREA(TXTextControl.TextControl TX)
        {
            // Uses the form's axHwpCtrlTemp_auto control as the HWP work control.
            return appendREA(TX, axHwpCtrlTemp_auto);
        }
        private bool appendREA(TXTextControl.TextControl TX, HwpObjectLib.IHwpObject axHwpCtrlTemp)
        {
            bool returnVar = false;
            try
            {
                // When the configured 제개정이유 file name contains ".hwp", the server file is opened
                // in the HWP control with code "REA" and converted into TX. Otherwise the file is
                // downloaded by _sStateHisoryId and appended if a local path comes back.
                if (clsDef.rptWordFile.제개정이유.Contains(".hwp"))
                {
                    FrmHwpFunc cHwp = new FrmHwpFunc();
                    cHwp.hwpMenuSetting(axHwpCtrlTemp, "FILE");
                    if (cHwp.openServerHwp(axHwpCtrlTemp, clsDef.BookInfo.stateHistoryId, "REA"))
                    {
                        hwpToDocx(axHwpCtrlTemp, TX, true);
                    }

                }
                else
                {
                    string gLawPath = cComm.fileDownLoadToPc(_sStateHisoryId, "REA");
                    if (gLawPath != "")
                    {
                        appendTxT(TX, gLawPath);
                    }
                }
                // true is returned even when no file was opened or downloaded; false means only
                // that an exception was caught.
                returnVar = true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "appendREA");
            }
            return returnVar;
        }

        private void makeFistrPage(TXTextControl.TextControl TX)
        {
            string lngTitle = _sLawTitle;
            // revCd "개정" gives "<title> 일부개정(안)". Any other revCd is appended without a space, so
            // "제정" gives "<title>제정(안)".
            lngTitle += clsDef.BookInfo.revCd.Equals("개정") ? " 일부" + clsDef.BookInfo.revCd + "(안)" : clsDef.BookInfo.revCd + "(안)";

            // The result of loading the cover template is ignored, and the title is inserted
            // either way.
            if (!lodaServerTxT(clsDef.rptWordFile.개정안표지, TX)) { }
            insertTitle(TX, lngTitle);

            moveLastPage(TX);
        }

        #region 순수법정조문 생성 description="순수법정조문 생성"
        internal bool junWord(TXTextControl.TextControl TX, string Law, bool includeByul, DevComponents.AdvTree.AdvTree advTree1 = null)
        {
            try
            {
                // clsDef.crtDoc is global state set to "JUN" before building, so code reading it
                // during this build sees this document type.
                clsDef.crtDoc = "JUN";
                
                TX.ResetContents();
                A4PageSetting(TX, false);
                junWordTitle(TX);

                // The Law XML string is parsed once, and its root drives both the article
                // rendering and the optional byul appendix. advTree1 may stay null.
                clsCommon.doc_root  dr = cComm.getDocRoot(Law);
                junWordJotitle_re(TX, dr.root, advTree1);
                _oneHang = false;

                if (includeByul) append_Byul(TX, dr.root);
                // The finished document is left in ReadAndSelect mode, so it can be selected but
                // not edited.
                TX.EditMode = TXTextControl.EditMode.ReadAndSelect;

                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "junWordCreate4CD");
            }
            return false;
        }
        internal bool junWordTitle(TXTextControl.TextControl TX)
        {
            try
            {
                TX.ResetContents();
                A4PageSetting(TX, false);
                appendText(TX, clsDef.PARASTYPE.JunTitle, AppendSettings.AppendParagraph, clsDef.BookInfo.lawTitle);//법
                // promulDt is split on "-" into year, month and day. Convert.ToInt32 drops leading
                // zeros, so "2020-03-05" prints as "<최종공포일 2020.3.5.>".
                string[] tmpStr = clsDef.BookInfo.promulDt.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                string strDt = string.Empty;
                // Any promulDt containing "7777" gets no date line. A date with fewer than three
                // parts throws; the title paragraph stays in TX and false is returned.
                if (!clsDef.BookInfo.promulDt.Contains("7777"))
                {
                    strDt = string.Format("<{0} {1}.{2}.{3}.>", "최종공포일", Convert.ToInt32(tmpStr[0]).ToString(), Convert.ToInt32(tmpStr[1]).ToString(), Convert.ToInt32(tmpStr[2]).ToString());
                    appendText(TX, clsDef.PARASTYPE.junBody, AppendSettings.AppendParagraph, strDt);//법
                }
                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }

        }
        #endregion 순수법정조문 생성 description="순수법정조문 생성"
    }
}
