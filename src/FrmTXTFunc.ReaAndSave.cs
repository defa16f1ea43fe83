using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TXTextControl;
using HorizontalAlignment = TXTextControl.HorizontalAlignment;

namespace AlveLix
{
    public partial class FrmTXTFunc : Form
    {
        /// <summary>
        /// </summary>
        /// <param name="paraType">단락 style</param>
        public ParagraphStyle getParagrapStyle4BRIDERIO(string paraType)
        {
            // Font sizes here are in twips, so 200 is 10 pt and 400 is 20 pt. A type that matches
            // no branch is returned with only its name set.
            ParagraphStyle ps = new ParagraphStyle(paraType);

            if (paraType.Equals(clsDef.PARASTYPE.binjul))
            {
                ps.FontName = "바탕체";
                ps.Bold = false;
                ps.FontSize = 30;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Center;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(1);
                ps.ParagraphFormat.LineSpacing = 30;
                ps.ParagraphFormat.BottomDistance = mmTotwip(0);
                ps.ParagraphFormat.LeftIndent = mmTotwip(0);
                ps.ParagraphFormat.TopDistance = mmTotwip(0);
                ps.Underline = FontUnderlineStyle.Word;
            }
            else if (paraType.Equals(clsDef.PARASTYPE.title))
            {
                ps.FontName = "바탕체";
                ps.Bold = true;
                ps.FontSize = 400;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Justify;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 100;
                ps.ParagraphFormat.BottomDistance = mmTotwip(15);
                ps.ParagraphFormat.LeftIndent = mmTotwip(0);
                ps.ParagraphFormat.TopDistance = mmTotwip(5);
                ps.Underline = FontUnderlineStyle.Word;

            }
            else if (paraType.Equals(clsDef.PARASTYPE.JunTitle))
            {
                ps.FontName = "바탕체";
                ps.Bold = true;
                ps.FontSize = 400;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Justify;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 100;
                ps.ParagraphFormat.BottomDistance = mmTotwip(10);
                ps.ParagraphFormat.LeftIndent = mmTotwip(0);
                ps.ParagraphFormat.TopDistance = mmTotwip(5);
                ps.Underline = FontUnderlineStyle.Word;

            }
            else if (paraType.Equals(clsDef.PARASTYPE.junJoEsangTitle))
            {

                ps.FontName = "바탕체";
                ps.Bold = true;
                ps.FontSize = 240;
                ps.ForeColor = Color.Black;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Justify;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 100;
                ps.ParagraphFormat.BottomDistance = mmTotwip(3);
                ps.ParagraphFormat.LeftIndent = mmTotwip(0);
                ps.ParagraphFormat.TopDistance = mmTotwip(5);

            }
            else if (paraType.Equals(clsDef.PARASTYPE.junJoTitle))
            {
                ps.FontName = "돋움체";
                ps.Bold = true;
                ps.FontSize = 200;
                ps.ForeColor = Color.Black;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Center;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 100;
                ps.ParagraphFormat.BottomDistance = mmTotwip(1);
                ps.ParagraphFormat.LeftIndent = mmTotwip(0);
                ps.ParagraphFormat.TopDistance = mmTotwip(5);

            }
            else if (paraType.Equals(clsDef.PARASTYPE.junBody) || paraType.Equals(clsDef.PARASTYPE.junHang) ||
                     paraType.Equals(clsDef.PARASTYPE.junHo) || paraType.Equals(clsDef.PARASTYPE.junMok) ||
                     paraType.Equals(clsDef.PARASTYPE.junDan) || paraType.Equals(clsDef.PARASTYPE.junCont))
            {
                int indent = 0;

                if (paraType.Equals(clsDef.PARASTYPE.junHang))
                    indent = mmTotwip(5);
                else if (paraType.Equals(clsDef.PARASTYPE.junHo))
                {
                    // For a junHo paragraph the indent depends on the site and on _oneHang. On the
                    // PRIDENIX site it is always 10 mm; elsewhere it is 5 mm when _oneHang is set
                    // and 10 mm otherwise.
                    if (clsDef.site == clsDef.SiteList.PRIDENIX)
                        indent = mmTotwip(10);
                    else
                    {
                        if (_oneHang)
                            indent = mmTotwip(5);
                        else
                            indent = mmTotwip(10);
                    }
                }
                else if (paraType.Equals(clsDef.PARASTYPE.junMok))
                    indent = mmTotwip(15);
                else if (paraType.Equals(clsDef.PARASTYPE.junDan))
                    indent = mmTotwip(20);
                else if (paraType.Equals(clsDef.PARASTYPE.junCont))
                    indent = mmTotwip(5);

                ps.FontName = "바탕체";
                ps.Bold = false;
                ps.FontSize = 200;
                ps.ForeColor = Color.Black;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Distributed;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 130;
                ps.ParagraphFormat.BottomDistance = mmTotwip(0);
                ps.ParagraphFormat.LeftIndent = indent;

                //본문,항,호,목,단
                if (paraType.Equals(clsDef.PARASTYPE.junCont))
                {
                    ps.ParagraphFormat.TopDistance = mmTotwip(0);
                    ps.ParagraphFormat.HangingIndent = mmTotwip(0);
                }
                else
                {
                    ps.ParagraphFormat.TopDistance = mmTotwip(0);
                    ps.ParagraphFormat.HangingIndent = mmTotwip(0);
                }

                // Ho, Mok and Dan paragraphs get a 5 mm hanging indent, replacing the zero set
                // just above.
                if (paraType.Equals(clsDef.PARASTYPE.junHo) ||
                    paraType.Equals(clsDef.PARASTYPE.junMok) ||
                    paraType.Equals(clsDef.PARASTYPE.junDan))
                    ps.ParagraphFormat.HangingIndent = mmTotwip(5);


            }
            else if (paraType.Equals(clsDef.PARASTYPE.junHang1) || paraType.Equals(clsDef.PARASTYPE.firstHang))
            {
                int ex = 0;
                ex = 0;
                ps.FontName = "바탕체";
                ps.Bold = false;
                ps.FontSize = 200;
                ps.ForeColor = Color.Black;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Distributed;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 130;
                ps.ParagraphFormat.BottomDistance = mmTotwip(0);
                // These first-hang paragraphs start at no left indent and use a 5 mm hanging
                // indent plus 5 mm of space above.
                ps.ParagraphFormat.LeftIndent = ex;
                ps.ParagraphFormat.TopDistance = mmTotwip(5);
                ps.ParagraphFormat.HangingIndent = mmTotwip(5);

            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableBody))
            {
                int ex = 0;
                ex = mmTotwip(0);
                ps.FontName = "바탕체";
                ps.Bold = false;
                ps.FontSize = 200;
                ps.ForeColor = Color.Black;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Center;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 130;
                ps.ParagraphFormat.BottomDistance = mmTotwip(0);
                ps.ParagraphFormat.LeftIndent = ex;
                ps.ParagraphFormat.TopDistance = mmTotwip(0);
                ps.ParagraphFormat.HangingIndent = mmTotwip(0);

            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableBody4sinsul))
            {
                int ex = 0;
                ex = mmTotwip(0);
                ps.FontName = "바탕체";
                ps.Bold = false;
                ps.FontSize = 200;
                ps.ForeColor = Color.Black;
                ps.Underline = FontUnderlineStyle.DashWaveHeavy;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Justify;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 130;
                ps.ParagraphFormat.BottomDistance = mmTotwip(0);
                ps.ParagraphFormat.LeftIndent = ex;
                ps.ParagraphFormat.TopDistance = mmTotwip(0);
                ps.ParagraphFormat.HangingIndent = mmTotwip(0);

            }
            else if (paraType.Equals(clsDef.PARASTYPE.gaeJoTitle))
            {
                ps.FontName = "돋움체";
                ps.Bold = true;
                ps.FontSize = 200;
                ps.ForeColor = Color.Black;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Center;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 100;
                ps.ParagraphFormat.BottomDistance = mmTotwip(5);
                ps.ParagraphFormat.LeftIndent = mmTotwip(0);
                ps.ParagraphFormat.TopDistance = mmTotwip(10);

            }
            else if (paraType.Equals(clsDef.PARASTYPE.gaeBody))
            {
                ps.FontName = "바탕체";
                ps.Bold = false;
                ps.FontSize = 200;
                ps.ForeColor = Color.Black;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Center;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 130;
                ps.ParagraphFormat.BottomDistance = mmTotwip(1);
                ps.ParagraphFormat.LeftIndent = mmTotwip(0);
                ps.ParagraphFormat.TopDistance = mmTotwip(0);
                ps.ParagraphFormat.HangingIndent = mmTotwip(0);

            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableTitle))
            {
                ps.FontName = _sFontName;
                ps.Bold = true;
                ps.FontSize = 230;
                ps.ForeColor = Color.Black;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Justify;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 100;

            }
            else if (paraType.Equals(clsDef.PARASTYPE.tableBody))
            {
                ps.FontName = _sFontName;
                ps.Bold = false;
                ps.FontSize = 200;
                ps.ForeColor = Color.Black;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Distributed;
                ps.ParagraphFormat.AbsoluteLineSpacing = mmTotwip(5);
                ps.ParagraphFormat.LineSpacing = 120;

            }
            else if (paraType.Equals(clsDef.PARASTYPE.cellRight))
            {
                int ex = 0;
                ex = mmTotwip(0);
                ps.FontName = "바탕체";
                ps.Bold = true;
                ps.FontSize = 200;
                ps.ForeColor = Color.Red;
                ps.Underline = FontUnderlineStyle.DashWaveHeavy;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Right;

            }
            else if (paraType.Equals(clsDef.PARASTYPE.cellLeft))
            {
                int ex = 0;
                ex = mmTotwip(0);
                ps.FontName = "바탕체";
                ps.Bold = false;
                ps.FontSize = 200;
                ps.ForeColor = Color.Black;
                ps.Underline = FontUnderlineStyle.Word;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Center;

            }
            else if (paraType.Equals(clsDef.PARASTYPE.cellCenter))
            {
                int ex = 0;
                ex = mmTotwip(0);
                ps.FontName = "바탕체";
                ps.Bold = false;
                ps.FontSize = 200;
                ps.ForeColor = Color.Black;
                ps.Underline = FontUnderlineStyle.DoubleHeavyWave;
                ps.ParagraphFormat.Alignment = HorizontalAlignment.Justify;

            }
            return ps;
        }

        private string hangNo(string s)
        {
            string sResult = string.Empty;

            sResult = s;
            // Each entry in asHisoory is replaced by the asChange entry at the same index, so both
            // arrays must keep the same length and order. Replacements run one after another, and
            // text that is not in the list passes through unchanged.
            string[] asHisoory = new string[] { "&#x246F;", "&#x2470;", "&#x2471;", "&#x2472;", "&#x2473;", "&#x3251;", "&#x3252;", "&#x3253;", "&#x3254;", "&#x3255;", "&#x3256;", "&#x3257;", "&#x3258;", "&#x3259;", "&#x325A;" };//바탕체 일때..
            string[] asChange = new string[] { "##16##", "##17##", "##18##", "##19##", "##20##", "##21##", "##22##", "##23##", "##24##", "##25##", "##26##", "##27##", "##28##", "##29##", "##30##" };//바탕체 일때..
            for (int i = 0; i < asHisoory.Length; i++)
            {
                sResult = sResult.Replace(asHisoory[i], asChange[i]);
            }
            return sResult;
        }

        public bool SaveFileToServer(string statecd, string filecd, TextControl TX, bool msg)
        {
            try
            {
                string id = string.Empty;

                // An empty server file name means nothing is stored yet for this state history id.
                // In that case a new file id is requested; otherwise the existing id is reused so
                // that the upload replaces the stored file.
                string sServerFilename = cComm.getServerFileNameByStateHistoryId(_sStateHisoryId, filecd);

                if (!sServerFilename.Equals(""))
                {
                    if (msg)
                    {
                        // If the user declines to overwrite, the method still returns true,
                        // because cancelling is not treated as a failure.
                        if (!cComm.ynMsg("서버에 이미 파일이 저장되어 있습니다.\n\n서버파일을 덮어쓰시겠습니까?", "서버로저장"))
                            return true;
                    }
                    // The stored name minus everything from its first dot is reused as the file
                    // id; for example "12345.docx" gives "12345". A name with no dot makes Remove
                    // throw, and the catch below then returns false.
                    id = sServerFilename.Remove(sServerFilename.IndexOf("."));
                }
                else
                {
                    id = cComm.getID("FileID");
                    // getID reports failure by returning text that contains "오류" rather than by
                    // throwing, so the result has to be checked here.
                    if (id.Contains("오류"))
                    {
                        clsCommon.WMsg("getId 오류!\r\r잠시후에 다시 작업해 보시고 문제가 계속되면\r\r 관리자에게 문의하세요!", "getID 오류");
                        return false;
                    }
                }

                if (!UpLoadToServer(statecd, filecd, id, TX))
                {
                    clsCommon.WMsg("파일 저장에 실패하였습니다!", "파일저장실패");
                    return false;
                }

                if (msg)
                    clsCommon.WMsg("파일 저장이 완료되었습니다!", "파일저장");
                return true;
            }
            catch
            {
                // Any exception, including one thrown during upload, is swallowed here and
                // reported only through the false return value, with no message shown.
                return false;
            }
        }

        private bool UpLoadToServer(string statecd, string filecd, string fileid, TextControl TX)
        {
            string a = "docx";

            string tmpfolder = cComm.getConfig("TmpPath");
            string tmpfilenm;

            if (!Directory.Exists(tmpfolder))
                Directory.CreateDirectory(tmpfolder);

            string sFilecd = cComm.GetRandomId();

            string s발췌Hname = cComm.findFilecdHname(filecd);

            // For the AN, REA and GAE file codes the label in the temporary file name is built
            // from the revision kind, overriding the name returned by findFilecdHname.
            if (filecd.Equals("AN"))
            {
                s발췌Hname = clsDef.BookInfo.revCd.Equals("개정") ? " 일부" + clsDef.BookInfo.revCd + "안" : clsDef.BookInfo.revCd + "안";

            }
            else if (filecd.Equals("REA"))
            {
                s발췌Hname = clsDef.BookInfo.revCd + "요지";

            }
            else if (filecd.Equals("GAE"))
            {
                s발췌Hname = clsDef.BookInfo.revCd + "문";
            }

            // Two names are built from two different random ids. The document is saved under the
            // second name and copied to the first, and it is the copy that is uploaded and then
            // deleted.
            string servertmpfile = string.Format("{0}\\{1}_{2}.{3}", tmpfolder, sFilecd, s발췌Hname, a);
            sFilecd = cComm.GetRandomId();
            tmpfilenm = string.Format("{0}\\{1}_{2}.{3}", tmpfolder, sFilecd, s발췌Hname, a);
            TX.Save(tmpfilenm, StreamType.WordprocessingML);


            FileInfo fInfo = new FileInfo(tmpfilenm);
            fInfo.CopyTo(servertmpfile, true);

            fInfo = new FileInfo(servertmpfile);

            _File.fileid = fileid;
            _File.filecd = filecd;
            _File.pcfilename = fInfo.Name;
            // The stored server name is the file id plus the local extension, so it is always
            // ".docx" here. SaveFileToServer relies on this when it strips the extension to reuse
            // the id.
            _File.serverfile = fileid + fInfo.Extension;
            _File.bookid = sBookId;
            _File.statecd = statecd;
            // Substring(1) drops the leading dot, leaving "docx" as the file type.
            _File.filetype = fInfo.Extension.Substring(1);
            _File.fullname = servertmpfile;
            _File.work = "INSERT";
            _File.statehistoryid = clsDef.BookInfo.stateHistoryId;

            if (cComm.fileUpload(_File))
            {
                // The uploaded copy is deleted whether the upload succeeds or fails.
                fInfo.Delete();

                return true;
            }
            fInfo.Delete();
            return false;
        }

        internal bool reaWordCreate(TextControl TX, string templateFile)
        {
            bool bRes = false;

            try
            {

                // The template name is prefixed with the site value, so each site loads its own
                // template.
                string sTemplateFilename = clsDef.site + templateFile;

                if (!lodaServerTxT(sTemplateFilename, TX))
                    return false;

                // The revision kind appears twice, for example "<title> 개정사유 및 주요 개정내용".
                string s제목 = string.Format("{0} {1}사유 및 주요 {1}내용", clsDef.BookInfo.lawTitle,
                                     clsDef.BookInfo.revCd);
                // The title goes into cell (1,1) of the table with id 11, so the template must
                // contain a table with that id. If it does not, the resulting error is logged and
                // shown, and the method returns false.
                Table tb = TX.Tables.GetItem(11);
                TableCell tc = tb.Cells.GetItem(1, 1);
                tc.Text = s제목;

                bRes = true;
            }
            catch (Exception ex)
            {
                var sMsg = "reaWordCreate 오류가 발생했습니다.\r" + ex.ToString();
                cComm.LogWrite(sMsg);
                clsCommon.WMsg(sMsg, templateFile);
                bRes = false;

            }
            return bRes;
        }

        private void insertTitleInTable(TextControl TX, int myTableId, string title)
        {
            Table table = textControl3.Tables.GetItem(myTableId);
            TableCell cell = table.Cells.GetItem(1, 1);
            cell.Text = title; 
        }

        private void insertTitle(TextControl TX, string title)
        {
            // Every text field named TITLE is filled in the same way, and nothing happens if there
            // is no such field.
            foreach (TextField f in TX.TextFields)
            {
                if (f.Name == "TITLE")
                {
                    // The field's Start is treated as one-based while the selection is zero-based,
                    // hence the minus one. The selection is rebuilt from the same start and length
                    // after each edit because loading the HTML replaces the selected text.
                    TX.Selection.Start = f.Start - 1;
                    TX.Selection.Length = f.Length;
                    TX.Selection.Text = "";
                    TX.Selection.Load(title, StringStreamType.HTMLFormat);

                    TX.Selection.Start = f.Start - 1;
                    TX.Selection.Length = f.Length;
                    string a = TX.Selection.Text;
                    // Line breaks produced by the HTML load are removed so that the title stays in
                    // one paragraph.
                    TX.Selection.Text = TX.Selection.Text.Replace("\r\n", "");

                    TX.Selection.Start = f.Start - 1;
                    TX.Selection.Length = f.Length;
                    TX.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Justify;
                    TX.Selection.ParagraphFormat.BottomDistance = mmTotwip(1);
                    TX.Selection.ParagraphFormat.AbsoluteLineSpacing = 100;
                    TX.Selection.ParagraphFormat.LineSpacing = 100;
                    TX.Selection.ParagraphFormat.LeftIndent = mmTotwip(1);
                    TX.Selection.ParagraphFormat.RightIndent = mmTotwip(1);

                    TX.Selection.FontName = "굴림체";
                    TX.Selection.FontSize = 500;
                    TX.Selection.Bold = true;
                    // The selection is collapsed before underline is set, so the underline applies
                    // to the insertion point rather than to the title text.
                    TX.Selection.Length = 0;
                    TX.Selection.Underline = FontUnderlineStyle.Word;
                }

            }
        }

        internal bool viewWordCreate(TextControl TX, string templateFile)
        {

            bool bRes = false;

            try
            {
                if (!lodaServerTxT(templateFile, TX))
                    return false;

                string s제목 = _sLawTitle;
                // The revision kind "개정" becomes " 일부개정안"; any other kind just gets "안" appended.
                s제목 += clsDef.BookInfo.revCd.Equals("개정") ? " 일부" + clsDef.BookInfo.revCd + "안" : clsDef.BookInfo.revCd + "안";

                insertTitle(TX, s제목);
                moveFirstPage(TX);
                bRes = true;
            }
            catch (Exception ex)
            {
                var sMsg = "reaWordCreate 오류가 발생했습니다.\r" + ex.ToString();
                cComm.LogWrite(sMsg);
                clsCommon.WMsg(sMsg, templateFile);
                bRes = false;

            }
            return bRes;

        }

        public void save(TextControl TX)
        {
            SaveFileDialog save = new SaveFileDialog();
            save.DefaultExt = "";
            save.Filter =
                "doc files (*.doc)|*.doc|rtf files (*.rtf)|*.rtf|pdf files (*.pdf)|*.pdf|html files (*.html)|*.html|WordprocessingML files (*.docx)|*.docx|hwp file|*.hwp";

            // The FilterIndex values 1 to 6 follow the order of entries in the filter string
            // above, so reordering the filter changes which format is written.
            if (save.ShowDialog() == DialogResult.OK && save.FileName.Length > 0)
            {
                string sFileName = save.FileName;
                if (save.FilterIndex == 1)
                    TX.Save(save.FileName, StreamType.MSWord);
                else if (save.FilterIndex == 2)
                    TX.Save(save.FileName, StreamType.RichTextFormat);
                else if (save.FilterIndex == 3)
                {
                    SaveSettings ss = new SaveSettings();

                    // For PDF the whole document's font is switched before saving. The change
                    // stays in the control after the export.
                    TX.SelectAll();

                    TX.Selection.FontName = "굴림";
                    TX.Save(save.FileName, StreamType.AdobePDF);
                }
                else if (save.FilterIndex == 4)
                    TX.Save(save.FileName, StreamType.HTMLFormat);
                else if (save.FilterIndex == 5)
                    TX.Save(save.FileName, StreamType.WordprocessingML);
                else if (save.FilterIndex == 6)
                {
                    saveTxToHwp(TX, save.FileName);

                }
            }

        }

        private void saveTxToHwp(TextControl TX, string fileName)
        {
            // The file is first written as WordprocessingML under the chosen .hwp name. It is
            // converted in place only when HWP automation is on; otherwise that file stays in
            // WordprocessingML format.
            TX.Save(fileName, StreamType.WordprocessingML);
            FrmHwpFunc fhwpF = new FrmHwpFunc();

            if (clsWin.hwpAutomation)
            {//hwp automation
                axHwpCtrlTemp_auto.Open(fileName, "OOXML", "");
                axHwpCtrlTemp_auto.SaveAs(fileName, "HWP", "");
            }
        }


        /// <summary>
        /// text에서 footer부분 작업
        /// </summary>
        /// <param name="TX"></param>
        internal void prtFooter(TextControl TX, string footerLStr, string bookcode)
        {

            // The control is switched to read-only print view before the footer is built, and it
            // stays that way after the method returns.
            TX.EditMode = EditMode.ReadOnly;
            TX.ViewMode = ViewMode.PrintView;

            // Create a header or footer object
            TX.Sections[1].HeadersAndFooters.Add(HeaderFooterType.FooterEvenPages);

            HeaderFooter objLeftFooter = TX.Sections[1].HeadersAndFooters.GetItem(HeaderFooterType.FooterEvenPages);

            //테이블 추가
            int nLeftFooterTableId = 11;
            // The footer table is added under a fixed id. If the add fails, for example because a
            // table with that id already exists in the footer, the method leaves the footer as it
            // is.
            bool blnRes = objLeftFooter.Tables.Add(1, 4, nLeftFooterTableId);

            if (!blnRes)
            {
                return;
            }

            Table LeftFooterTable = objLeftFooter.Tables.GetItem(nLeftFooterTableId);
            // Get the table's width
            int nTableWidth = getTableWidth(objLeftFooter, nLeftFooterTableId);
            //footer left
            TableCell CellFooterLeft = LeftFooterTable.Cells.GetItem(1, 1);
            // The four cell widths use 9, 3, 1 and 7 twentieths, which add up to the whole table
            // width. For example, a width of 9000 gives 4050, 1350, 450 and 3150. Integer division
            // can leave a remainder of a few units unassigned.
            CellFooterLeft.Width = nTableWidth * 9 / 20;
            CellFooterLeft.Text = footerLStr;


            CellFooterLeft = LeftFooterTable.Cells.GetItem(1, 2);
            CellFooterLeft.Width = nTableWidth * 3 / 20;
            InputPosition ip_d = new InputPosition(CellFooterLeft.Start - 1 + CellFooterLeft.Length - 1);

            if (bookcode != "") CellFooterLeft.Text = bookcode + " / [";
            else CellFooterLeft.Text = "  [";

            // The page number field starts counting at 1 and uses Arabic digits. Together with
            // cells 2 and 3 it renders as "code / [n/total]".
            PageNumberField pagefield = new PageNumberField(1, NumberFormat.ArabicDigits);
            pagefield.DoubledInputPosition = true;
            // This position is one past the last character of the cell's text, so the page number
            // field is inserted after the " / [" prefix and not inside it.
            InputPosition ip_end = new InputPosition(CellFooterLeft.Start - 1 + CellFooterLeft.Length - 1 + 1);

            objLeftFooter.Selection.Start = ip_end.TextPosition;
            objLeftFooter.Selection.Length = 0;
            objLeftFooter.PageNumberFields.Add(pagefield);
            objLeftFooter.Selection.Length = 0;

            CellFooterLeft.Select();
            objLeftFooter.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Right;
            objLeftFooter.Selection.Length = 0;

            CellFooterLeft = LeftFooterTable.Cells.GetItem(1, 3);
            CellFooterLeft.Width = nTableWidth * 1 / 20;
            // The total page count is written as fixed text when the footer is built. If the
            // document is edited afterwards and gains or loses pages, this total no longer
            // matches, while the page number field before it keeps updating.
            CellFooterLeft.Text = string.Format("/{0}]", (TX.Pages).ToString());
            CellFooterLeft.Select();
            objLeftFooter.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Center;
            objLeftFooter.Selection.Length = 0;

             

            CellFooterLeft = LeftFooterTable.Cells.GetItem(1, 4);
            CellFooterLeft.Width = nTableWidth * 7 / 20;
            ip_d = new InputPosition(CellFooterLeft.Start - 1 + CellFooterLeft.Length - 1);

            string sSiteUrl = cComm.getConfig("SITEURL");

            // For the BRIDERIO site the fourth cell is left empty, even though the site URL
            // setting is read.
            if (clsDef.site == clsDef.SiteList.BRIDERIO) sSiteUrl = string.Empty;

            CellFooterLeft.Text = sSiteUrl;
            CellFooterLeft.Select();
            objLeftFooter.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Right;
            objLeftFooter.Selection.Length = 0;

            objLeftFooter.Selection.Start = 0;
            string aa = objLeftFooter.Selection.Text;



            // Only the font of the current footer selection is changed here. Cell text that is not
            // selected keeps its previous font.
            objLeftFooter.Selection.FontName = "돋움체";


        }

        internal void prtFooter_new(TextControl TX, string footerLStr, string bookcode)
        {
            string font = "돋움체";
            string aa = string.Empty;

            TX.EditMode = EditMode.ReadOnly;
            TX.ViewMode = ViewMode.PrintView;

            // Create a header or footer object
            TX.Sections[1].HeadersAndFooters.Add(HeaderFooterType.FooterEvenPages);

            HeaderFooter objLeftFooter = TX.Sections[1].HeadersAndFooters.GetItem(HeaderFooterType.FooterEvenPages);

            //테이블 추가
            int nLeftFooterTableId = 11;
            bool blnRes = objLeftFooter.Tables.Add(1, 4, nLeftFooterTableId);

            if (!blnRes)
            {
                return;
            }

            Table LeftFooterTable = objLeftFooter.Tables.GetItem(nLeftFooterTableId);
            // Get the table's width
            int nTableWidth = getTableWidth(objLeftFooter, nLeftFooterTableId);
            //footer left
            TableCell CellFooterLeft = LeftFooterTable.Cells.GetItem(1, 1);
            CellFooterLeft.Width = nTableWidth * 9 / 20;
            CellFooterLeft.Text = footerLStr;

            // Each cell's text is set first and the cell is selected afterwards, so the font
            // applies to the new text. In this variant every cell gets the same footer font, and
            // the alignment is set after it.
            InputPosition ip_end = new InputPosition(CellFooterLeft.Start - 1 + CellFooterLeft.Length - 1 + 1);
            objLeftFooter.Selection.Start = ip_end.TextPosition;
            CellFooterLeft.Select();
            aa = objLeftFooter.Selection.Text;
            objLeftFooter.Selection.FontName = font;


            CellFooterLeft = LeftFooterTable.Cells.GetItem(1, 2);
            CellFooterLeft.Width = nTableWidth * 3 / 20;
            InputPosition ip_d = new InputPosition(CellFooterLeft.Start - 1 + CellFooterLeft.Length - 1);
            // Unlike prtFooter, an empty bookcode is not replaced here, so the cell then begins
            // with " / [".
            CellFooterLeft.Text = bookcode + " / [";

            ip_end = new InputPosition(CellFooterLeft.Start - 1 + CellFooterLeft.Length - 1 + 1);
            objLeftFooter.Selection.Start = ip_end.TextPosition;
            CellFooterLeft.Select();
            aa = objLeftFooter.Selection.Text;
            objLeftFooter.Selection.FontName = font;


            PageNumberField pagefield = new PageNumberField(1, NumberFormat.ArabicDigits);
            pagefield.DoubledInputPosition = true;
            ip_end = new InputPosition(CellFooterLeft.Start - 1 + CellFooterLeft.Length - 1 + 1);
            objLeftFooter.Selection.Start = ip_end.TextPosition;
            objLeftFooter.Selection.Length = 0;
            objLeftFooter.PageNumberFields.Add(pagefield);
            objLeftFooter.Selection.Length = 0;


            CellFooterLeft.Select();
            objLeftFooter.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Right;
            objLeftFooter.Selection.Length = 0;

            CellFooterLeft = LeftFooterTable.Cells.GetItem(1, 3);
            CellFooterLeft.Width = nTableWidth * 1 / 20;
            // As in prtFooter, the total page count is captured once as plain text when this line
            // runs.
            CellFooterLeft.Text = string.Format("/{0}]", (TX.Pages).ToString());

            ip_end = new InputPosition(CellFooterLeft.Start - 1 + CellFooterLeft.Length - 1 + 1);
            objLeftFooter.Selection.Start = ip_end.TextPosition;
            CellFooterLeft.Select();
            aa = objLeftFooter.Selection.Text;
            objLeftFooter.Selection.FontName = font;


            CellFooterLeft.Select();
            objLeftFooter.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Center;
            objLeftFooter.Selection.Length = 0;


            CellFooterLeft = LeftFooterTable.Cells.GetItem(1, 4);
            CellFooterLeft.Width = nTableWidth * 7 / 20;
            ip_d = new InputPosition(CellFooterLeft.Start - 1 + CellFooterLeft.Length - 1);

            string sSiteUrl = cComm.getConfig("SITEURL");

            if (clsDef.site == clsDef.SiteList.BRIDERIO) sSiteUrl = string.Empty;

            CellFooterLeft.Text = sSiteUrl;

            CellFooterLeft.Select();
            aa = objLeftFooter.Selection.Text;
            objLeftFooter.Selection.FontName = font;



            objLeftFooter.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Right;
            objLeftFooter.Selection.Length = 0;


        }

        /// <summary>
        /// TX에서 테이블의 넓이 구하기.
        /// </summary>
        /// <param name="footer"></param>
        /// <param name="nMyTableId"></param>
        /// <returns></returns>
        private int getTableWidth(HeaderFooter footer, int nMyTableId)
        {
            int nRet = 0;

            Table oTable = footer.Tables.GetItem(nMyTableId);

            if (oTable == null)
                return 0;

            // The width is the sum of the first-row cell widths, with column indices starting at
            // 1. A missing table yields 0, which makes every cell width computed from it 0.
            for (int j = 1; j <= oTable.Columns.Count; j++)
            {
                TableCell oCell = oTable.Cells.GetItem(1, j);
                nRet += oCell.Width;
            }
            return nRet;
        }

        internal void prtHeaderFooter(TextControl TX, string bookid)
        { 
            string query = string.Format("select BOOKID as ID, TITLE||'_'||STARTDT as TITLE_STARTDT,TITLE,BOOKCODE from TB_LM_RULEHISTORY where BOOKID={0} ", clsDef.BookInfo.bookId);
            // Oracle-style || concatenation is used by default, while MySQL needs concat().
            if (cComm.getConfig("dbms") == "MYSQL")
            {
                query = string.Format("select BOOKID as ID,concat(TITLE,'_',STARTDT) as TITLE_STARTDT,TITLE,BOOKCODE from TB_LM_RULEHISTORY where BOOKID={0} ", clsDef.BookInfo.bookId);
            }  

            // The two lookups both run the same query, each reading a different column.
            string bookcode = cComm.getDataFromDB(query, bookid, "BOOKCODE");
            string lawname = cComm.getDataFromDB(query, bookid, "TITLE");

            // The existing header is removed before a new one is printed, so repeated calls do not
            // stack headers.
            cTXT.removeHeader(TX);
            string sLStr = cComm.getFooterStr(bookid);

            cTXT.prtHeader(TX, lawname);
            prtFooter(TX, sLStr, bookcode);

        }
    }
}
