/*
 * Wraps a TX Text Control editor with printing, saving and header/footer routines. Printing asks
 * for a printer, copies only its name into a new PrintDocument, and then either previews or prints
 * it, with a page handler that draws _sMark as a translucent rotated mark. Saving goes through a
 * SaveFileDialog that offers only PDF. The header and footer routines work on the section at the
 * caret, or on section 1 for the prt methods. They reuse an existing header or footer, add one
 * when none exists, and fill it with HTML or plain text; getPageNumString reads page-number text
 * back out of the footer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TXTextControl;
using HorizontalAlignment = TXTextControl.HorizontalAlignment;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Web;
using System.Drawing;

namespace AlveLix
{
    class clsTXT
    {
        /// <summary>
        /// Shared helper, used here for config values, log entries and the book footer text.
        /// </summary>
        clsCommon cComm = new clsCommon();
        /// <summary>
        /// Watermark text drawn by printDoc_PrintPage on each page it handles.
        /// </summary>
        string _sMark = "";
        /// <summary>
        /// print
        /// </summary>
        /// <param name="TX"></param>
        public void print(TextControl TX)
        {
            // Shows a printer dialog and, on OK, previews the document for the chosen printer;
            // cancelling does nothing. Only the printer name is taken from the dialog, so other
            // choices made there, such as copies, are not carried into doc.
            PrintDocument doc = new PrintDocument();
            doc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);

            PrintDialog dialog = new PrintDialog();
            // StandardPrintController prints without the progress dialog that PrintDocument shows
            // by default.
            doc.PrintController = new StandardPrintController();

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                doc.PrinterSettings.PrinterName = dialog.PrinterSettings.PrinterName;
                TX.PrintPreview(doc);
            }
        }

        public void printNoPreview(TextControl TX)
        {
            // Same dialog flow as print, but sends the document straight to the printer instead of
            // showing a preview.
            PrintDocument doc = new PrintDocument();
            doc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);

            PrintDialog dialog = new PrintDialog();
            doc.PrintController = new StandardPrintController();

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                doc.PrinterSettings.PrinterName = dialog.PrinterSettings.PrinterName;
                TX.Print(doc);

                // A log entry is written only for the PRIDENIX site, and only after a direct
                // print, never after a preview.
                if (clsDef.site == clsDef.SiteList.PRIDENIX)
                    cComm.setLog("P");
            }
        }

        /// <summary>
        /// Moves the origin 100 right and 200 down in page units and rotates it 30 degrees for
        /// landscape or 60 for portrait, then draws the text at the new origin so that it runs
        /// diagonally across the page.
        /// </summary>
        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {

            Graphics G = e.Graphics;

            Font font = new Font("Arial", 75, FontStyle.Bold);
            // An alpha of 64 out of 255 makes the black text about one quarter opaque, so the page
            // content stays readable beneath it.
            Brush b = new SolidBrush(System.Drawing.Color.FromArgb(64, Color.Black));

            G.TranslateTransform(100, 200);
            G.RotateTransform(e.PageSettings.Landscape ? 30 : 60);
            G.DrawString(_sMark, font, b, 0, 0);

       }


        /// <summary>
        /// 텍스트를 저장한다.
        /// </summary>
        /// <param name="TX"></param>
        /// <returns></returns>
        public string save(TextControl TX)
        {
            // Returns the chosen path, or an empty string when the dialog is cancelled; the
            // document is written in the format that FilterIndex selects.
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.DefaultExt = "";
            saveDlg.Filter = "doc files (*.doc)|*.doc|rtf files (*.rtf)|*.rtf|pdf files (*.pdf)|*.pdf|html files (*.html)|*.html|WordprocessingML files (*.docx)|*.docx|hwp file|*.hwp";

            // This assignment replaces the full list, so the dialog shows only the PDF entry.
            saveDlg.Filter = "pdf files (*.pdf)|*.pdf";

            if (saveDlg.ShowDialog() == DialogResult.OK && saveDlg.FileName.Length > 0)
            {
                // Only the PDF entry is offered, so its index is mapped to the PDF position of the
                // full list set first.
                saveDlg.FilterIndex = 3;
                // Each branch must keep matching the order of the entries in that full list,
                // because FilterIndex is 1-based and counts those entries.
                if (saveDlg.FilterIndex == 1)
                    TX.Save(saveDlg.FileName, StreamType.MSWord);
                else if (saveDlg.FilterIndex == 2)
                    TX.Save(saveDlg.FileName, StreamType.RichTextFormat);
                else if (saveDlg.FilterIndex == 3)
                {
                    SaveSettings sSet = new SaveSettings();
                    // Selecting everything before setting the font changes the font of the whole
                    // document in the editor itself, not only in the saved PDF.
                    TX.SelectAll();
                    TX.Selection.FontName = "굴림";
                    TX.Save(saveDlg.FileName, StreamType.AdobePDF);
                }
                else if (saveDlg.FilterIndex == 4)
                    TX.Save(saveDlg.FileName, StreamType.HTMLFormat);
                else if (saveDlg.FilterIndex == 5)
                    TX.Save(saveDlg.FileName, StreamType.WordprocessingML);
                else if (saveDlg.FilterIndex == 6)
                {
                    // RTF content is written under a name with .rtf replaced by .hwp, while the
                    // returned path stays the unchanged dialog name.
                    string sFileName = saveDlg.FileName.Replace(".rtf", ".hwp");
                    TX.Save(sFileName, StreamType.RichTextFormat);
                }
                return saveDlg.FileName;
            }
            else
                return string.Empty;
        }

        public string savePDF(TextControl TX)
        {
            // Like save, but writes only when FilterIndex is 1, which is the dialog's default and
            // the index of its single PDF entry; returns the path, or an empty string on cancel.
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.DefaultExt = "";
            saveDlg.Filter = "doc files (*.doc)|*.doc|rtf files (*.rtf)|*.rtf|pdf files (*.pdf)|*.pdf|html files (*.html)|*.html|WordprocessingML files (*.docx)|*.docx|hwp file|*.hwp";

            saveDlg.Filter = "pdf files (*.pdf)|*.pdf";

            if (saveDlg.ShowDialog() == DialogResult.OK && saveDlg.FileName.Length > 0)
            {
                if (saveDlg.FilterIndex == 1)
                {
                    SaveSettings sSet = new SaveSettings();
                    TX.Save(saveDlg.FileName, StreamType.AdobePDF);
                }
                return saveDlg.FileName;
            }
            else
                return string.Empty;
        }
        #region 머릿말 제거
        internal void removeHeader(TextControl TX)
        {
            // Odd headers, all-pages headers and all-pages footers are removed from every section
            // of the document.
            foreach (Section si in TX.Sections)
            {
                si.HeadersAndFooters.Remove(HeaderFooterType.OddHeader);
                si.HeadersAndFooters.Remove(HeaderFooterType.AllHeaders);
                si.HeadersAndFooters.Remove(HeaderFooterType.AllFooters);
            }
        }
        #endregion
        #region 머릿말 추가
        internal void addHeader(TextControl TX)
        {
            // The string built for the current book id goes into the footer through prtFooter, not
            // into a header.
            string headerStr = cComm.getFooterStr(clsDef.BookInfo.bookId);
            prtFooter(TX, headerStr);
        }
        #endregion
        #region 꼬릿말 페이지수 조회
        public string getPageNumString(int page, TextControl TX)
        {
            string rst = string.Empty;
            // A page beyond the document's page count returns an empty string; for example, page 5
            // of a 3-page document returns "".
            if (page > TX.Pages)
                return rst;
            InputPosition inputPos = new InputPosition(page, 1, 0);
            TX.InputPosition = inputPos;
            Section objSection;
            objSection = TX.Sections.GetItem();

            HeaderFooter objHeaderFooter;

            objHeaderFooter = objSection.HeadersAndFooters.GetItem(HeaderFooterType.AllFooters);

            if ((objHeaderFooter == null))
                return rst;


            // The first text field whose name contains "page" supplies the result; if no field
            // matches, the empty string is returned.
            foreach (TextField classTypeTEAuto in objHeaderFooter.TextFields)
            {
                if (classTypeTEAuto.Name.Contains("page"))
                {
                    rst = classTypeTEAuto.Text;
                    break;
                }
            }
            return rst;
        }
        #endregion
        #region 머리글 작성
        public void writeHeader(TextControl TX, string sHeader)
        {
            // sHeader must not be null, because Equals is called on it before the try block; an
            // empty string leaves the header untouched.
            if (sHeader.Equals(""))
                return;
            try
            {
                Section sec = TX.Sections.GetItem();
                TXTextControl.HeaderFooter hf = null;
                // An existing even header is used first, then an odd header; only when neither
                // exists is an odd header added, with AllMargins activation set for it.
                if (sec.HeadersAndFooters.GetItem(HeaderFooterType.EvenHeader) != null)
                {
                    hf = sec.HeadersAndFooters.GetItem(HeaderFooterType.EvenHeader);
                }
                else if (sec.HeadersAndFooters.GetItem(HeaderFooterType.OddHeader) != null)
                {
                    hf = sec.HeadersAndFooters.GetItem(HeaderFooterType.OddHeader);
                }
                else
                {
                    sec.HeadersAndFooters.Add(HeaderFooterType.OddHeader);
                    TX.HeaderFooterActivationStyle = HeaderFooterActivationStyle.AllMargins;
                    hf = sec.HeadersAndFooters.GetItem(HeaderFooterType.OddHeader);
                }
                // sHeader is parsed as HTML into the header's selection; any failure is shown
                // through WMsg rather than thrown to the caller.
                hf.Selection.Load(sHeader, StringStreamType.HTMLFormat);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.Message, "writeHeader");
            }
        }
        #endregion
        #region 꼬릿말 작성
        public void writeFooter(TextControl TX, string sFooter)
        {
            // The same precondition as writeHeader applies: sFooter must not be null, and an empty
            // string changes nothing.
            if (sFooter.Equals(""))
                return;
            try
            {
                Section sec = TX.Sections.GetItem();

                TXTextControl.HeaderFooter hf = null;
                // An existing even-page footer is used first, then the all-pages footer; the
                // all-pages footer is added only when neither exists.
                if (sec.HeadersAndFooters.GetItem(HeaderFooterType.FooterEven) != null)
                {
                    hf = sec.HeadersAndFooters.GetItem(HeaderFooterType.FooterEven);
                }
                else if (sec.HeadersAndFooters.GetItem(HeaderFooterType.AllFooters) != null)
                {
                    hf = sec.HeadersAndFooters.GetItem(HeaderFooterType.AllFooters);
                }
                else
                {
                    sec.HeadersAndFooters.Add(HeaderFooterType.AllFooters);
                    TX.HeaderFooterActivationStyle = HeaderFooterActivationStyle.AllMargins;
                    hf = sec.HeadersAndFooters.GetItem(HeaderFooterType.AllFooters);
                }
                hf.Selection.Load(sFooter, StringStreamType.HTMLFormat);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.Message, "writeFooter");
            }
        }
        #endregion
        #region clear header and footer and page number
        public void clearHeader(TextControl TX)
        {
            try
            {
                Section sec = TX.Sections.GetItem();

                TXTextControl.HeaderFooter hf = null;
                if (sec.HeadersAndFooters.GetItem(HeaderFooterType.EvenHeader) != null)
                {
                    hf = sec.HeadersAndFooters.GetItem(HeaderFooterType.EvenHeader);
                }
                else if (sec.HeadersAndFooters.GetItem(HeaderFooterType.OddHeader) != null)
                {
                    hf = sec.HeadersAndFooters.GetItem(HeaderFooterType.OddHeader);
                }
                else
                {
                    // When no header exists, an odd header is added only so that one can be
                    // activated; it is removed again with the others below.
                    sec.HeadersAndFooters.Add(HeaderFooterType.OddHeader);
                    TX.HeaderFooterActivationStyle = HeaderFooterActivationStyle.AllMargins;
                    hf = sec.HeadersAndFooters.GetItem(HeaderFooterType.OddHeader);
                }
                hf.Activate();
                // Activation comes before removal, and each Remove runs whatever the previous one
                // returned, so a missing header or footer does not stop the rest being removed.
                bool er = sec.HeadersAndFooters.Remove(HeaderFooterType.OddHeader);
                er = sec.HeadersAndFooters.Remove(HeaderFooterType.EvenHeader);
                er = sec.HeadersAndFooters.Remove(HeaderFooterType.AllFooters);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.Message, "clearHeader");
            }
        }
        #endregion

        #region PRINT TEXT HEADER
        internal void prtHeader(TextControl TX, string sHeader)
        {
            // The view switches to Draft, and only section 1 receives the right-aligned odd header
            // in the 바탕체 font.
            TX.ViewMode = ViewMode.Draft;
            TX.Sections[1].HeadersAndFooters.Add(HeaderFooterType.OddHeader);
            TXTextControl.HeaderFooter rightHF = TX.Sections[1].HeadersAndFooters.GetItem(HeaderFooterType.OddHeader);
            rightHF.Selection.Text = sHeader;
            rightHF.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Right;
            rightHF.Selection.FontName = "바탕체";

            // The all-pages header is added and centred here, but it receives no text.
            TX.Sections[1].HeadersAndFooters.Add(HeaderFooterType.AllHeaders);
            TXTextControl.HeaderFooter centerHF = TX.Sections[1].HeadersAndFooters.GetItem(HeaderFooterType.AllHeaders);
            centerHF.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Center;
        }
        #endregion
        #region PRINT TEXT FOOTER
        internal void prtFooter(TextControl TX, string footerStr)
        {
            TX.ViewMode = ViewMode.Draft;
            // The same text goes into the all-pages footer, centred, and into the first-page
            // footer, right-aligned.
            TX.Sections[1].HeadersAndFooters.Add(HeaderFooterType.AllFooters);
            TXTextControl.HeaderFooter leftHF = TX.Sections[1].HeadersAndFooters.GetItem(HeaderFooterType.AllFooters);
            leftHF.Selection.Text = footerStr;
            leftHF.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Center;

            TX.Sections[1].HeadersAndFooters.Add(HeaderFooterType.FooterFirst);
            TXTextControl.HeaderFooter rightHF = TX.Sections[1].HeadersAndFooters.GetItem(HeaderFooterType.FooterFirst);
            rightHF.Selection.Text = footerStr;
            rightHF.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Right;
        }
        #endregion

        #region PRINT TEXT FOOTER with Code
        internal void prtFooter(TextControl TX, string footerLStr, string bookcode)
        {
            TX.ViewMode = ViewMode.Draft;
            TX.Sections[1].HeadersAndFooters.Add(HeaderFooterType.AllFooters);
            TXTextControl.HeaderFooter leftHF = TX.Sections[1].HeadersAndFooters.GetItem(HeaderFooterType.AllFooters);
            // With footerLStr "Title" and bookcode "B12", this writes "Title", 17 spaces, then
            // "B12 / ", and the page-number field added below then shows the page number after the
            // slash.
            leftHF.Selection.Text = string.Format("{0}                 {1} / ", footerLStr, bookcode);
            //add page number field
            PageNumberField fieldPageNumber = new PageNumberField(1, NumberFormat.ArabicNumbers);

            // add the page number field to the footer
            leftHF.PageNumberFields.Add(fieldPageNumber);

            string sSiteUrl = cComm.getConfig("SITEURL");
            // For the BRIDERIO site the address is blanked, so the footer line carries only
            // spacing.
            if (clsDef.site == clsDef.SiteList.BRIDERIO) sSiteUrl = string.Empty;
            // The site address is then written through the same selection after a run of leading
            // spaces, and Distributed alignment spreads the line across the footer width.
            leftHF.Selection.Text = string.Format("                                         {0}", sSiteUrl);
            leftHF.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Distributed;
        }
        #endregion

    }
}
