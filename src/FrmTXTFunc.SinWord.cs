/*
 * Builds a side-by-side comparison table of old and new text in a TextControl document from an XML
 * law document. sinWord resets the control, creates a three-column table with a header row, and
 * appends rows in three passes: changed structural units and articles, then attached tables and
 * forms, then supplementary provisions. Each pass mostly selects nodes whose startcha attribute
 * matches the revision being shown. Rows are added through tableCreate or insertTableColumn, which
 * copy widths from the row above and write each cell either as plain text or as RTF converted from
 * XML or HTML markup. fillDtJo and makeSinGuHistory_sub form a separate path: they gather nodes
 * from several documents into a DataTable keyed by content ID, then render a title row per DataRow
 * and, in some cases, a content row.
 */
namespace AlveLix
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Xml;
    using TXTextControl;
    using HwpObjectLib;
    using System.Collections.Generic;

    public partial class FrmTXTFunc : Form
    {
        #region 신구조문대비표 만들기 관련 리팩토링=======================================================================================

        // 1) fill_dtJo : 신구조문대비표 작성할 자료를 리턴한다.
        //					tableRev 에 문서의 순서로 list 를 만들고 각 문서의 번호에 두개의 xml string 을 채운다.
        private void fillDtJo(DataTable dtRev, XmlNode node, string i, string revCha)
        {
            // tmp holds the six ancestor position numbers returned by FindParentNodeJoEsang. It is
            // created before the try so the catch block can still read it; if the failure comes
            // before that call, all six are zero.
            int[] tmp = new int[6];
            try
            {
                // Section-level elements below an article end the walk here. Returning before the
                // child loop below skips their whole subtree, so only structural units and
                // articles become rows.
                if (node.NodeType == XmlNodeType.Element && (node.Name.Equals(clsDef.elem.hang) || node.Name.Equals(clsDef.elem.ho) || node.Name.Equals(clsDef.elem.mok) || node.Name.Equals(clsDef.elem.dan)))
                {
                    return;
                }
                else if(node.NodeType == XmlNodeType.Element && (node.Name.Equals(clsDef.gElem.old) || node.Name.Equals(clsDef.gElem.NEW) || node.Name.Equals(clsDef.elem.history) || node.Name.Equals(clsDef.elem.cont) || node.Name.Equals(clsDef.elem.comment)))
                {
                    return;
                }
                else if (node.NodeType == XmlNodeType.Element && (!node.ParentNode.Name.Contains("iban")) && (node.Name.Equals(clsDef.elem.pyun) || node.Name.Equals(clsDef.elem.jang) || node.Name.Equals(clsDef.elem.jeol) || node.Name.Equals(clsDef.elem.gwan)
                    || node.Name.Equals(clsDef.elem.jo)))
                {
                    string curstate = cComm.getNodeAttVal(node, clsDef.attr.createstate);
                    string cCurState = cComm.getNodeAttVal(node, clsDef.attr.curstate);
                    string startcha = cComm.getNodeAttVal(node, clsDef.attr.startcha);
                    // Only units that start in the revision passed as revCha are recorded. Other
                    // units are walked through for their children without adding a row.
                    if (startcha.Equals(revCha))
                    {
                        tmp = cComm.FindParentNodeJoEsang(node);
                        string bcontid = cComm.getNodeAttVal(node, clsDef.attr.bcontid);
                        // A bcontid of "0" falls back to contid, so such nodes are keyed by their
                        // own content ID.
                        if (bcontid.Equals("0"))
                        {
                            bcontid = cComm.getNodeAttVal(node, clsDef.attr.contid);
                        }
                        
                        // The column index arrives as a string. "0" is the first document, which
                        // always starts a new row; later documents look up an existing row by key,
                        // so their XML lands beside the first document's. Document i goes to
                        // column 7 + i; for example, i = "2" writes column 9, after the six
                        // position numbers and the key in columns 0 to 6.
                        if (i.Equals("0"))
                        {
                            dtRev.Rows.Add(new object[] { tmp[0], tmp[1], tmp[2], tmp[3], tmp[4], tmp[5], bcontid });
                            dtRev.Rows[dtRev.Rows.Count - 1][7 + Convert.ToInt32(i)] = node.OuterXml;
                        }
                        else
                        {
                            // Rows.Find searches the DataTable's primary key, so dtRev needs one
                            // on the key column for this lookup. A later document's node with no
                            // match gets a new row of its own.
                            DataRow dr = dtRev.Rows.Find(bcontid);
                            if (dr == null)
                            {
                                dtRev.Rows.Add(new object[] { tmp[0], tmp[1], tmp[2], tmp[3], tmp[4], tmp[5], bcontid });
                                dtRev.Rows[dtRev.Rows.Count - 1][7 + Convert.ToInt32(i)] = node.OuterXml;
                            }
                            else
                            {
                                dr[7 + Convert.ToInt32(i)] = node.OuterXml;
                            }
                        }
                    }
                }

                // Children are visited in document order, so rows follow the order of units in the
                // XML. Each recursive call has its own try block, so a failure in one subtree is
                // reported and the walk continues with the next sibling.
                XmlNode childNode = node.FirstChild;
                while (childNode != null)
                {
                    this.fillDtJo(dtRev, childNode, i, revCha);
                    childNode = childNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
                string msg = "fill_dtRev 오류!\n\r" +
                    "/ 0:" + tmp[0].ToString() + "/ 1:" + tmp[1].ToString() + "/ 2:" + tmp[2].ToString() + "/ 3:" + tmp[3].ToString() + "/ 4:" + tmp[4].ToString() + "/ 5:" + tmp[5].ToString()
                    + ex.ToString();

                clsCommon.WMsg(ex.ToString());
            }
        }

        // 7) make_SinGu_history
        private void makeSinGuHistory_sub(TextControl TX, Table myTable, IHwpObject axHwpCtrl_Sin, DataTable dtRev, Int32 colCount, string[] dangyeo)
        {
            clsCommon.doc_root thisDoc;
            XmlNode node;
            // Each DataRow is one unit, in the layout fillDtJo writes: columns 0 to 5 hold
            // position numbers, column 6 the key, and columns 7 onward one serialized XML node per
            // document.
            foreach (DataRow rv in dtRev.Rows)
            {
                string isComment = string.Empty;
                // Slots 0 to colCount - 2 map to document columns 7 to 7 + colCount - 2, and the
                // last slot is kept for collected comments. With colCount = 4, columns 7, 8 and 9
                // fill slots 0 to 2 and slot 3 gets the comment text.
                string[] strArray1 = new string[colCount];
                string[] strArray2 = new string[colCount];
                string[] borderTop = new string[colCount];
                string[] highlight = new string[colCount];

                // Flags start as "0", so a column is neither ruled nor highlighted unless a case
                // below sets it.
                for (int i = 7; i < 7 + colCount - 1; i++)
                {
                    borderTop[i - 7] = "0";
                    highlight[i - 7] = "0";
                }
                for (int i = 7; i < 7 + colCount - 1; i++)
                {
                    string thsItema = string.Empty;
                    if (rv[i].ToString() != "")
                    {
                        thisDoc = cComm.getDocRoot(rv[i].ToString());

                        // A non-zero fifth position number selects the form with a content row.
                        // When it is "0", only the title row is rendered, so strArray2 is not
                        // filled here.
                        if (rv[4].ToString() != "0")
                        {
                            // The first document column shows the node's old text, and every later
                            // column shows its new text.
                            if (i == 7)
                                node = thisDoc.root.SelectSingleNode("old");
                            else
                                node = thisDoc.root.SelectSingleNode("new");

                            // Content that already has cont elements is wrapped only in jo; bare
                            // text is wrapped in both jo and cont. Either way the cell carries the
                            // jo and closing cont tags that insertTableColumn checks before
                            // converting markup to RTF.
                            if (node.InnerXml.Contains("</cont>"))
                                strArray2[i - 7] = string.Format("<jo>{0}</jo>", node.InnerXml);
                            else
                                strArray2[i - 7] = string.Format("<jo><cont>{0}</cont></jo>", node.InnerXml);
                        }

                        strArray1[i - 7] = cComm.contTitle(thisDoc.root, false);
                        // A node whose key is "0" and that was created as new gets the new-unit
                        // marker as the first column's title, and that column is highlighted.
                        if (rv[6].ToString() == "0" && cComm.getNodeAttVal(thisDoc.root, clsDef.attr.createstate).Equals(clsDef.stateVal.NEW))
                        {
                            // The two listed sites use the spaced form of the marker. The
                            // plain-text branch of insertTableColumn recognises both spellings.
                            if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR)
                                strArray1[0] = "( 신 설 )";
                            else
                                strArray1[0] = "(신 설)";
                            highlight[0] = "1";
                        }
                        // Comments are taken only from later documents. Each is prefixed with that
                        // column's label from dangyeo and put on its own line.
                        XmlNode comm = thisDoc.root.SelectSingleNode(clsDef.elem.comment);
                        if (comm != null && i != 7)
                            if(comm.InnerText != "")
                                isComment = isComment + dangyeo[i - 7] + ":" + comm.InnerText + "\n\r";
                    }
                    else
                    {
                        // An empty cell means that document has no such unit. For the first
                        // document, the marker is shown as both title and content, and the top
                        // border is set from this column to the last document column.
                        strArray2[i - 7] = "";
                        if (i == 7)
                        {
                            if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR )
                                strArray2[i - 7] = "( 신 설 )";
                            else
                                strArray2[i - 7] = "(신 설)";
                            
                            if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR)
                                strArray1[i - 7] = "( 신 설 )";
                            else
                                strArray1[i - 7] = "(신 설)";

                            for (int x = i; x < 7 + colCount - 1; x++)
                            {
                                borderTop[x - 7] = "1";
                            }
                        }
                    }
                }

                // The collected comments fill only the content row's last slot; the title row's
                // last slot is never assigned.
                strArray2[colCount - 1] = isComment;

                // Rows with content get a title row and then a content row, both sharing the same
                // flag arrays. Other rows get only a title row, without flags.
                if (rv[4].ToString() != "0")
                {
                    insertTableColumn(TX, myTable, true, strArray1, true, borderTop, highlight);
                    insertTableColumn(TX, myTable, false, strArray2, true, borderTop, highlight);
                }
                else
                {
                    insertTableColumn(TX, myTable, true, strArray1, true);
                }

            }
        }
        #endregion
        //신구조문대비표 메뉴 구현부
        public bool sinWord(TextControl TX, string GLaw)
        {
            try
            {
                // The document type is set to "SIN" before the law document is parsed or checked.
                clsDef.crtDoc = "SIN";
                clsCommon.doc_root dcGLaw = cComm.getDocRoot(GLaw);
                // canSinGu decides whether a comparison table may be built for the current
                // revision. If it returns false, the control is left untouched and false is
                // returned.
                if (!cComm.canSinGu(dcGLaw, _sRevCha, true, "신구조문대비표가")) return false;

                // Contents are cleared only after the check passes, because every later step
                // appends at the end of the document.
                TX.ResetContents();

                // The header row and column widths set here are copied to every later row by
                // tableCreate, so this call must come first.
                Table myTable = this.sinWordCreateTable(TX);

                // Sections are appended in a fixed order: units and articles, then attached tables
                // and forms, then supplementary provisions.
                this.sinWordJoTile_re(TX, myTable, dcGLaw.root); //본문

                this.sinWordByul(TX, myTable, dcGLaw.root); //별표

                // The PRIDENIX site uses the merged-cell supplementary layout. sinWordBuchick also
                // redirects for that site, so either call gives the same result.
                if (clsDef.site == clsDef.SiteList.PRIDENIX) sinWordBuchick4kepco(TX, myTable, dcGLaw.root); else sinWordBuchick(TX, myTable, dcGLaw.root); //부칙

                // The last row gets bottom, left and right borders but no top border, closing the
                // table after all sections are written.
                this.setTableRowBorder(TX, myTable, myTable.Rows.Count, 0, 1, 1, 1);

                // Without a notes column, the third column (kept 1 unit wide by
                // sinWordCreateTable) is merged from the header row to the last row into one cell
                // before Columns.Remove is called.
                if (clsDef.BIGO == false)
                {
                    TableCell cell3 = myTable.Cells.GetItem(1, 3);
                    TableCell cell4 = myTable.Cells.GetItem(myTable.Rows.Count, 3);
                    this.mergeCells(myTable, cell3, cell4);
                    TableCell cell5 = myTable.Cells.GetItem(1, 3);
                    InputPosition pos = new InputPosition(cell5.Start + 1);

                    TX.Tables.GetItem(myTable.ID).Columns.Remove();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions thrown in this method are reported and returned as false; the section
                // writers catch and report their own.
                clsCommon.WMsg(ex);
                return false;
            }
        }

        private Table sinWordCreateTable(TextControl TX)
        {
            Selection textpointer;

            // Page setup runs first, before the title and table are added.
            this.A4PageSetting(TX, true);

            // The title paragraph is the law title followed by the table name, with its bottom
            // distance set to zero.
            textpointer = appendText(TX, clsDef.PARASTYPE.title, AppendSettings.AllowUndo, FrmTXTFunc._sLawTitle + " 신·구조문대비표");
            textpointer.ParagraphFormat.BottomDistance = mmTotwip(0);

            // A line break is appended after the title before the table is added at the input
            // position.
            TX.Append("\n", StringStreamType.PlainText, (AppendSettings)4);

            // 11 is the ID given to the new table. Later steps reach the table through myTable.ID,
            // and tableCreate reuses that ID for every added row.
            int tableToAddNumber = 11;

            if (!TX.Tables.Add(1, 3, tableToAddNumber))    // Create a first table.
            {
                clsCommon.WMsg("table 생성에 실패했습니다.\r\r" + TX.InputPosition.TextPosition, "sinWordCreate_sub");
                return null;
            }

            // Header labels: the current text on the left; on the right, the state code followed
            // by " 안", or "개  정" when the state code is "현행".
            String[] strArray = new String[3] { "현  행", "", "" };
            strArray[1] = FrmTXTFunc._sStateCd + " 안";
            if (FrmTXTFunc._sStateCd == "현행") strArray[1] = "개  정";

            Table myTable = TX.Tables.GetItem(tableToAddNumber);

            int tableWidth = this.getTableWidth(TX, tableToAddNumber);

            TableCell myCell = myTable.Cells.GetItem(1, 1);

            // The row-1 total width is split 4/10, 4/10 and 2/10 with notes, or half each with 1
            // unit for the third column otherwise. A total of 9000 gives 3600, 3600 and 1800, or
            // 4500, 4500 and 1.
            if (clsDef.BIGO)
            {
                strArray[2] = "비 고";
                myCell.Width = (int)((double)tableWidth * 4.0 / 10.0);
                myCell = myTable.Cells.GetItem(1, 2);
                myCell.Width = (int)((double)tableWidth * 4.0 / 10.0);
                myCell = myTable.Cells.GetItem(1, 3);
                myCell.Width = (int)((double)tableWidth * 2.0 / 10.0);
            }
            else
            {
                myCell.Width = (int)((double)tableWidth * 4.0 / 8.0);
                myCell = myTable.Cells.GetItem(1, 2);
                myCell.Width = (int)((double)tableWidth * 4.0 / 8.0);
                myCell = myTable.Cells.GetItem(1, 3);
                myCell.Width = 1;
            }

            // addRow is false because the new table's single row becomes the header row.
            insertTableColumn(TX, myTable, true, strArray, false);
            
            return myTable;
        }

        // 1단 본문
        private void sinWordJoTile_re(TextControl TX, Table myTable, XmlNode node)
        {
            // When _frmRe is set, each visited node brings the progress form forward and calls ing
            // on it.
            if (FrmTXTFunc._frmRe != null)
            {
                Program._fProc.BringToFront();
                Program._fProc.ing();
            }

            string isComment = string.Empty;

            try
            {
                // isJoEsangPyun decides which element names count as units here. All other nodes
                // are only walked through for their children.
                if (node.NodeType == XmlNodeType.Element && cComm.isJoEsangPyun(node.Name))
                {
                    string startcha = cComm.getNodeAttVal(node, clsDef.attr.startcha);
                    string endcha = cComm.getNodeAttVal(node, clsDef.attr.endcha);
                    string curstate = cComm.getNodeAttVal(node, clsDef.attr.curstate);

                    // A unit is written when it does not open with an iban_jo child, its parent's
                    // name does not contain "iban", and either its startcha equals sRevCha or it
                    // is a deleted unit whose endcha equals clsDef.BookInfo.revCha.
                    if (node.FirstChild.Name != clsDef.elem.iban_jo && !node.ParentNode.Name.Contains("iban") && (startcha == sRevCha || (node.ParentNode.Name.Contains("iban") == false && endcha == clsDef.BookInfo.revCha && curstate == clsDef.stateVal.delete))) //삭제된 조문은 삭제로 기재된 revCha 시점에서만 표시한다.
                    {
                        string buchick = cComm.getNodeAttVal(node, clsDef.attr.buchick);
                        // Units flagged buchick are left to the supplementary-provision pass, so
                        // they get no title row here.
                        if (!buchick.Equals("yes"))
                        {
                            bool isTitleEdited = true;

                            string movefrom = cComm.getNodeAttVal(node, clsDef.attr.movefrom);
                            string moveto = cComm.getNodeAttVal(node, clsDef.attr.moveto);
                            string ismovedAndTitle = string.Empty;

                            // 위치이동
                            if (!movefrom.Equals("") && !moveto.Equals(""))
                            {
                                // The move note reads "<from> 에서 <to>로 이동" and is built only when
                                // both attributes are set.
                                ismovedAndTitle = movefrom + " 에서 " + moveto + "로 이동";
                            }

                            // A changed title is noted when f_title differs from title, on its own
                            // line after any move note.
                            if(cComm.getNodeAttVal(node, clsDef.attr.f_title) != cComm.getNodeAttVal(node, clsDef.attr.title))
                                if(ismovedAndTitle != "")
                                    ismovedAndTitle += "\n제목개정";
                                else
                                    ismovedAndTitle = "제목개정";
                            
                            string[] strArray1 = new string[] { "", "", "" };
                            string[] strArray2 = new string[] { "", "", "" };
                            string[] strArray3 = new string[] { "", "", "" };

                            // A new unit shows the marker on the left and its title on the right,
                            // with flag arrays passed where other calls pass border and highlight
                            // arrays. Other units show the title in both forms from contTitle; the
                            // notes go to the third column when BIGO is set, or under the new
                            // title otherwise.
                            if (curstate.Equals(clsDef.stateVal.NEW))
                            {
                                strArray1[0] = " (신 설) ";
                                strArray1[1] = cComm.contTitle(node, false);
                                strArray2[0] = "0";
                                strArray2[1] = "0";
                                strArray3[0] = "1";
                            }
                            else
                            {
                                strArray1[0] = cComm.contTitle(node, true);
                                strArray1[1] = cComm.contTitle(node, false);

                                if (clsDef.BIGO)
                                    strArray1[2] = ismovedAndTitle;
                                else
                                    strArray1[1] += "\n" + ismovedAndTitle;
                            }
 
                            // tableCreate adds the empty row that the next call fills, which is
                            // why insertTableColumn is told not to add another.
                            tableCreate(TX, myTable);

                            insertTableColumn(TX, myTable, true, strArray1, false, strArray2, strArray3);
                            
                            // Only jo elements get content rows; higher units add just their title
                            // row.
                            if (node.Name.Equals(clsDef.elem.jo))
                            {
                                sinWordJoCont(TX, myTable, node);
                            }
                        }
                    }
                }

                // Children are walked even after a unit is written, so articles nested under a
                // written chapter produce their own rows after it.
                XmlNode childNode = node.FirstChild;
                while (childNode != null)
                {
                    this.sinWordJoTile_re(TX, myTable, childNode);
                    childNode = childNode.NextSibling;
                }
            }
            catch (System.Exception ex)
            {
                // Each recursive call reports its own failure and returns, so siblings of a
                // failing node are still processed.
                clsCommon.WMsg(ex.ToString(), "sinWord_re");
            }
        }
        private void sinWordJoCont(TextControl TX, Table myTable, XmlNode node) 
        {
            // Supplementary provisions are rendered by the supplementary pass, not here.
            if (cComm.getNodeAttVal(node, clsDef.attr.buchick).Equals("yes"))
                return;

            string[] strArray1 = new string[3] { "", "", "" };
            string curState = cComm.getNodeAttVal(node, clsDef.attr.createstate);
            string cCurState = cComm.getNodeAttVal(node, clsDef.attr.curstate);
            string isCommentString = string.Empty;
            // The comment element's text goes into the notes cell: of the single row written for
            // new or wholly revised articles, or of the last row in the revision case.
            XmlNode commentNode = node.SelectSingleNode(clsDef.elem.comment);
            if (commentNode != null)
                isCommentString = commentNode.InnerText;
            
            XmlNode childNode = null;
            string result = string.Empty;
            string[] borderTop = {"","",""};
            string[] highlight = { "", "", "" };

            if (cComm.getNodeAttVal(node, clsDef.attr.contno) == "5")
            {
                result = string.Empty;
            }
          
            // createstate chooses the layout: new articles, wholly revised articles, or partly
            // revised articles split into per-section rows.
            if (curState.Equals(clsDef.stateVal.NEW))
            {
                // A new article has only new text. The left cell is the marker, the right cell is
                // the new child's content wrapped in jo, and both get a top border.
                childNode = node.SelectSingleNode("new");
                if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR)
                    strArray1[0] = "( 신 설 )";
                else
                    strArray1[0] = "(신 설)";
                borderTop[0] = "1";
                borderTop[1] = "1";
                if (cComm.getNodeAttVal(node, clsDef.attr.buchick).Equals("yes"))
                {
                    result = string.Format("<jo>{0}</jo>", node.InnerXml);
                    strArray1[1] = result;
                }
                else
                {
                    result = string.Format("<jo>{0}</jo>", childNode.InnerXml);
                    strArray1[1] = result; 
                }

                strArray1[2] = isCommentString;
                insertTableColumn(TX, myTable, false, strArray1, true, borderTop, highlight);
            }
            else if (curState.Contains(clsDef.stateVal.allrevision))
            {
                borderTop[0] = "1";
                borderTop[1] = "1";

                // When curstate contains the delete value, the right cell is the new node's plain
                // inner text with the literal "<7777.12.31>" removed, not converted markup. This
                // row's call passes no flag arrays.
                if(cCurState.Contains(clsDef.stateVal.delete))
                {
                    childNode = node.SelectSingleNode("old");
                    result = string.Format("<jo>{0}</jo>", childNode.InnerXml);
                    strArray1[0] = result;
                    childNode = node.SelectSingleNode("new");
                    strArray1[1] = childNode.InnerText.Replace("<7777.12.31>","");
                    strArray1[2] = isCommentString;
                    highlight[1] = "1";
                    insertTableColumn(TX, myTable, false, strArray1, true);
                }
                else
                {
                    // Otherwise, old and new content are each wrapped in jo so both cells are
                    // converted to RTF.
                    childNode = node.SelectSingleNode("old");
                    result = string.Format("<jo>{0}</jo>", childNode.InnerXml);

                    strArray1[0] = result;
                    childNode = node.SelectSingleNode("new");
                    result = string.Format("<jo>{0}</jo>", childNode.InnerXml);

                    strArray1[1] = result;
                    strArray1[2] = isCommentString;
                    insertTableColumn(TX, myTable, false, strArray1, true, borderTop, highlight);
                }
            }
            else if (curState.Equals(clsDef.stateVal.revision))
            {
                // Partial revisions are read from the gaejung child. Without one, the table from
                // make_dtRevJosub stays empty and no rows are written.
                childNode = node.SelectSingleNode("gaejung");

                DataTable dt = make_dtRevJosub(false);
                if (childNode != null)
                {
                    fill_dtRevJosub(ref dt, childNode);
                }
                int iii = 0;
                TableCell stTable   = null;
                // lastIdx scans back past rows whose old and new are both empty, so it points at
                // the last row actually written, or is -1 when there is none.
                int lastIdx = dt.Rows.Count - 1;
                while (lastIdx >= 0 && dt.Rows[lastIdx]["old"].ToString().Equals("") && dt.Rows[lastIdx]["new"].ToString().Equals(""))
                    lastIdx--;
                foreach (DataRow row in dt.Rows)
                {
                    // 항내용이 없이 항번만 있으면 표시안됨.
                    if(row["old"].ToString().Equals("") && row["new"].ToString().Equals(""))
                        continue;

                    // Each row starts with no top border and no left highlight.
                    borderTop[0] = "";
                    borderTop[1] = "";
                    highlight[0] = "";
                    iii++;
                    strArray1[0] = row["old"].ToString();
                    strArray1[1] = row["new"].ToString();
                    strArray1[2] = "";

                    string cont_oldClear = "<cont_gu> ( 신 설 ) </cont_gu>";

                    // A left cell equal to the new-section marker, in either spacing, highlights
                    // that cell and draws its top border.
                    if (strArray1[0] == cont_oldClear || strArray1[0] == string.Format("<cont_gu>{0}</cont_gu>", "(신 설)"))
                    {
                        highlight[0] = "1";
                        highlight[1] = "0";
                        highlight[1] = "0";
                        borderTop[0] = "1";
                    }
                    // Only the last written row gets the article's comment.
                    if (dt.Rows.IndexOf(row) == lastIdx)
                        strArray1[2] = isCommentString;

                    insertTableColumn(TX, myTable, false, strArray1, true, borderTop, highlight);

                    // 종료조문 넣을 때 음영 강조 안됨.
                    if(dt.Rows.IndexOf(row) == lastIdx)
                    {
                        // The row just written closes the article: each of its three cells gets
                        // bottom, left and right borders and no top border. DoEvents then
                        // processes pending window messages before any merge.
                        myTable.Cells.GetItem( myTable.Rows.Count, 1).CellFormat = getCellBorderFormat(0,1,1,1);
                        myTable.Cells.GetItem( myTable.Rows.Count, 2).CellFormat = getCellBorderFormat(0,1,1,1);
                        myTable.Cells.GetItem(myTable.Rows.Count, 3).CellFormat = getCellBorderFormat(0, 1, 1, 1);
                        System.Windows.Forms.Application.DoEvents();

                        // iii counts written rows. With more than one, the notes column is merged
                        // from the first written row down to this one so the comment spans the
                        // whole article; for three rows starting at table row 10, cells (10,3) to
                        // (12,3) are merged.
                        if (iii > 1)
                        {
                            
                            TableCell endCell2 = myTable.Cells.GetItem(myTable.Rows.Count,3);
                            mergeCells(myTable, stTable, endCell2);
                            myTable.Cells.GetItem(stTable.Row, 3).CellFormat = getCellBorderFormat(0, 1, 1, 1);
                        }
                    }
                    else
                    {
                        // The start cell is captured only when the first written row is not also
                        // the last, so a one-row article never merges.
                        if(iii == 1)
                        {
                            stTable = myTable.Cells.GetItem(myTable.Rows.Count, 3);
                        }
                    }
                }
            }
        }

        private void sinWordByul(TextControl TX, Table myTable, XmlNode dcGLaw)
        {
            try
            {
                // The XPath selects byul elements under any byullist below the root whose startcha
                // equals the book's revision.
                string path = "descendant::byullist/byul[@startcha=\"" + clsDef.BookInfo.revCha + "\"]";
                string[] strArray = new String[3] { "", "", "" };
                // byullist는 inter_all,exter_all, 본문에만 나오며 기타 다양한 곳에는 후처리에 의해 제거 된다.
                XmlNodeList tmp = dcGLaw.SelectNodes(path);

                TableCell tableCellSt;
                TableCell tableCellEnd;

                // With no matching items, the whole section is skipped, heading included.
                if (tmp.Count > 0)
                {
                    strArray[0] = "별 표 / 별 지";
                    strArray[1] = "";
                    strArray[2] = "";

                    tableCreate(TX, myTable);
                    insertTableColumn(TX, myTable, true, strArray, false);

                    // The heading row's first two cells are kept and merged after the loop, so the
                    // heading spans both text columns.
                    tableCellSt = myTable.Cells.GetItem(myTable.Rows.Count, 1);
                    tableCellEnd = myTable.Cells.GetItem(myTable.Rows.Count, 2);
                }
                else
                {
                    return;
                }

                string[] strArray1 = new string[] { "", "", "" };
                string[] strArray2 = new string[] { "", "", "" };
                foreach (XmlNode byul in tmp)
                {
                    if (cComm.getNodeAttVal(byul, clsDef.attr.startcha) != clsDef.BookInfo.revCha)
                        continue;

                    string byulstate = cComm.getNodeAttVal(byul, clsDef.attr.curstate);
                    // Items whose endcha is "9999" are classified by curstate, all others by
                    // createstate.
                    if (cComm.getNodeAttVal(byul, clsDef.attr.endcha).Equals("9999"))
                        byulstate = cComm.getNodeAttVal(byul, clsDef.attr.curstate);
                    else
                        byulstate = cComm.getNodeAttVal(byul, clsDef.attr.createstate);
                    string byularyyn=string.Empty;
                    string bylularyti = string.Empty;
                    // Revised items list the old title and the new title marked 개정, both with the
                    // [별첨] suffix; no content is converted.
                    if (byulstate == clsDef.stateVal.revision)
                    {
                        XmlNode tmpNode = byul.SelectSingleNode("old/byul");
                        byularyyn = cComm.getNodeAttVal(tmpNode, clsDef.attr.serverfilename);
                        XmlNode tmpNode2 = byul.SelectSingleNode("new/byul");
                        strArray[0] = cComm.getNodeAttVal(tmpNode, clsDef.attr.showtitle) + " [별첨]";
                        strArray[1] = cComm.getNodeAttVal(tmpNode2, clsDef.attr.showtitle) + " 개정 [별첨]";
                        strArray[2] = "";
                        tableCreate(TX, myTable);
                        insertTableColumn(TX, myTable, false, strArray, false);
                    }
                    else if (byulstate == clsDef.stateVal.NEW)
                    {
                        // New items show the marker on the left and pass "1" flags where other
                        // calls pass border and highlight arrays.
                        XmlNode tmpNode = byul.SelectSingleNode("old/byul");
                        byularyyn = cComm.getNodeAttVal(tmpNode, clsDef.attr.serverfilename);

                        XmlNode tmpNode2 = byul.SelectSingleNode("new/byul");
                        if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.LANVITOR)
                            strArray[0] = "( 신 설 )";
                        else
                            strArray[0] = "(신 설)";
                        strArray[1] = cComm.getNodeAttVal(tmpNode2, clsDef.attr.showtitle) + " [별첨]";
                        strArray[2] = "";

                        tableCreate(TX, myTable);
                        strArray1[0] = "1";
                        strArray1[1] = "1";
                        strArray2[0] = "1";
                        insertTableColumn(TX, myTable, false, strArray, false, strArray1,strArray2);
                    }
                    else if (byulstate.Contains(clsDef.stateVal.delete) || byulstate.Contains(clsDef.stateVal.allrevision))
                    {
                        // Deleted or wholly revised items show the new title marked 삭제.
                        XmlNode tmpNode = byul.SelectSingleNode("old/byul");
                        byularyyn = cComm.getNodeAttVal(tmpNode, clsDef.attr.serverfilename);
                        XmlNode tmpNode2 = byul.SelectSingleNode("new/byul");
                        strArray[0] = cComm.getNodeAttVal(tmpNode, clsDef.attr.showtitle) + " [별첨]";
                        strArray[1] = cComm.getNodeAttVal(tmpNode2, clsDef.attr.showtitle) + " 삭제 [별첨]";
                        strArray[2] = "";

                        tableCreate(TX, myTable);
                        insertTableColumn(TX, myTable, false, strArray, false);
                    }
                }

                // The merge runs only after the item rows exist; the heading cells captured
                // earlier still refer to the heading row.
                mergeCells(myTable, tableCellSt, tableCellEnd);
            }
            catch (System.Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "sinWord_buchick");
            }
        }

        private void sinWordBuchick(TextControl TX, Table myTable, XmlNode dcGLaw)
        {
            try
            {
                if (clsDef.site == clsDef.SiteList.PRIDENIX)
                {
                    sinWordBuchick4kepco(TX, myTable, dcGLaw);
                    return;
                }
                // Each buchick element starting in the book's revision becomes a title row
                // followed by a content row.
                string path = "descendant::buchick[@startcha=\"" + clsDef.BookInfo.revCha + "\"]";
                XmlNodeList tmp = dcGLaw.SelectNodes(path);

                foreach (XmlNode buchick in tmp)
                {
                    string[] strArray = new string[3] { "", "", "" };
                    // 제목행 넣기
                    strArray[0] = cComm.contTitle(buchick, false).Replace("(7777.12.31)", "").Replace("(6666.12.31)", "");
                    strArray[1] = cComm.contTitle(buchick, false).Replace("(7777.12.31)", "").Replace("(6666.12.31)", "");
                    strArray[2] = "";
                    this.tableCreate(TX, myTable);
                    this.insertTableColumn(TX, myTable, true, strArray, false);

                    string result = string.Empty;
                    XmlNode oldNode = buchick.SelectSingleNode("old");
                    // Old content with cont markup is wrapped in jo for conversion; otherwise
                    // getAllRev4SinGu4buchick builds the left cell from the old node.
                    if (oldNode.InnerXml.Contains("<cont>"))
                    {
                        result = string.Format("<jo>{0}</jo>", oldNode.InnerXml);
                        strArray[0] = result;
                    }
                    else
                        strArray[0] = getAllRev4SinGu4buchick(oldNode);

                    // The new side is always wrapped in jo. It is converted to RTF only if it
                    // contains the closing cont tag that insertTableColumn checks for.
                    oldNode = buchick.SelectSingleNode("new");
                    result = string.Format("<jo>{0}</jo>", oldNode.InnerXml);

                    strArray[1] = result;
                    strArray[2] = "";

                    // This row is added by insertTableColumn itself, unlike the title row, which
                    // tableCreate added.
                    this.insertTableColumn(TX, myTable, false, strArray, true);
                }
            }
            catch (System.Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "sinWord_buchick");
            }
        }
        /// <summary>
        /// Supplementary-provision layout for the PRIDENIX site. Both the title and the content row
        /// are merged across the two text columns, and only the new text is shown.
        /// </summary>
        private void sinWordBuchick4kepco(TextControl TX, Table myTable, XmlNode dcGLaw)
        {
            try
            {
                // Provisions are selected the same way as in sinWordBuchick.
                string path = "descendant::buchick[@startcha=\"" + clsDef.BookInfo.revCha + "\"]";
                XmlNodeList tmp = dcGLaw.SelectNodes(path);

                TableCell cell1;
                TableCell cell2;
                foreach (XmlNode buchick in tmp)
                {
                    string[] strArray = new string[3] { "", "", "" };
                    // 제목행 넣기
                    strArray[0] = cComm.contTitle(buchick, false).Replace("(7777.12.31)", "").Replace("(6666.12.31)", "");

                    // 양식을 전체 셀 병합으로
                    strArray[1] = "";

                    strArray[2] = "";
                    this.tableCreate(TX, myTable);
                    this.insertTableColumn(TX, myTable, true, strArray, false);

                    // Both text cells of the title row get full borders before they are merged
                    // into one cell.
                    cell1 = myTable.Cells.GetItem(myTable.Rows.Count, 1);
                    cell1.CellFormat = getCellBorderFormat(1, 1, 1, 1);
                    cell2 = myTable.Cells.GetItem(myTable.Rows.Count, 2);
                    cell2.CellFormat = getCellBorderFormat(1, 1, 1, 1);

                    TableCell cellS = myTable.Cells.GetItem(myTable.Rows.Count, 1);
                    TableCell cellE = myTable.Cells.GetItem(myTable.Rows.Count, 2);


                    // 부칙에 대해서만.
                    string result = string.Empty;
                    
                    XmlNode oldNode = buchick.SelectSingleNode("old");
                    if (oldNode.InnerXml.Contains("<cont>"))
                    {
                        result = string.Format("<jo>{0}</jo>", oldNode.InnerXml);
                        strArray[0] = result;
                    }
                    else
                        strArray[0] = getAllRev4SinGu4buchick(oldNode);

                    oldNode = buchick.SelectSingleNode("new");
                    result = string.Format("<jo>{0}</jo>", oldNode.InnerXml);
                   
                    strArray[1] = "";
                    strArray[2] = "";
                    strArray[0] = result;
                    // Merging happens after the content row exists. cellS and cellE still refer to
                    // the title row, and the last row is then read again to reach the content row.
                    this.insertTableColumn(TX, myTable, false, strArray, true);
                    this.mergeCells(myTable, cellS, cellE);
                    cellS = myTable.Cells.GetItem(myTable.Rows.Count, 1);
                    cellE = myTable.Cells.GetItem(myTable.Rows.Count, 2);
                    mergeCells(myTable, cellS, cellE);
                }
            }
            catch (System.Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "sinWord_buchick");
            }
        }
        internal void setTableRowBorder(TextControl TX, Table myTable, int nRowNum, int topWidth, int bottomWidth, int leftWidth, int rightWidth)
        {
            // Row 1 is flagged as the header row each time this is called.
            myTable.Rows.GetItem(1).IsHeader = true;
            
            // Every column of row nRowNum gets the same border widths, in top, bottom, left, right
            // order.
            int colCount = myTable.Columns.Count;
            for (int i = 1; i <= colCount; i++)
            {
                myTable.Cells.GetItem(nRowNum, i).CellFormat = getCellBorderFormat(topWidth, bottomWidth, leftWidth, rightWidth);
            }

        }

        internal void tableCreate(TextControl TX, Table myTable)
        {
            // Widths are copied from the current last row before anything changes, so each new row
            // matches the one above it, including the 1-unit third column.
            int[] arrCellWidth = new int[myTable.Columns.Count];
            for (int i = 0; i < myTable.Columns.Count; i++)
            {
                arrCellWidth[i] = myTable.Cells.GetItem(myTable.Rows.Count, i + 1).Width;
            }

            // Selecting everything yields the document length, which becomes the input position so
            // the addition happens at the end of the document.
            TX.SelectAll();
            InputPosition pos = new InputPosition(TX.Selection.Length);
            TX.InputPosition = pos;

            // A one-row table with the same column count is added under the same ID, and its
            // result is not checked. The table is then looked up by that ID, and its last row gets
            // the copied widths.
            if (TX.Tables.Add(1, arrCellWidth.Length, myTable.ID))    // Create a second table.
            {
            }

            Table tb2 = TX.Tables.GetItem(myTable.ID);
            for (int i = 0; i < arrCellWidth.Length; i++)
            {
                TableCell myCell = tb2.Cells.GetItem(tb2.Rows.Count, i + 1);
                myCell.Width = arrCellWidth[i];
            }
            // DoEvents processes pending window messages before the caller fills the row.
            System.Windows.Forms.Application.DoEvents();
        }
        private int getTableWidth(TextControl TX, int nMyTableId)
        {
            try
            {
                // The width is the sum of the first row's cell widths. A missing table or any
                // exception gives 0.
                int result = 0;
                Table mTable = TX.Tables.GetItem(nMyTableId);
                if (mTable == null) return 0;

                int nColCnt = mTable.Columns.Count;
                for (int ii = 1; ii <= nColCnt; ii++)
                {
                    TableCell cell = mTable.Cells.GetItem(1, ii);
                    result += cell.Width;
                }
                return result;
            }
            catch (System.Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "getTableWidth");
                return 0;
            }
        }

        private void insertTableColumn(TextControl TX, Table myTable, bool joTitle, string[] strArray1, bool addRow)
        {
            if (strArray1[1].Contains("학칙의 제정 또는 개정에 관한 사항"))
                strArray1[1] = strArray1[1];

            // 2번 명령의 수행. table에 새로운 열을 추가하고 타이틀을 추가함.
            if (addRow)
            {
                // For a new row, the input position is placed just before the last row's third
                // cell and one row is added after it, so the row to fill is always the table's
                // last row.
                TableCell mycell = myTable.Cells.GetItem(myTable.Rows.Count, 3);
                InputPosition position = new InputPosition(mycell.Start - 1);
                TX.InputPosition = position;
                if (!myTable.Rows.Add( TableAddPosition.After, 1))
                    clsCommon.WMsg("row insert error");
            }
            for (int i = 0; i < strArray1.Length; i++)
            {
                // Cells in the last row are filled left to right, one per array element, so the
                // array must not be longer than the column count.
                TableCell myCell = myTable.Cells.GetItem(myTable.Rows.Count, i + 1);
                string thisLevel = clsDef.PARASTYPE.tableBody;

                // Title rows get a top border and the title paragraph style, body rows get none on
                // top, and every cell gets side borders with no bottom border. Callers add bottom
                // borders when closing a block.
                int borL = 0;
                if (joTitle)
                {
                    borL = 1;
                    thisLevel = clsDef.PARASTYPE.tableTitle;
                }
                myCell.CellFormat = getCellBorderFormat(borL, 0, 1, 1);

                // 만약의 경우를 대비해 strArray1[i] == null 일 경우 "" 문자열로 대체함.
                if (strArray1[i] == null)
                {
                    strArray1[i] = "";
                }

                // 수정의 경우 HWP OBJ 출력
                if (
                    // cont_gu cont_sin 에 있을 경우 감추기를 적용시키지 않았다. 필요한가...
                    strArray1[i].ToLower().Contains("<cont_gu>") || strArray1[i].ToLower().Contains("<cont_sin>")
                    || (strArray1[i].ToLower().Contains("</html>") && strArray1[i].ToLower().Contains("</body>"))
                    || (strArray1[i].ToLower().Contains("<jo>") && strArray1[i].ToLower().Contains("</jo>") && strArray1[i].ToLower().Contains("</cont>")))
                {
                    // Markup cells are rendered through textControl2 at this cell's width and
                    // pasted as RTF. cont_gu or cont_sin fragments go through contNodeToRtf, jo
                    // fragments through joNodeToRtf, and HTML documents through getRtfByHTML.
                    string rtf = string.Empty;
                    if (strArray1[i].ToLower().Contains("<cont_gu>") || strArray1[i].ToLower().Contains("<cont_sin>"))
                    {
                        string strItem = strArray1[i];

                        // chg[@revcha=?][@revpart=?]
                        strItem = cComm.replaceColorTag(strItem, true, false);

                        // The parsed root is cloned and given the whole string as inner XML, so
                        // its first child is an element equal to the parsed root; that element is
                        // what contNodeToRtf receives.
                        clsCommon.doc_root dc = this.cComm.getDocRoot(strItem);
                        XmlNode node = dc.root.Clone();
                        string bk = dc.root.Name;
                        node.InnerXml = strItem;

                        rtf = this.contNodeToRtf(textControl2, node.FirstChild, myCell.Width);
                    }
                    else if (strArray1[i].ToLower().Contains("<jo>") && strArray1[i].ToLower().Contains("</jo>"))
                    {
                        string strItem = strArray1[i];

                        // chg[@revcha=?][@revpart=?]
                        strItem = cComm.replaceColorTag(strItem, true, false);

                        clsCommon.doc_root dc = this.cComm.getDocRoot(strItem);
                        rtf = this.joNodeToRtf(textControl2, dc.root, myCell.Width);
                    }
                    else
                        rtf = this.getRtfByHTML(textControl2, strArray1[i], myCell.Width);
                    myCell.Select();
                    TX.Selection.Load(rtf, StringStreamType.RichTextFormat);
                    InputPosition pos;

                    myCell.Select();

                    // Markup cells always get the body paragraph style and body cell format after
                    // loading, even in a title row.
                    setParagraphStyle4singu(TX.Selection, clsDef.PARASTYPE.tableBody);

                    myCell.CellFormat = getCellFormat(clsDef.PARASTYPE.tableBody);
                    
                    // If the cell's last character is a line break after loading, it is removed so
                    // the cell does not end in an empty paragraph.
                    pos = new InputPosition(myCell.Start - 1 + myCell.Length - 1);
                    TX.InputPosition = pos;
                    TX.Select(myCell.Start - 1 + myCell.Length - 1, 1);
                    string t4 = TX.Selection.Text;
                    if (TX.Selection.Text == "\r\n")
                        TX.Selection.Text = "";
                }
                else
                {
                    try
                    {
                        // Errors when setting plain text are ignored, leaving the cell's text as
                        // it was.
                        myCell.Text = strArray1[i];
                    }
                    catch
                    {
                    }

                    myCell.Select();

                    // A cell that reads exactly as the new-unit marker, in either spacing, gets
                    // its own paragraph style.
                    if (myCell.Text == "( 신 설 )" || myCell.Text == "(신 설)")
                        setParagraphStyle(TX.Selection, clsDef.PARASTYPE.tableBody4sinsul);
                    else
                        setParagraphStyle(TX.Selection, thisLevel);
  
                    myCell.CellFormat = getCellFormat(thisLevel);
                }

                

                // DoEvents runs after each cell and again after the row, processing pending window
                // messages between cells.
                System.Windows.Forms.Application.DoEvents();
            }
            System.Windows.Forms.Application.DoEvents();

        }
    }
}
