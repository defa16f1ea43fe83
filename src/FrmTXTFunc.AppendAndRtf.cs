/*
 * Renders legal-document XML into TX Text Control documents and prepares attached files (byul) for
 * output. The renderer works recursively: junWordJotitle_re appends article titles, and
 * appendHangEha or appendHangEha4singu append the body of each cont element through
 * appendContNode_new and appendContNode_re. Those two methods pick a paragraph style with
 * getParaType, turn embedded tables into RTF and scale images to the page or to a table cell. The
 * contNodeToRtf, joNodeToRtf and getRtfByHTML helpers clear a scratch control, render into it and
 * return RTF text, so the control they are given loses its previous content. The byul methods
 * download server files, then append them to the document or convert them to PDF through the HWP
 * or TX control. Most methods catch exceptions and report them through clsCommon.WMsg instead of
 * rethrowing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using HwpObjectLib;

namespace AlveLix
{
    public partial class FrmTXTFunc : Form
    {
        /// <summary>
        /// Walks the XML tree depth first and appends titles for the current elements that pass
        /// isJoEsangPyun, and for buchick elements. A jo title gets a trailing space and the
        /// junJoTitle style, and other titles use junJoEsangTitle. For jo and buchick, the body is
        /// appended right after the title, then the showtag or revisiontag text is appended for
        /// everything except buchick.
        /// </summary>
        private void junWordJotitle_re(TXTextControl.TextControl TX, XmlNode node, AdvTree advTree1)
        {
            // When _frmRe is set, its ing method runs once for every visited node, including each
            // recursive call.
            if (_frmRe != null)
            {
                _frmRe.ing();
            }

            string sTmp = string.Empty;

            try
            {
                if (node.NodeType == XmlNodeType.Element && cComm.isCurrent(node))
                {
                    //checked == false 이면 인쇄 않함
                    bool blnCheck = true;
                    // With no tree, every current element is printed. With a tree, the node whose
                    // data key equals the element's contid attribute decides through its Checked
                    // state. An element with no matching tree node is still printed.
                    if (advTree1 != null)
                    {
                        string dataKeyValue = cComm.getNodeAttVal(node,clsDef.attr.contid);
                        Node advtreeNode = advTree1.FindNodeByDataKey(dataKeyValue);
                        if (advtreeNode != null) blnCheck = advtreeNode.Checked;

                    }

                    if (blnCheck)
                    {
                        if (cComm.isJoEsangPyun(node.Name) || node.Name.Equals(clsDef.elem.buchick))
                        {
                            // Only jo titles get the trailing space and update the _oneHang field.
                            // Other levels may move the view to the last page.
                            if (node.Name.Equals(clsDef.elem.jo))
                            {
                                sTmp = cComm.contTitle4report(node) + " ";

                                appendText(TX, clsDef.PARASTYPE.junJoTitle, TXTextControl.AppendSettings.CurrentFrame, sTmp, 5, 0);

                                // A bare element name selects only direct children. For example, a
                                // jo with two hang children sets _oneHang to false, and a jo with
                                // exactly one sets it to true. The field keeps the value of the
                                // most recently visited jo.
                                XmlNodeList nSibling = node.SelectNodes(clsDef.elem.hang);
                                if (nSibling.Count == 1) _oneHang = true;
                                else _oneHang = false;
                            }
                            else
                            {
                                sTmp = cComm.contTitle4report(node);

                                appendText(TX, clsDef.PARASTYPE.junJoEsangTitle, TXTextControl.AppendSettings.CurrentFrame, sTmp, 5, 0);

                                if (clsDef.doEvent) moveLastPage(TX);
                            }

                            // The body is appended only when the first child is cont, hang or ho.
                            // A jo whose first child is any other element gets its title and tag
                            // but no body from this call.
                            if (node.Name.Equals(clsDef.elem.jo) || node.Name.Equals(clsDef.elem.buchick))
                            {
                                if (node.FirstChild != null)
                                {
                                    if (node.FirstChild.Name.Equals(clsDef.elem.cont) ||
                                        node.FirstChild.Name.Equals(clsDef.elem.hang) ||
                                        node.FirstChild.Name.Equals(clsDef.elem.ho))
                                    {
                                        appendHangEha(TX, node);
                                    }
                                }
                            }

                            if (!node.Name.Equals(clsDef.elem.buchick))
                            {
                                // The showtag attribute takes precedence, and revisiontag is read
                                // only when showtag is empty. clsDef.HIDETAG suppresses the tag
                                // either way.
                                string sHangTag = cComm.getNodeAttVal(node, clsDef.gbnVal.showtag);
                                if (sHangTag == "") sHangTag = cComm.getNodeAttVal(node, clsDef.attr.revisiontag);

                                sTmp = sHangTag;
                                if (clsDef.HIDETAG) sTmp = "";

                                if (!sTmp.Equals(""))
                                {
                                    appendText(TX, clsDef.PARASTYPE.junHang, TXTextControl.AppendSettings.CurrentFrame, sTmp, 0, 0);
                                }
                            }
                        }
                    }
                }

                // This recursion sits outside the checks above, so the children of an unchecked or
                // non-current element are still visited and can be printed.
                XmlNode childNode = node.FirstChild;
                while (childNode != null)
                {
                    junWordJotitle_re(TX, childNode, advTree1);
                    childNode = childNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "junWordCreate4CD_re");
            }
        }      

        /// <summary>
        /// Handles only the direct byul children of dcLaw's byullist, skipping entries that are not
        /// current or have no serverfilename.
        /// </summary>
        private void append_Byul(TXTextControl.TextControl TX, XmlNode dcLaw)
        {
            XmlNode byullist = dcLaw.SelectSingleNode(clsDef.elem.byullist);

            foreach (XmlNode byul in byullist.ChildNodes)
            {
                if (!cComm.isCurrent(byul)) continue;

                string sFileServerFileName = cComm.getNodeAttVal(byul, clsDef.attr.serverfilename);
                if (sFileServerFileName == string.Empty)
                {
                    continue;
                }

                FileInfo fi = new FileInfo(sFileServerFileName);
                // Contains(".doc") matches both ".doc" and ".docx". Those files are appended to
                // TX, while any other type is only downloaded to the PC.
                if (fi.Extension.ToLower().Contains(".doc")) appendServerTxT( sFileServerFileName, TX);                 
                else
                {
                    cComm.fileDownLoadToPc(sFileServerFileName);
                }
            }
        }

        /// <summary>
        /// 결재용 별표/서식 PDF 만들기 : 현행 별표 파일을 PC로 받아 PDF로 저장하고 그 경로를 ','로 이어 돌려준다
        /// bLaw : true 면 법령 XML(byullist/byul), false 면 신구 XML(byullist/byul/new/byul)
        /// </summary>
        internal string append_Byul(XmlNode dcLaw, HwpObjectLib.IHwpObject hwp, TXTextControl.TextControl TX, TXTextControl.TextControl TXTemp, bool bLaw = true)
        {
            string sFiles = string.Empty;
            try
            {
                // The descendant prefix finds byullist at any depth. In the new-old layout, only
                // the byul nested under new is taken.
                XmlNodeList byuls = dcLaw.SelectNodes(clsDef.descendant + (bLaw ? "byullist/byul" : "byullist/byul/new/byul"));
                foreach (XmlNode byul in byuls)
                {
                    // The current-state filter applies only to law XML. Every byul found in the
                    // new-old layout is converted.
                    if (bLaw && !cComm.isCurrent(byul)) continue;

                    string sServerFile = cComm.getNodeAttVal(byul, clsDef.attr.serverfilename);
                    if (sServerFile == string.Empty) continue;

                    // A failed download yields an empty path, and that entry is skipped without
                    // adding anything to the result.
                    string sPcFile = cComm.fileDownLoadToPc(sServerFile);
                    if (sPcFile == string.Empty) continue;

                    string sExt = Path.GetExtension(sPcFile).ToLower();
                    // The PDF is written beside the downloaded file with only the extension
                    // changed, for example a downloaded a.hwp becomes a.pdf in the same folder.
                    string sPdf = Path.ChangeExtension(sPcFile, ".pdf");
                    if (sExt.Contains(".doc"))
                    {
                        // TXTemp is reset for each Word file, so the PDF holds only that one
                        // attachment and not the text of an earlier one.
                        TXTemp.ResetContents();
                        appendTxT(TXTemp, File.ReadAllBytes(sPcFile), sExt);
                        TXTemp.Save(sPdf, TXTextControl.StreamType.AdobePDF);
                    }
                    else if (sExt != ".pdf")
                    {
                        hwp.Open(sPcFile, "", "");
                        hwp.SaveAs(sPdf, "PDF", "");
                    }
                    // Each path is followed by a comma, so two files give "x.pdf,y.pdf," with a
                    // trailing comma. A caller that splits the string must allow for the last
                    // empty piece.
                    sFiles += sPdf + ",";
                }
            }
            catch (Exception ex)
            {
                // On an exception, the paths gathered before the failure are still returned.
                clsCommon.WMsg(ex.ToString(), "append_Byul");
            }
            return sFiles;
        }

        internal string sinWordAppend_Byul(TXTextControl.TextControl TX, TXTextControl.TextControl TXTemp, XmlNode dcGLaw)
        {
            string sNewFileName = string.Empty;
            try
            {
                XmlNodeList byullaw = dcGLaw.SelectNodes(clsDef.descendant + "byullist/byul");

                foreach (XmlNode byul in byullaw)
                {
                    // Only byul entries whose startcha attribute equals clsDef.startcha take part,
                    // and all others are skipped.
                    if (cComm.getNodeAttVal(byul, clsDef.attr.startcha) != clsDef.startcha) continue;

                    string sBylCurState = cComm.getNodeAttVal(byul, clsDef.attr.curstate);
                    string sHeader = string.Empty;

                    string sCmpFileName = string.Empty;
                    string sOrgFileName = string.Empty;
                    string sOutFileName = string.Empty;

                    // A revision appends the old version and then the new one, each under its own
                    // header, so the two appear in that order in TX.
                    if (sBylCurState == clsDef.stateVal.revision)
                    {
                        XmlNode byulOld = byul.SelectSingleNode("old/byul");
                        sinWordAppend_Byul_sub(TX, TXTemp, byulOld, "[개정전]");

                        XmlNode byulNew = byul.SelectSingleNode("new/byul");
                        sinWordAppend_Byul_sub(TX, TXTemp, byulNew, "[개정후]");
                    }
                    else if (sBylCurState == clsDef.stateVal.NEW)
                    {
                        XmlNode byulNew = byul.SelectSingleNode("new/byul");
                        sinWordAppend_Byul_sub(TX, TXTemp, byulNew, "[신설]");
                    }
                    else if (sBylCurState.Contains(clsDef.stateVal.delete))
                    {
                        XmlNode byulOld = byul.SelectSingleNode("old/byul");
                        sinWordAppend_Byul_sub(TX, TXTemp, byulOld, "[삭제]");
                    }
                }

                return sNewFileName;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "append_Byul");
                return string.Empty;
            }
        }

        /// <summary>
        /// Appends one version of an attachment to TX under a header line. Only .hwp files and
        /// files whose extension contains ".doc" are downloaded. The file is loaded into TXTemp,
        /// then prtHeader adds the header, and the whole of TXTemp is appended to TX.
        /// </summary>
        private void sinWordAppend_Byul_sub(TXTextControl.TextControl TX, TXTextControl.TextControl TXTemp, XmlNode node, string header)
        {
            string sFileName = string.Empty;

            try
            {
                string sEFFileServerFileName = cComm.getNodeAttVal(node, clsDef.attr.serverfilename);

                if (sEFFileServerFileName == string.Empty) return;

                FileInfo fi = new FileInfo(sEFFileServerFileName);
                if (fi.Extension.ToLower() == ".hwp" || fi.Extension.ToLower().Contains(".doc"))
                {
                    sFileName = cComm.fileDownLoadToPc(sEFFileServerFileName);
                    if (sFileName == string.Empty) return;

                    
                    // If loadTxT reports failure, nothing is appended and the header is not
                    // written.
                    if (loadTxT(TXTemp, sFileName))
                    {
                        cTXT.prtHeader(TXTemp, header);

                        appendTxT(TX, TXTemp);
                    }                        
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "append_byul_subByDoc");
            }
        }

        /// <summary>
        /// Converts an HWP file to DOCX through axHwpCtrlTemp_auto and returns the new file name
        /// built from sBookId. If Open or SaveAs throws, the result stays empty, because the name
        /// is assigned only after the save.
        /// </summary>
        private string hwpToDocx(string hwpFile)
        {
            string sCorver2Docx = string.Empty;
            try
            {            
                axHwpCtrlTemp_auto.Open(hwpFile, hwpFile.saveExtension(), clsWin.versionwarning);
                axHwpCtrlTemp_auto.SaveAs(sBookId + ".docx", "OOXML", "");
                sCorver2Docx = sBookId + ".docx";
            }
            catch (Exception ex)
            {            
                clsCommon.WMsg(ex.ToString(), "hwpToDocx");              
            }

            return sCorver2Docx;
        }

        /// <summary>
        /// Saves the document currently open in axHwpCtrl as DOCX and then loads it into TX, or
        /// appends it to TX on a new page.
        /// </summary>
        internal void hwpToDocx(IHwpObject axHwpCtrl, TXTextControl.TextControl TX, bool append)
        {
            try
            {
                // With append set to false the control is cleared first, so only the converted
                // document remains.
                if (!append) TX.ResetContents();

                // The TmpPath directory from the configuration is created on first use, so SaveAs
                // has a folder to write into.
                string sUserPath = cComm.getConfig("TmpPath");
                if (!Directory.Exists(sUserPath)) Directory.CreateDirectory(sUserPath);

                // A random id gives each conversion its own temporary file name, so repeated calls
                // do not overwrite one another's output.
                string r1 = cComm.GetRandomId();

                string tmpHwpFile = string.Format("{0}\\{1}.docx", sUserPath, r1);
                axHwpCtrl.SaveAs(tmpHwpFile, "OOXML", "");

                if (append) TX.Append(tmpHwpFile, TXTextControl.StreamType.WordprocessingML, TXTextControl.AppendSettings.NewPage);
                else TX.Load(tmpHwpFile, TXTextControl.StreamType.WordprocessingML);

                FileInfo fi = new FileInfo(tmpHwpFile);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "hwpToDocx");
            }
        }

        /// <summary>
        /// Appends a jo title with a trailing space in the gaeBody style, then the body found under
        /// the jo's new child, which holds the content used for this output.
        /// </summary>
        private void gaeWordJotitle_re_appendJoEha(TXTextControl.TextControl TX, XmlNode node)
        {
            try
            {
                string joTitle = cComm.contTitle(node, false) + " ";

                appendText(TX, clsDef.PARASTYPE.gaeBody, TXTextControl.AppendSettings.CurrentFrame, joTitle);

                appendHangEha(TX, node.SelectSingleNode("new"));
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Recursively appends every cont element below node, in document order. Each one gets a
        /// style from getParaType and a frame setting that decides whether its first text opens a
        /// new frame.
        /// </summary>
        private void appendHangEha(TXTextControl.TextControl TX, XmlNode node)
        {
            string sTmp = string.Empty;

            try
            {
                if (node.Name.Equals(clsDef.elem.cont))
                {
                    string sStyleName = string.Empty;
                    TXTextControl.AppendSettings optFrame = TXTextControl.AppendSettings.CurrentFrame;

                    string sParentName = node.ParentNode.Name;

                    sStyleName = getParaType(node);

                    // A new frame opens for cont directly under a jo, or under the hang numbered
                    // "1" unless that hang belongs to a buchick. For example, cont under hang
                    // contno="1" of a jo gets NewFrame, while cont under hang contno="2" stays in
                    // the current frame.
                    if (sParentName.Equals(clsDef.elem.jo) || (sParentName.Equals(clsDef.elem.hang) && cComm.getNodeAttVal(node.ParentNode, clsDef.attr.contno).Equals("1")))
                    {
                        if (sParentName.Equals(clsDef.elem.hang))
                        {
                            sParentName = node.ParentNode.ParentNode.Name;
                            if (!sParentName.Equals(clsDef.elem.buchick)) optFrame = TXTextControl.AppendSettings.NewFrame;
                        }
                        else optFrame = TXTextControl.AppendSettings.NewFrame;
                    }

                    // On the PRIDENIX site, content always continues in the current frame,
                    // whatever the rule above decided.
                    if (clsDef.site == clsDef.SiteList.PRIDENIX) optFrame = TXTextControl.AppendSettings.CurrentFrame;

                    appendContNode_new(TX, node, sStyleName, optFrame, 0);
                }
     
               // Every child is visited, so cont elements nested under ho, mok or dan at any depth
               // are reached. The children of a cont are visited as well after it has been
               // appended.
               XmlNode childNode = node.FirstChild;
               while (childNode != null)
               {
                    appendHangEha(TX, childNode);
                    childNode = childNode.NextSibling;
               }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "junWordCreate4CD_re_HangEha");
            }
        }

        /// <summary>
        /// Does the same walk as appendHangEha but passes cellWidth down, so tables and images are
        /// sized to that cell and appendContNode_new leaves out the tag text.
        /// </summary>
        private void appendHangEha4singu(TXTextControl.TextControl TX, XmlNode node, int cellWidth)
        {
            string sTmp = string.Empty;

            try
            {
                if (node.Name.Equals(clsDef.elem.cont))
                {
                    string sStyleName = string.Empty;
                    TXTextControl.AppendSettings optFrame = TXTextControl.AppendSettings.CurrentFrame;

                    string sParentName = node.ParentNode.Name;

                    sStyleName = getParaType(node);

                    // Unlike appendHangEha, this version used for cells starts a new frame for
                    // hang number 1 even inside a buchick, and has no PRIDENIX override.
                    if (sParentName.Equals(clsDef.elem.jo) || (sParentName.Equals(clsDef.elem.hang) && cComm.getNodeAttVal(node.ParentNode, clsDef.attr.contno).Equals("1")))
                    {
                        // Here the only condition is the parent, so hang number 1 gets a new frame
                        // whatever element the hang sits in.
                        optFrame = TXTextControl.AppendSettings.NewFrame;
                    }

                    appendContNode_new(TX, node, sStyleName, optFrame, cellWidth);
                }

                XmlNode childNode = node.FirstChild;
                while (childNode != null)
                {
                    appendHangEha4singu(TX, childNode, cellWidth);
                    childNode = childNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "junWordCreate4CD_re_HangEha");
            }
        }

        

        /// <summary>
        /// Loads HTML into TX and returns it as RTF, with every table rescaled to fit the cell
        /// width less 4 mm. Any earlier content of TX is discarded.
        /// </summary>
        private string getRtfByHTML(TXTextControl.TextControl TX, string html, int currentCellwidth)
        {
            //table 폭 조정
            int documentWidth = currentCellwidth - mmTotwip(4);

            String sTmpRtf = string.Empty;
            TX.ResetContents();

            // The literal text "&nbsp;" is removed entirely and not replaced by a space.
            html = html.Replace("&nbsp;", "");

            TX.Load(html, TXTextControl.StringStreamType.HTMLFormat);

            // Tables get consecutive IDs starting at 10, so getTableWidth can look each one up by
            // ID.
            int i = 10;
            foreach (TXTextControl.Table currentTable in TX.Tables)
            {
                currentTable.ID = i++;
            }

            foreach (TXTextControl.Table currentTable in TX.Tables)
            {
                //document width                
                int tableWidth = getTableWidth(TX, currentTable.ID);

                foreach (TXTextControl.TableCell currentCell in currentTable.Cells)
                {
                    int currentCellWidth = currentCell.Width;

                    // Cells are scaled in proportion. For example, a 6000-wide table fitted to
                    // 9000 turns a 2000 cell into 2000*9000/6000 = 3000. Integer division
                    // truncates, so the new total can fall a little below the target.
                    currentCell.Width = currentCell.Width * documentWidth / tableWidth;
                }

                int x = getTableWidth(TX, currentTable.ID);
            }

            // One uniform format is applied to the whole loaded text: justified alignment, a 1 mm
            // bottom distance, 1 mm left and right indents, a fixed font and no bold.
            TX.SelectAll();
            TX.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Justify;
            TX.Selection.ParagraphFormat.BottomDistance = mmTotwip(1);
            TX.Selection.ParagraphFormat.AbsoluteLineSpacing = 100;
            TX.Selection.ParagraphFormat.LineSpacing = 100;
            TX.Selection.ParagraphFormat.LeftIndent = mmTotwip(1);
            TX.Selection.ParagraphFormat.RightIndent = mmTotwip(1);
            TX.Selection.FontName = "굴림체";
            TX.Selection.FontSize = 200;
            TX.Selection.Bold = false;
            // The selection is collapsed before the underline is set, so the double underline is
            // not applied across the selected text.
            TX.Selection.Length = 0;
            TX.Selection.Underline = TXTextControl.FontUnderlineStyle.DoubleLine2;

            // Pending Windows messages are processed before the control content is saved to RTF.
            Application.DoEvents();
            TX.Save(out sTmpRtf, TXTextControl.StringStreamType.RichTextFormat);

            return sTmpRtf;
        }

        /// <summary>
        /// Renders one cont node into the cleared TX with the tableBody style and returns the
        /// result as RTF. A null node returns an empty string without touching TX.
        /// </summary>
        private string contNodeToRtf(TXTextControl.TextControl TX, XmlNode node, int cellWidth)
        {
            string sTmpRtf = string.Empty;

            if (node == null) return sTmpRtf;

            TX.ResetContents();

            string sTmp = string.Empty;

            TXTextControl.AppendSettings optFrame = TXTextControl.AppendSettings.DontFormatText;
            string sStyleName = clsDef.PARASTYPE.tableBody;

            try
            {
                appendContNode_new(TX, node, sStyleName, optFrame, cellWidth);

                TXTextControl.SaveSettings svsettings = new TXTextControl.SaveSettings();
                // Images are written as file references, not embedded data, so the RTF depends on
                // the downloaded image files staying in place.
                svsettings.ImageSaveMode = TXTextControl.ImageSaveMode.WithFilename;

                TX.Save(out sTmpRtf, TXTextControl.StringStreamType.RichTextFormat, svsettings);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "contNodeToRtf");
            }


            return sTmpRtf;
        }

        /// <summary>
        /// Renders a node into the cleared TX as RTF for a table cell. If the node has direct jo
        /// children, each jo gets a bold title followed by its body. Otherwise the node's own cont
        /// content is rendered.
        /// </summary>
        private string joNodeToRtf(TXTextControl.TextControl TX, XmlNode node, int cellWidth)
        {
            string sTmpRtf = string.Empty;

            if (node == null) return sTmpRtf;

            TX.ResetContents();

            string sTmp = string.Empty;

            TXTextControl.AppendSettings optFrame = TXTextControl.AppendSettings.ReformatText;
            string sStyleName = clsDef.PARASTYPE.tableBody;

            try
            {
                //항이 없이 내용만 있는 경우
                XmlNodeList joList = node.SelectNodes(clsDef.elem.jo);
                
                if (joList.Count == 0) appendHangEha4singu(TX, node, cellWidth);
                else
                {
                    foreach (XmlNode jonode in joList)
                    {
                        string joTitle = cComm.contTitle(jonode, false);
                        TXTextControl.Selection selection = appendText(TX, clsDef.PARASTYPE.junJoTitle, TXTextControl.AppendSettings.ReformatText, joTitle);

                        string tmpText = selection.Text;

                        // appendText returns the selection of the title it just added, so only the
                        // title text becomes bold.
                        selection.Bold = true;
                        appendHangEha4singu(TX, jonode, cellWidth);
                    }
                }

                TXTextControl.SaveSettings svsettings = new TXTextControl.SaveSettings();
                svsettings.ImageSaveMode = TXTextControl.ImageSaveMode.WithFilename;

                TX.Save(out sTmpRtf, TXTextControl.StringStreamType.RichTextFormat, svsettings);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "contNodeToRtf");
            }


            return sTmpRtf;
        }

        /// <summary>
        /// Appends a cont node's content and then its tag. The tag is appended in black with a
        /// leading space, and only outside table cells, where cellWidth is 0.
        /// </summary>
        private void appendContNode_new(TXTextControl.TextControl TX, XmlNode node
                                    , string sPARASTYPE
                                    , TXTextControl.AppendSettings appendSetting
                                    , int cellWidth)
        {
            if (node == null) return;

            string sTmp = string.Empty;

            try
            {
                // A first-hang style is replaced by junHang when the cont's grandparent is a
                // buchick, for example cont under hang under buchick.
                if (sPARASTYPE == clsDef.PARASTYPE.firstHang && node.ParentNode.ParentNode.Name == clsDef.elem.buchick) sPARASTYPE = clsDef.PARASTYPE.junHang;

                appendContNode_re(TX, node, sPARASTYPE, ref appendSetting, cellWidth);

                string sConTag = cComm.getNodeAttVal(node, clsDef.gbnVal.showtag);
                // The showtag attribute takes precedence, and tag is used only when showtag is
                // empty.
                if (sConTag == "") sConTag = cComm.getNodeAttVal(node, clsDef.gbnVal.tag);

                sTmp = " " + sConTag;
                if (clsDef.HIDETAG) sTmp = "";

                if (!sTmp.Equals("") && cellWidth == 0) appendText(TX, sPARASTYPE, TXTextControl.AppendSettings.DontFormatText, sTmp, System.Drawing.Color.Black);
            }
            catch (Exception ex) { clsCommon.WMsg(ex); }
                        
        }

        /// <summary>
        /// Recursively appends the text, tables, images and line breaks of a cont subtree.
        /// appendSetting is passed by ref and set to DontFormatText after the first item is
        /// appended, so only that first item uses the caller's setting, such as NewFrame, and
        /// everything after it continues in the same paragraph.
        /// </summary>
        private void appendContNode_re(TXTextControl.TextControl TX, XmlNode node
                                     , string sPARASTYPE
                                     , ref TXTextControl.AppendSettings appendSetting
                                     , int cellWidth)
        {
            if (node == null) return;

            string sTmp = string.Empty;

            try
            {
                if (node.NodeType == XmlNodeType.Element && node.Name.Equals("table"))
                {
                    // The trimmed inner text of the table element is passed to getTableRtf as the
                    // table source. The RTF is built in textControl3 and then appended to TX.
                    sTmp = node.InnerText.Trim();

                    string sTableRtf = string.Empty;
                    // Inside a cell, the table is sized to the cell width. Otherwise it is
                    // formatted from the paragraph style and followed by a blank binjul paragraph.
                    if (cellWidth > 0)
                    {
                        sTableRtf = getTableRtf(textControl3, sTmp, cellWidth);
                    }
                    else
                    {
                        sTableRtf = getTableRtf(textControl3, sTmp, sPARASTYPE);
                    }
                    TX.Append(sTableRtf, TXTextControl.StringStreamType.RichTextFormat, TXTextControl.AppendSettings.CurrentFrame);
                    if (cellWidth == 0)
                    {
                        appendText(TX, clsDef.PARASTYPE.binjul, TXTextControl.AppendSettings.CurrentFrame, " ");
                    }
                    appendSetting = TXTextControl.AppendSettings.DontFormatText;
                }
                else if (node.NodeType == XmlNodeType.Element && node.Name.Equals("span")
                    && cComm.getNodeAttVal(node, "style").Contains("color"))
                {
                    // A span whose style contains "color" appends nothing itself. Its text
                    // children are reached by the recursion below and are drawn in red.
                    appendSetting = TXTextControl.AppendSettings.DontFormatText;
                }

                else if (node.NodeType == XmlNodeType.Element && (node.Name.Equals("IMG") || node.Name.Equals("image")))
                {
                    insertImage(TX, node, sPARASTYPE, cellWidth);
                    appendSetting = TXTextControl.AppendSettings.DontFormatText;
                }
                else if (node.NodeType == XmlNodeType.Element && node.Name.Equals("a5b5"))
                {
                    // An a5b5 element becomes a carriage return in the current paragraph style.
                    sTmp = "\r";
                    appendText(TX, sPARASTYPE, TXTextControl.AppendSettings.CurrentFrame, sTmp);
                    appendSetting = TXTextControl.AppendSettings.DontFormatText;
                }
                else if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.Whitespace)//innerText까지 append
                {
                    System.Drawing.Color fontColor;
                    // Text whose direct parent is a span is drawn in red, and all other text in
                    // black. This includes spans whose style has no color.
                    if (node.ParentNode.Name.Equals("span")) fontColor = System.Drawing.Color.Red;
                    else fontColor = System.Drawing.Color.Black;

                    // The text still holds the literal sequences "&lt;" and "&gt;", and these are
                    // turned back into angle brackets before they are appended.
                    sTmp = node.InnerText.Replace("&lt;", "<").Replace("&gt;", ">");
                    appendText(TX, sPARASTYPE, appendSetting, sTmp, fontColor);

                    appendSetting = TXTextControl.AppendSettings.DontFormatText;
                }

                XmlNode childNode = node.FirstChild;
                while (childNode != null)
                {
                    appendContNode_re(TX, childNode, sPARASTYPE, ref appendSetting, cellWidth);
                    childNode = childNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "appendContNode_re_re");
            }
        }

        /// <summary>
        /// Reads the image element's src, width, height and hspace attributes from a separate parse
        /// of its outer XML, downloads the image and inserts it. If hspace is "1", the image
        /// displaces whole lines, and otherwise it is inserted as a character.
        /// </summary>
        private void insertImage(TXTextControl.TextControl TX, XmlNode imageNode, string parasType, int cellWidth)
        {
            string sImgOuterXml = imageNode.OuterXml.Trim();
            clsCommon.doc_root sImgDocRoot = cComm.getDocRoot(sImgOuterXml);

            string src = cComm.getNodeAttVal(sImgDocRoot.root, "src");
            sImgDocRoot.root.Attributes["src"].Value = src;
            string s = cComm.xmlDocToStr(sImgDocRoot.xdoc);

            string imgPath = cComm.imagefileDownLoadToPc(src);

            string width = cComm.getNodeAttVal(sImgDocRoot.root, "width");
            string height = cComm.getNodeAttVal(sImgDocRoot.root, "height");

            int iWidth = 0;
            int iHeight = 0;

            // An empty attribute leaves the size at 0, which the next method reads as no requested
            // size for that axis.
            if(!width.Equals("")) iWidth = Convert.ToInt32(width);
            if(!height.Equals("")) iHeight = Convert.ToInt32(height);

            TXTextControl.ImageInsertionMode imageInsertionMode = TXTextControl.ImageInsertionMode.AsCharacter;
            if (cComm.getNodeAttVal(sImgDocRoot.root, "hspace").Equals("1")) imageInsertionMode = TXTextControl.ImageInsertionMode.DisplaceCompleteLines;


            insertImage(TX, imgPath, iWidth, iHeight, imageInsertionMode, parasType, cellWidth);
        }

        /// <summary>
        /// Inserts an image file into TX, scaled to the requested pixel size and shrunk when it is
        /// wider than the available width. An empty path returns without inserting anything.
        /// </summary>
        private void insertImage(TXTextControl.TextControl TX, string imageFilePath, int imageWidth, int imageHeight, TXTextControl.ImageInsertionMode imageInsertionMode, string paraType, int cellWidth)
        {
            try
            {
                if (imageFilePath == "") return;

                if (cellWidth == 0)
                {
                    // Outside a cell, the available width is the page width less both margins and
                    // 4, passed through mmTotwip. Inside a cell, 4 mm is taken off the given
                    // width.
                    int iWidth = Convert.ToInt32(TX.PageSize.Width);

                    TXTextControl.Section sec1 = TX.Sections.GetItem();
                    int marginLeft = Convert.ToInt32(sec1.Format.PageMargins.Left);
                    int marginRight = Convert.ToInt32(sec1.Format.PageMargins.Right);

                    cellWidth = mmTotwip(iWidth - marginLeft - marginRight - 4);
                }
                else cellWidth -= mmTotwip(4);

                FileInfo fi = new FileInfo(imageFilePath);

                System.Drawing.Image image = System.Drawing.Image.FromFile(imageFilePath);

                // create a frame object
                TXTextControl.Image img = new TXTextControl.Image();
                // assign a local image file to the frame
                img.FileName = imageFilePath;

                // get the filter index for the image
                img.FilterIndex = getImageFilterIndex(fi.Extension.ToUpper());

                // The image's natural size in pixels is converted to twips for the width
                // comparison below.
                int imageTwipWidth = clsCommon.pixelToTwip(image.Size.Width);
                int imageTwipHeight = clsCommon.pixelToTwip(image.Size.Height);

                int adjustWidth = 0;
                int adjustHeight = 0;
                if (imageWidth > 0)
                {
                    // The requested pixel width becomes a percentage of the natural width. For
                    // example, a 400 px image with width 200 gets HorizontalScaling 50 and an
                    // effective width of pixelToTwip(200).
                    img.HorizontalScaling = imageWidth * 100 / image.Size.Width;
                    imageTwipWidth = clsCommon.pixelToTwip(image.Size.Width * img.HorizontalScaling / 100);
                    adjustWidth = img.HorizontalScaling;
                }

                if (imageHeight > 0)
                {
                    img.VerticalScaling = imageHeight * 100 / image.Size.Height;
                    imageTwipHeight = clsCommon.pixelToTwip(image.Size.Height * img.VerticalScaling / 100);
                    adjustHeight = img.VerticalScaling;
                }

                if (cellWidth > 0)
                {
                    // If the image is wider than the available width, both axes get the same scale
                    // of width*135/imageWidth. For example, 3000 against 6000 twips gives 67.
                    if (cellWidth < imageTwipWidth)
                    {
                        img.HorizontalScaling = cellWidth * 135 / imageTwipWidth;    
                        img.VerticalScaling = img.HorizontalScaling;

                        // If the scale from the attributes is smaller than the fitting scale, the
                        // attribute scales are kept, with the vertical scale falling back to the
                        // horizontal one. For example, an attribute scale of 50 against a fitting
                        // scale of 67 leaves 50.
                        if ((adjustWidth != 0) && (adjustWidth < img.HorizontalScaling)) 
                        {
                            img.HorizontalScaling = adjustWidth;
                            img.VerticalScaling = (adjustHeight != 0) ? adjustHeight : adjustWidth;
                        }
                    }

                }  


                // allow the user to resize the image in the text control
                img.Sizeable = true;

                // set the image save mode
                img.SaveMode = TXTextControl.ImageSaveMode.WithFilename;

                // insert the frame in the text control


                if (imageInsertionMode == TXTextControl.ImageInsertionMode.DisplaceCompleteLines)
                {
                    // A space paragraph is appended first so the image has an anchor in the
                    // current paragraph style. Line-displacing images are added at -1, and
                    // character images are added at the current input position.
                    appendText(TX, paraType, TXTextControl.AppendSettings.DontFormatText, " ");
                    TX.Images.Add(img, -1);
                }
                else
                {
                    appendText(TX, paraType, TXTextControl.AppendSettings.ReformatText, " ");
                    TX.Images.Add(img, TXTextControl.HorizontalAlignment.Left, TX.InputPosition.TextPosition, imageInsertionMode);
                }

                int[] distance = img.TextDistances;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString());
            }

        }

        /// <summary>
        /// Maps an upper-case file extension, including its dot, to the value assigned to
        /// TXTextControl.Image.FilterIndex. Any extension not listed returns -1, and ".JPG" and
        /// ".JPEG" share one value.
        /// </summary>
        private int getImageFilterIndex(string extension)
        {
            int imageFilterIndex = -1;

            switch (extension)
            {
                case ".BMP":
                    imageFilterIndex = 1;
                    break;
                case ".TIF":
                    imageFilterIndex = 2;
                    break;
                case ".WMF":
                    imageFilterIndex = 3;
                    break;
                case ".PNG":
                    imageFilterIndex = 4;
                    break;
                case ".JPG":
                case ".JPEG":
                    imageFilterIndex = 5;
                    break;
                case ".GIF":
                    imageFilterIndex = 6;
                    break;
                case ".EMF":
                    imageFilterIndex = 7;
                    break;
            }

            return imageFilterIndex;
        }

        /// <summary>
        /// Chooses the paragraph style for a cont from its parent element. Under a jo, a buchick or
        /// hang number "1", the style is firstHang, or junCont on PRIDENIX, and crtDoc "GAE"
        /// overrides either with junHang. Any other hang gives junHang, ho, mok and dan give their
        /// own styles, and any other parent gives an empty string.
        /// </summary>
        private string getParaType(XmlNode node)
        {
            string pName = node.ParentNode.Name;

            string paraType = string.Empty;

            try
            {
                if (pName.Equals(clsDef.elem.jo) || pName.Equals(clsDef.elem.buchick))
                {
                    if (clsDef.site == clsDef.SiteList.PRIDENIX) paraType = clsDef.PARASTYPE.junCont;
                    else paraType = clsDef.PARASTYPE.firstHang;

                    if(clsDef.crtDoc == "GAE") paraType = clsDef.PARASTYPE.junHang;
                }
                else if (pName.Equals(clsDef.elem.hang))
                {
                    if (cComm.getNodeAttVal(node.ParentNode, clsDef.attr.contno).Equals("1"))
                    {
                        if (clsDef.site == clsDef.SiteList.PRIDENIX) paraType = clsDef.PARASTYPE.junCont;
                        else paraType = clsDef.PARASTYPE.firstHang;

                        if(clsDef.crtDoc == "GAE") paraType = clsDef.PARASTYPE.junHang;
                    }
                    else paraType = clsDef.PARASTYPE.junHang;
                }
                else if (pName.Equals(clsDef.elem.ho)) paraType = clsDef.PARASTYPE.junHo;
                else if (pName.Equals(clsDef.elem.mok)) paraType = clsDef.PARASTYPE.junMok;
                else if (pName.Equals(clsDef.elem.dan)) paraType = clsDef.PARASTYPE.junDan;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }

            return paraType;
        }

        /// <summary>
        /// Returns the paragraph style for paraType from a site-specific builder. BRIDERIO and
        /// PRIDENIX have their own builders, and every other site uses the default one.
        /// </summary>
        public TXTextControl.ParagraphStyle getParagrapStyle(string paraType)
        {
            TXTextControl.ParagraphStyle ps = new TXTextControl.ParagraphStyle(paraType);

            if (clsDef.site == clsDef.SiteList.BRIDERIO) ps = getParagrapStyle4BRIDERIO(paraType);
            else if (clsDef.site == clsDef.SiteList.PRIDENIX) ps = getParagrapStyle4PRIDENIX(paraType);
            else ps = getParagrapStyle4default(paraType);
            
            return ps;
        }
    }
}
