/*
 * Loads, appends and copies documents into TX Text Control instances, sets page layout in
 * millimetres, moves the caret between pages, and writes the amendment statement. HWP files go
 * through the HWP automation object, are saved as DOCX, and that DOCX is loaded. appendText is the
 * shared building block: it appends plain text and then selects and styles exactly the span it
 * added. gaeWord drives the statement: it clears the control and sets A4 layout, then writes a
 * title and an opening sentence. It then walks the gLaw XML recursively through gaeWordJotitle_re
 * and hands off to the annex and supplementary passes. _sRevCha, _sLawTitle and related fields
 * must be set through transParameter or the properties before gaeWord runs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.CodeDom;

using System.Data;
using System.Xml;

using TXTextControl;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using HwpObjectLib;

namespace AlveLix
{
    public partial class FrmTXTFunc : Form
    {
        /// <summary>
        /// HWP automation object used by the two-argument loadTxT. It is only assigned in
        /// FrmTXTFunc_Shown, and only when clsWin.hwpAutomation is set.
        /// </summary>
        IHwpObject axHwpCtrlTemp_auto;
        /// <summary>
        /// Static, so the parent form set through SetParent is shared by every FrmTXTFunc instance,
        /// not held per form.
        /// </summary>
        private static FrmRe _frmRe;

        private TXTextControl.TextControl textControl1;
        private TXTextControl.TextControl textControl2;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private TXTextControl.TextControl textControl3; //신구법 우측 신법텍스트컨트롤
        public DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        public DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private System.ComponentModel.IContainer components = null;
        
        public void SetParent(FrmRe frmParent)
        {
            _frmRe = frmParent;
        }

        public string sRevCha
        {
            get { return _sRevCha; }
            set { _sRevCha = value; }
        }

        public string sBookId
        {
            get { return _sBookId; }
            set { _sBookId = value; }
        }

        public string sStateHisoryId
        {
            get { return _sStateHisoryId; }
            set { _sStateHisoryId = value; }
        }

        public string sLawTitle
        {
            get { return _sLawTitle; }
            set { _sLawTitle = value; }
        }

        /// <summary>
        /// Stores the revision context in one call, before gaeWord runs. _sRevCha is the value
        /// gaeWordJotitle_re compares with each node's startcha attribute, and _sLawTitle is used
        /// in the title and opening sentence.
        /// </summary>
        public void transParameter(string revcha, string lawtitle, string bookid, string statehistoryid, string stateCd)
        {
            _sRevCha = revcha;
            _sStateCd = stateCd;
            _sLawTitle = lawtitle;
            _sBookId = bookid;
            sStateHisoryId = statehistoryid;
        }

        private int _nColumnWidth = 0;

        private int _nTopMargin = 20;    // tx control page top margin (mm)
        private int _nBottomMargin = 20; // tx control page bottom margin (mm)
        private int _nLeftMargin = 25;   // tx control page left margin (mm)
        private int _nRightMargin = 25;  // tx control page right margin (mm)
        private int _nPageWidth = 210;   // tx control page width (mm)
        private int _nPageHeight = 297;  // tx control page height (mm)
        
        private string _sFontName = "돋움체";

        private clsCommon cComm = new clsCommon();
        private clsDef cDef = new clsDef();
        
        private clsCommon.userFile _File = new clsCommon.userFile();
        private clsCommon.pos _Pos = new clsCommon.pos();

        private clsGetXml cXml = new clsGetXml();
        private clsTXT cTXT = new clsTXT();

        /// <summary>
        /// Five rows of two strings. gaeWordJotitle_re clears all of them on entry. Row 0 then gets
        /// the current jo element's contno in column 0, and "1" in column 1 when a moved or
        /// renumbered article is also revised.
        /// </summary>
        private string[,] _sWorkGujo = { { "", "" },
                                        { "", "" },
                                        { "", "" },
                                        { "", "" },
                                        { "", "" } };

        private string _sJoSubGujo = "조항호목단"; //append시 본문외항문체크용 
        private string _sJoXml = string.Empty;
        private bool _bByulStart = true; //별표시작여부

        private string[] _sBuchickHtml = { "", "", "", "", "", "", "", "", "", "", "", "" };
        private int _nBuchickcnt = 0;

        // 받침여부 확인
        private char[] Third = {'0','ㄱ','ㄲ','ㄳ','ㄴ','ㄵ','ㄶ','ㄷ',
	                            'ㄹ','ㄺ','ㄻ','ㄼ','ㄽ','ㄾ','ㄿ','ㅀ',
	                            'ㅁ','ㅂ','ㅄ','ㅅ','ㅆ','ㅇ','ㅈ','ㅊ',
	                            'ㅋ','ㅌ','ㅍ','ㅎ'} ;

        
        //현행법령에서 부칙 조문 여부
        private bool _oneHang = false;

        public FrmTXTFunc()
        {
            InitializeComponent();
        }

        private void FrmTXTFunc_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The HWP object is created here rather than in the constructor or Load, so it exists only
        /// after the form has been shown and only when clsWin.hwpAutomation is true.
        /// </summary>
        private void FrmTXTFunc_Shown(object sender, EventArgs e)
        {
            if (clsWin.hwpAutomation)
            {
                axHwpCtrlTemp_auto = clsWin.initHwp(0);
            }
        }

        /// <summary>
        /// Lod ServerTxT
        /// </summary>
        /// <param name="serverFileName"></param>
        /// <param name="TX"></param>
        /// <returns></returns>
        public bool lodaServerTxT(string serverFileName, TextControl TX)
        {
            try
            {
                // FileInfo is used only to read the extension from the server path. The bytes come
                // from cComm.fileDownLoadByByteArray, and the byte-array loadTxT picks the stream
                // type from that extension.
                FileInfo tFile = new FileInfo(serverFileName);                                         //원본파일
                byte[] byteData = cComm.fileDownLoadByByteArray(serverFileName);
                return loadTxT(TX, byteData, tFile.Extension);
            }
            catch (Exception ex)
            {
                // Any failure, in the download or the load, is written to the log and shown to the
                // user, and false is returned.
                string mess = ex.TargetSite.ToString() + "\r" + ex.ToString();
                cComm.LogWrite(mess);
                clsCommon.WMsg(ex.ToString(), ex.TargetSite.ToString());
                return false;
            }
        }

        /// <summary>
        /// TextControl 문서에 파일 Load
        /// </summary>
        /// <param name="TX">TextControl</param>
        /// <param name="pcFileName">저장할 파일명</param>
        internal bool loadTxT(TextControl TX, string pcFileName)
        {
            // Passes the form's own HWP object. It is only set when FrmTXTFunc_Shown ran with
            // clsWin.hwpAutomation on, so .hwp loads depend on that.
            return loadTxT(TX, pcFileName, axHwpCtrlTemp_auto);
        }

        /// <summary>
        /// TextControl 문서에 파일 Load
        /// </summary>
        /// <param name="TX">TextControl</param>
        /// <param name="pcFileName">저장할 파일명</param>
        internal bool loadTxT(TextControl TX, string pcFileName, IHwpObject axHwpCtrlTemp)
        {
            try
            {
                // The control is emptied before the extension is checked. An unsupported
                // extension, or a failed .doc load, therefore leaves an empty document, yet true
                // is still returned.
                TX.ResetContents();
                FileInfo tFile = new FileInfo(pcFileName);                                         //원본파일

                switch (tFile.Extension.ToLower())
                {
                    case ".hwp":
                        {
                            // HWP loading is only attempted when clsDef.HWP2010 is set; otherwise
                            // false is returned with the control already reset.
                            if (!clsDef.HWP2010) return false;

                            axHwpCtrlTemp.SetMessageBoxMode(0x00000010);
                            axHwpCtrlTemp.Open(pcFileName, ExtensionMethods.saveExtension(pcFileName), clsWin.versionwarning);

                            // The converted copy is written next to the source with ".docx"
                            // appended to the full name. For example, "a.hwp" becomes
                            // "a.hwp.docx", and that file is what TX loads.
                            string tmpFileName = string.Format("{0}.docx", pcFileName);
                            axHwpCtrlTemp.SetMessageBoxMode(0x00000010);
                            axHwpCtrlTemp.SaveAs(tmpFileName, "OOXML", "");

                            TX.Load(tmpFileName, StreamType.WordprocessingML);
                        }
                        break;
                    case ".rtf":
                        TX.Load(pcFileName, StreamType.RichTextFormat);
                        break;
                    case ".doc":
                        // If the binary Word loader throws, the same file is retried as RTF. If
                        // that also throws, the error is swallowed and the document stays empty.
                        try
                        {
                            TX.Load(pcFileName, StreamType.MSWord);
                        }
                        catch
                        {
                            try
                            {
                                TX.Load(pcFileName, StreamType.RichTextFormat);
                            }
                            catch
                            {
                            }
                        }
                        break;
                    case ".docx":
                        try
                        {
                            TX.Load(pcFileName, StreamType.WordprocessingML);
                        }
                        catch
                        {
                            // Unlike .doc, a .docx load failure has no fallback and reports false.
                            return false;                            
                        }
                        break;
                    case ".txt":
                        TX.Load(pcFileName, StreamType.PlainText);
                        break;
                    case ".htm":
                    case ".html":
                        TX.Load(pcFileName, StreamType.HTMLFormat);
                        break;
                    case ".pdf":
                        TX.Load(pcFileName, StreamType.AdobePDF);
                        break;
                    case ".tx":
                        TX.Load(pcFileName, StreamType.InternalUnicodeFormat);
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// TextControl 문서에 파일 Load
        /// </summary>
        /// <param name="TX">TextControl</param>
        /// <param name="byteData">byteData</param>
        /// <param name="fileExtension">fileExtension</param>
        private bool loadTxT(TextControl TX, byte[] byteData, string fileExtension)
        {
            try
            {
                // Only four extensions are handled from bytes; anything else, including .rtf, .txt
                // and .hwp, returns false without touching the control.
                switch (fileExtension.ToLower())
                {
                    case ".doc":
                        TX.Load(byteData, BinaryStreamType.MSWord);
                        break;
                    case ".docx":
                        TX.Load(byteData, BinaryStreamType.WordprocessingML);
                        break;
                    case ".pdf":
                        TX.Load(byteData, BinaryStreamType.AdobePDF);
                        break;
                    case ".tx":
                        TX.Load(byteData, BinaryStreamType.InternalUnicodeFormat);
                        break;
                    default:
                        return false;
                }
                return true;
            }
            catch (Exception mess)
            {
                clsCommon.WMsg(mess.ToString(), "loadTxT(TXTextControl.TextControl TX, byte[] byteData,string fileExtension)");
                return false;
            }

        }

        // 아래한글에서 저장시 한글버전이 2002(5.0.0.0 버전) 이하면 텍스트 컨트롤과 충돌하여 오류 발생함. ==> 2007 이상의 버전에서 수정하여 저장할 것.
        private bool appendTxT(TextControl TX, string pcFileName)
        {
            bool bRet = false;
            try
            {
                // No ResetContents here, so the file's content is added after whatever the control
                // already holds, and the appended text keeps its own formatting.
                FileInfo tFile = new FileInfo(pcFileName);                                                             //원본파일

                switch (tFile.Extension.ToLower())
                {
                    case ".hwp":
                        // Unlike loadTxT, this path does not check clsDef.HWP2010. The .hwp file
                        // is first turned into a DOCX path by hwpToDocx and then appended as
                        // WordprocessingML.
                        pcFileName= hwpToDocx(pcFileName);
                        TX.Append(pcFileName, StreamType.WordprocessingML, AppendSettings.AppendFormattingToAppendedText);
                        break;
                    case ".rtf":
                        TX.Append(pcFileName, StreamType.RichTextFormat, AppendSettings.AppendFormattingToAppendedText);
                        break;
                    case ".doc":
                        try
                        {
                            TX.Append(pcFileName, StreamType.MSWord, AppendSettings.AppendFormattingToAppendedText);
                        }
                        catch
                        {
                            // Same fallback as loadTxT: binary Word, then RTF, and a second
                            // failure is ignored while bRet still ends up true.
                            try
                            {
                                TX.Append(pcFileName, StreamType.RichTextFormat, AppendSettings.AppendFormattingToAppendedText);
                            }
                            catch
                            {
                            }
                        }
                        break;
                    case ".docx":
                        TX.Append(pcFileName, StreamType.WordprocessingML, AppendSettings.AppendFormattingToAppendedText);
                        break;
                    case ".txt":
                        TX.Append(pcFileName, StreamType.PlainText, AppendSettings.AppendFormattingToAppendedText);
                        break;
                    case ".htm":
                    case ".html":
                        TX.Append(pcFileName, StreamType.HTMLFormat, AppendSettings.AppendFormattingToAppendedText);
                        break;
                    case ".pdf":
                        TX.Append(pcFileName, StreamType.AdobePDF, AppendSettings.AppendFormattingToAppendedText);
                        break;
                    case ".tx":
                        TX.Append(pcFileName, StreamType.InternalUnicodeFormat, AppendSettings.AppendFormattingToAppendedText);
                        break;
                }
                // Reached for every extension, including ones with no case, so true means only
                // that no exception escaped the switch.
                bRet = true;
            }
            catch (Exception mess)
            {
                clsCommon.WMsg(mess.ToString(), "loadTxT");
            }
            return bRet;
        }

        /// <summary>
        /// 문서 텍스트 컨트롤에 문서텍스트 컨트롤 붙여넣기
        /// </summary>
        /// <param name="target_TX">target text control</param>
        /// <param name="source_TX">source text control</param>
        internal bool appendTxT(TextControl target_TX, TextControl source_TX)
        {
            try
            {
                string sSource = string.Empty;
                // The source is serialized to an RTF string, so only what RTF can carry moves to
                // the target.
                source_TX.Save(out sSource, StringStreamType.RichTextFormat);
                // Puts the target's input position at the end of its text before appending, and
                // scrolls there.
                moveLastPage(target_TX);
                // Paste the contents of the source string to the target TXTextControl
                target_TX.Append(sSource, StringStreamType.RichTextFormat, AppendSettings.AppendFormattingToAppendedText);
                return true;
            } catch ( Exception ex)
            {
                string mess = ex.TargetSite.ToString() + "\r" + ex.ToString();
                cComm.LogWrite(mess);
                clsCommon.WMsg(ex.ToString(), ex.TargetSite.ToString());
                return false;
            }
         }

        /// <summary>
        /// 텍스트 컨트롤 속성 복사해오기
        /// </summary>
        /// <param name="source_TX">source text control</param>
        /// <param name="target_TX">target text control</param>
        internal bool copyTxT(TextControl source_TX, TextControl target_TX)
        {
            try
            {
                byte[] byteSource;
                // Round-trips the whole source through the binary internal format. The target's
                // previous content is discarded by ResetContents before the load.
                source_TX.Save(out byteSource, BinaryStreamType.InternalFormat);
                target_TX.ResetContents();
                target_TX.Load(byteSource, BinaryStreamType.InternalFormat);
                return true;
            } catch ( Exception ex )
            {
                string mess = ex.TargetSite.ToString() + clsDef.newLine + ex.ToString();
                cComm.LogWrite(mess);
                clsCommon.WMsg(ex.ToString(), ex.TargetSite.ToString());
                return false;
            }
        }

        /// <summary>
        /// appendTxT
        /// </summary>
        /// <param name="serverFileName"></param>
        /// <param name="TX"></param>
        /// <returns></returns>
        public bool appendServerTxT(string serverFileName, TextControl TX)
        {
            try
            {
                FileInfo tFile = new FileInfo(serverFileName);                                         //원본파일
                byte[] byteData = cComm.fileDownLoadByByteArray(serverFileName);
                // The extension comes from the server path, and the byte-array appendTxT returns
                // false for extensions outside its cases.
                return appendTxT(TX, byteData, tFile.Extension);
            }
            catch (Exception ex)
            {
                string mess = "appendServerTxt 오류가 발생했습니다.\r" + ex.ToString();
                cComm.LogWrite(mess);
                clsCommon.WMsg(mess, "appendServerTxt");
                return false;
            }
        }

        /// <summary>
        /// TextControl 문서에 파일 append
        /// </summary>
        /// <param name="TX">TextControl</param>
        /// <param name="byteData">byteData</param>
        /// <param name="fileExtension">fileExtension</param>
        private bool appendTxT(TextControl TX, byte[] byteData, string fileExtension)
        {
            try
            {
                switch (fileExtension.ToLower())
                {
                    case ".doc":
                        TX.Append(byteData, BinaryStreamType.MSWord, AppendSettings.AppendFormattingToAppendedText);
                        break;
                    case ".docx":
                        TX.Append(byteData, BinaryStreamType.WordprocessingML, AppendSettings.AppendFormattingToAppendedText);
                        break;
                    case ".pdf":
                        break;
                    case ".tx":
                        TX.Append(byteData, BinaryStreamType.InternalUnicodeFormat, AppendSettings.AppendFormattingToAppendedText);
                        break;
                    default:
                        return false;
                }                
                return true;
            }
            catch (Exception mess)
            {
                clsCommon.WMsg(mess);
                return false;
            }
        }

        /// <summary>
        /// Appends plain text and then selects just the appended span, so styling applies to it
        /// alone. The span is measured from the input position before and after Append. For
        /// example, from position 40 to 52 gives a length of 12. With UseSourceTextFormatting and a
        /// non-zero start, the selection begins at 41 and keeps length 12. Empty text appends
        /// nothing and returns the current selection. After an exception, whatever is selected at
        /// that point is returned.
        /// </summary>
        public TXTextControl.Selection appendText(TextControl TX, string paraType, TXTextControl.AppendSettings appendSettings, string sText)
        {
            try
            {
                int nOldPos = TX.InputPosition.TextPosition;
                if (sText.Length == 0) return TX.Selection;
                TX.Append(sText, StringStreamType.PlainText, appendSettings);
                int nNewPos = TX.InputPosition.TextPosition;
                int nLength = nNewPos - nOldPos;

                // append시에는 ap_sub_cleanup 필요
                // append 시 position이 줄바꿈 전 위치로 나옴.
                if (appendSettings == TXTextControl.AppendSettings.UseSourceTextFormatting && nOldPos > 0)
                {
                    nOldPos += 1; // appendsetting 이 UseSourceTextFormatting 인 경우 엔터키 나온후 선택하기 때문에 1을 더해줌.
                }

                TX.Select(nOldPos, nLength);
                string Text1 = TX.Selection.Text;

                setParagraphStyle(TX.Selection, paraType);
                // After the paragraph style is applied, the text colour is forced to black.
                TX.Selection.ForeColor = Color.Black;
            }
            catch ( Exception ex)
            {
                clsCommon.WMsg(sText + "\r\r" + ex.ToString(), "appendText");
            }
            return TX.Selection;
        }

        /// <summary>
        /// Same span selection as the basic overload, plus paragraph spacing given in millimetres.
        /// A distance of 0 or less leaves the spacing from the paragraph style. Unlike the basic
        /// overload, the colour is not changed.
        /// </summary>
        public TXTextControl.Selection appendText(TextControl TX, string paraType, TXTextControl.AppendSettings appendSettings, string sText, int topDistance , int bottomDistance)
        {
            try
            {
                int nOldPos = TX.InputPosition.TextPosition;
                if (sText.Length == 0) return TX.Selection;
                TX.Append(sText, StringStreamType.PlainText, appendSettings);
                int nNewPos = TX.InputPosition.TextPosition;
                int nLength = nNewPos - nOldPos;

                // append시에는 ap_sub_cleanup 필요
                // append 시 position이 줄바꿈 전 위치로 나옴.
                if (appendSettings == TXTextControl.AppendSettings.UseSourceTextFormatting && nOldPos > 0)
                {
                    nOldPos += 1; // appendsetting 이 UseSourceTextFormatting 인 경우 엔터키 나온후 선택하기 때문에 1을 더해줌.
                }

                TX.Select(nOldPos, nLength);
                string Text1 = TX.Selection.Text;

                setParagraphStyle(TX.Selection, paraType);
                // 5 mm becomes 284 twips and 10 mm becomes 567, through mmTotwip.
                if (topDistance > 0) TX.Selection.ParagraphFormat.TopDistance = mmTotwip(topDistance);
                if (bottomDistance > 0) TX.Selection.ParagraphFormat.BottomDistance = mmTotwip(bottomDistance);
            }
            catch ( Exception ex)
            {
                clsCommon.WMsg(sText + "\r\r" + ex.ToString(), "appendText");
            }
            return TX.Selection;
        }

        /// <summary>
        /// Same span selection as the basic overload, but the text takes the given colour instead
        /// of black.
        /// </summary>
        public TXTextControl.Selection appendText(TextControl TX, string paraType, TXTextControl.AppendSettings appendSettings, string sText, Color color)
        {
            try
            {
                int nOldPos = TX.InputPosition.TextPosition;
                if (sText.Length == 0) return TX.Selection;
                TX.Append(sText, StringStreamType.PlainText, appendSettings);
                int nNewPos = TX.InputPosition.TextPosition;
                int nLength = nNewPos - nOldPos;

                // append시에는 ap_sub_cleanup 필요
                // append 시 position이 줄바꿈 전 위치로 나옴.
                if (appendSettings == TXTextControl.AppendSettings.UseSourceTextFormatting && nOldPos > 0)
                {
                    nOldPos += 1; // appendsetting 이 UseSourceTextFormatting 인 경우 엔터키 나온후 선택하기 때문에 1을 더해줌.
                }

                TX.Select(nOldPos, nLength);
                setParagraphStyle(TX.Selection, paraType);
                TX.Selection.ForeColor = color;
                // Red text additionally gets a dotted bold underline. Any other colour keeps the
                // underline from the paragraph style.
                if (color == Color.Red) TX.Selection.Underline = FontUnderlineStyle.DottedBold;
            }
            catch ( Exception ex)
            {
                clsCommon.WMsg(sText + "\r\r" + ex.ToString(), "appendText (color)");
            }
            return TX.Selection;
        }

        #region PageSetting
        internal void A4PageSetting(TextControl TX, bool landscape)
        {
            // The unit is switched first so that the size and margin values that follow are read
            // as millimetres. Here that means 210 by 297 with 20 mm top and bottom and 25 mm side
            // margins.
            TX.PageUnit = MeasuringUnit.Millimeter;
            TX.PageSize.Height = _nPageHeight;
            TX.PageSize.Width = _nPageWidth;
            TX.Landscape = landscape;

            //All Page
            foreach (TXTextControl.Section section in TX.Sections)
            {
                section.Format.PageMargins.Top = _nTopMargin;
                section.Format.PageMargins.Bottom = _nBottomMargin;
                section.Format.PageMargins.Left = _nLeftMargin;
                section.Format.PageMargins.Right = _nRightMargin;
            }
        }

        /// <summary>
        /// Same as A4PageSetting but with a caller-supplied width and height in millimetres. The
        /// margins still come from the fixed fields.
        /// </summary>
        internal void pageSizeSetting(TextControl TX, bool landscape, int width, int height)
        {
            TX.PageUnit = MeasuringUnit.Millimeter;
            TX.PageSize.Height = height;
            TX.PageSize.Width = width;
            TX.Landscape = landscape;

            //All Page
            foreach (TXTextControl.Section section in TX.Sections)
            {
                section.Format.PageMargins.Top = _nTopMargin;
                section.Format.PageMargins.Bottom = _nBottomMargin;
                section.Format.PageMargins.Left = _nLeftMargin;
                section.Format.PageMargins.Right = _nRightMargin;
            }
        }

        /// <summary>
        /// 현재페이지만 A4설정
        /// </summary>
        /// <param name="TX"></param>
        internal void A4PageSettingCurPage(TextControl TX, bool landscape)
        {
            TX.PageUnit = MeasuringUnit.Millimeter;
            // Only the section returned by Sections.GetItem() is changed. Its own PageSize and
            // Landscape are set instead of the control-wide ones.
            TXTextControl.Section section = TX.Sections.GetItem();
            section.Format.PageSize.Height = _nPageHeight;
            section.Format.PageSize.Width = _nPageWidth;
            section.Format.Landscape = landscape;

            section.Format.PageMargins.Top = _nTopMargin;
            section.Format.PageMargins.Bottom = _nBottomMargin;
            section.Format.PageMargins.Left = _nLeftMargin;
            section.Format.PageMargins.Right = _nRightMargin;
        }

        internal void AddSection(TextControl TX)
        {
            // Adds a section with a column-type section break.
            TX.Sections.Add(SectionBreakKind.Column);
        }
        #endregion

        /// <summary>
        /// Uses 56.7 twips per millimetre, which is 1440 twips per inch divided by 25.4 mm and
        /// rounded. For example, 10 mm gives 567 and 6 mm gives 340.2, which rounds to 340.
        /// </summary>
        public int mmTotwip(int mm)
        {
            int result = Convert.ToInt32(mm * 56.7);
            
            return result;
        }

        /// <summary>
        /// Inverse of mmTotwip, rounded to whole millimetres. For example, 1000 twips gives 17.6,
        /// which rounds to 18.
        /// </summary>
        public int twipToMM(int twip)
        {
            int result = Convert.ToInt32(twip / 56.7);
            return result;
        }

        #region position

        private void setParagraphStyle(TextControl TX, int nStart, int nLength, string paraType)
        {
            // Selects the range first because setParagraphStyle works on TX.Selection, then
            // refreshes the control to redraw.
            TX.Select(nStart, nLength);
            setParagraphStyle(TX.Selection, paraType);
            TX.Refresh();
        }

        /// <summary>
        /// Applies the same paragraph and font properties as setParagraphStyle but leaves underline
        /// and bold unchanged.
        /// </summary>
        internal void setParagraphStyle4singu(TXTextControl.Selection selection, string paraType)
        {
            string sSelection = selection.Text;
            // getParagrapStyle resolves the style from the paraType key, and its properties are
            // copied one by one onto the selection.
            ParagraphStyle paraStyle = getParagrapStyle(paraType);
            selection.ParagraphFormat.Alignment = paraStyle.ParagraphFormat.Alignment;
            selection.ParagraphFormat.TopDistance = paraStyle.ParagraphFormat.TopDistance;
            selection.ParagraphFormat.BottomDistance = paraStyle.ParagraphFormat.BottomDistance;
            selection.ParagraphFormat.LineSpacing = paraStyle.ParagraphFormat.LineSpacing;
            selection.ParagraphFormat.LeftIndent = paraStyle.ParagraphFormat.LeftIndent;
            selection.ParagraphFormat.RightIndent = paraStyle.ParagraphFormat.RightIndent;
            selection.ParagraphFormat.HangingIndent = paraStyle.ParagraphFormat.HangingIndent;
            selection.FontName = paraStyle.FontName;
            selection.FontSize = paraStyle.FontSize;

            // Pumps pending window messages after the formatting changes.
            Application.DoEvents();
        }
        /// <summary>
        /// Copies alignment, spacing, indents, font, underline and bold from the named paragraph
        /// style onto the selection. It is called by every appendText overload.
        /// </summary>
        internal void setParagraphStyle(TXTextControl.Selection selection, string paraType)
        {
            string sSelection = selection.Text;
            ParagraphStyle paraStyle = getParagrapStyle(paraType);
            selection.ParagraphFormat.Alignment = paraStyle.ParagraphFormat.Alignment;
            selection.ParagraphFormat.TopDistance = paraStyle.ParagraphFormat.TopDistance;
            selection.ParagraphFormat.BottomDistance = paraStyle.ParagraphFormat.BottomDistance;
            selection.ParagraphFormat.LineSpacing = paraStyle.ParagraphFormat.LineSpacing;
            selection.ParagraphFormat.LeftIndent = paraStyle.ParagraphFormat.LeftIndent;
            selection.ParagraphFormat.RightIndent = paraStyle.ParagraphFormat.RightIndent;
            selection.ParagraphFormat.HangingIndent = paraStyle.ParagraphFormat.HangingIndent;
            selection.FontName = paraStyle.FontName;
            selection.FontSize = paraStyle.FontSize;
            selection.Underline = paraStyle.Underline;
            selection.Bold = paraStyle.Bold;
            selection.Underline = paraStyle.Underline;

            Application.DoEvents();
        }

        internal void moveLastPage(TextControl TX)
        {
            // SelectAll makes Selection.Length equal the whole text length, so the new input
            // position is the end of the document.
            TX.SelectAll();
            TXTextControl.InputPosition oPos = new TXTextControl.InputPosition(TX.Selection.Length);
            TX.InputPosition = oPos;
            // Scrolls the view to where the caret now is.
            TX.ScrollLocation = TX.InputPosition.Location;
        }

        /// <summary>
        /// TX Control 에 첫 번째 페이지로 이동
        /// </summary>
        /// <param name="TX">TextControl</param>
        internal void moveFirstPage(TextControl TX)
        {
            TXTextControl.InputPosition oPos = new TXTextControl.InputPosition(1, 1, 0);
            TX.InputPosition = oPos;
            TX.ScrollLocation = TX.InputPosition.Location;
            Application.DoEvents();
        }

        internal void goToPage(int PageNo)
        {
            // Always targets textControl2.
            goToPageInTXT(textControl2, PageNo);
        }

        /// <summary>
        /// TX Control 에 해당페이지로 이동
        /// </summary>
        /// <param name="TX">TextControl</param>
        private void goToPageInTXT(TextControl TX, int PageNo)
        {
            // Valid pages run from 1 to TX.Pages. Outside that range the caret is not moved and
            // the message includes the last page number.
            if (PageNo > 0 && PageNo <= TX.Pages)
            {
                TXTextControl.InputPosition oPos = new TXTextControl.InputPosition(PageNo, 1, 0);
                TX.InputPosition = oPos;
                TX.ScrollLocation = TX.InputPosition.Location;
            }
            else
            {
                clsCommon.WMsg("Page number 가 범위를 벗어났습니다.\r\r마지막페이지 번호는 " + TX.Pages.ToString());
            }
        }

        /// <summary>
        /// TX Control 에 해당페이지로 이동
        /// </summary>
        /// <param name="TX">TextControl</param>
        internal void movePage(TextControl TX, int pageNo)
        {
            // Same range check as goToPageInTXT, with a message that omits the last page number.
            if (pageNo > 0 && pageNo <= TX.Pages)
            {
                TXTextControl.InputPosition oPos = new TXTextControl.InputPosition(pageNo, 1, 0);
                TX.InputPosition = oPos;
                TX.ScrollLocation = TX.InputPosition.Location;
            }
            else
            {
                clsCommon.WMsg("Page number outside valid range.");
            }
        }


        #endregion

        #region document making
        /// <summary>
        /// Builds the amendment statement: the title line, the opening sentence, then article
        /// changes and annexes from the new-alveLix and supplementary provisions from the old-law
        /// XML. It returns false before anything is appended if canSinGu refuses.
        /// </summary>
        public bool gaeWord(TextControl TX, string Law, string gLaw)
        {
            // Sets the global document kind to "GAE" before anything else, so it is set even when
            // the canSinGu check below fails.
            clsDef.crtDoc = "GAE";

            // The control is cleared and laid out as portrait A4 before canSinGu is checked, so a
            // refusal returns false with the control already emptied.
            TX.ResetContents();
            A4PageSetting(TX, false);
            if (!cComm.canSinGu(clsLaw.dcLaw, clsDef.BookInfo.revCha, true, "개정문이")) return false;
            
            string oneline = _sLawTitle ;
            // When revCd is "개정", the title gets a space, "일부" and then revCd plus "안". Any other
            // revCd is appended directly with "안" and no space.
            oneline += clsDef.BookInfo.revCd.Equals("개정") ? " 일부" + clsDef.BookInfo.revCd + "안" : clsDef.BookInfo.revCd + "안";

            TXTextControl.Selection obj = appendText(TX, clsDef.PARASTYPE.title, AppendSettings.UseSourceTextFormatting, oneline);
            obj.ParagraphFormat.BottomDistance = mmTotwip(10);
            
            oneline = _sLawTitle + " 일부를 다음과 같이 개정한다.";
            obj = appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.UseSourceTextFormatting, oneline);
            obj.ParagraphFormat.BottomDistance = mmTotwip(5);

            // Article changes and annexes are read from gLaw. Supplementary provisions are read
            // from Law, through l_doc_root.
            clsCommon.doc_root g_doc_root = cComm.getDocRoot(gLaw); // 오른쪽 신법
            XmlNodeList nodeList = g_doc_root.root.ChildNodes;

            // Reset before the annex pass so gaeWord_byul starts with _bByulStart true.
            _bByulStart = true;

            DataTable dt = new DataTable();
            dt.Columns.Add("showtitle");
            dt.Columns.Add("pcfile");
            dt.Columns.Add("file");
            dt.Columns.Add("gbn");

            // Order matters: article sentences, then annexes, then supplementary provisions, all
            // appended to the end of TX in that sequence.
            gaeWordJotitle_re(nodeList, TX);
            gaeWord_byul(TX, g_doc_root.root);

            clsCommon.doc_root l_doc_root = cComm.getDocRoot(Law);
            gaeWord_buchick(TX, l_doc_root.root);

            // After building, the caret and view go back to the first page.
            moveFirstPage(TX);
            Application.DoEvents();
            return true;
        }

        /// <summary>
        /// 개정문 조문 제목
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns>
        /// 
        /// </returns>
        private bool gaeWordJotitle_re(XmlNodeList nodeList, TextControl TX)
        {
            // Recursive walk over the gLaw XML that writes one amendment sentence group per
            // element whose startcha equals _sRevCha. It returns true when at least one element at
            // this level produced output.
            bool bGaeEx = false;

            //제 상위 조문 정보 초기화
            for (int j = 0; j < 5; j++)
            {
                _sWorkGujo[j, 0] = "";
                _sWorkGujo[j, 1] = "";
            }

            // 개정문 있는지 체크
            bGaeEx = false;

            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode child = nodeList.Item(i);
                string sResult = String.Empty;
                string sRetHang = String.Empty;

                string oneline = string.Empty;
                string josa = string.Empty;

                // The first non-element sibling ends the scan of this level, and nodes after it
                // are not visited.
                if (child.NodeType != XmlNodeType.Element)
                    break;

                // Candidates are elements carrying a startcha attribute, or buchick elements.
                if ((child.NodeType == XmlNodeType.Element && child.Attributes[clsDef.attr.startcha] != null) || child.Name.Equals(clsDef.elem.buchick))
                {
                    string sCur = String.Empty;
                    // An endcha of "9999" makes the state be read from the curstate attribute;
                    // otherwise from createstate.
                    if (cComm.getNodeAttVal(child, clsDef.attr.endcha).Equals("9999"))
                        sCur = clsDef.attr.curstate;
                    else
                        sCur = clsDef.attr.createstate;

                    if (cComm.getNodeAttVal(child, clsDef.attr.startcha).Equals(_sRevCha))
                    {
                        // A curstate containing "del" switches the state source to curstate even
                        // when endcha is not "9999".
                        if (cComm.getNodeAttVal(child, clsDef.attr.curstate).Contains("del"))
                        {
                            sCur = clsDef.attr.curstate;
                        }
                        bool bGaeResult = false;
                        // Annex and buchick elements are skipped here. continue also bypasses the
                        // child recursion at the end of the loop body, so their subtrees are not
                        // walked. They are handled by gaeWord's later passes.
                        if (child.Name.Contains(clsDef.elem.byul)) //byul 은 getPara 실행하지 않음
                        {
                            continue;
                        }
                        else if (child.Name.Equals(clsDef.elem.buchick))
                        {
                            continue;
                        }
                        else
                        {
                            // 키값 비교
                            bool bJotitleY, bGaeNoY, bGaeBNoY, bMove;
                            bJotitleY = bGaeNoY = bGaeBNoY = bMove = false;

                            string cJotitle, cGaeno, cGaebno;
                            string gJotitle, gGaeno, gGaebno;

                            cJotitle = cGaeno = cGaebno = gJotitle = gGaeno = gGaebno = string.Empty;

                            // The title, contno and contsubno attributes are compared with their
                            // f_ counterparts. Each differing pair yields a clause saying the
                            // value changed from the f_ value to the current one.
                            cJotitle = cComm.getNodeAttVal(child, clsDef.attr.title);
                            cGaeno = cComm.getNodeAttVal(child, clsDef.attr.contno);
                            cGaebno = cComm.getNodeAttVal(child, clsDef.attr.contsubno);

                            gJotitle = cComm.getNodeAttVal(child, clsDef.attr.f_title);
                            gGaeno = cComm.getNodeAttVal(child, clsDef.attr.f_contno);
                            gGaebno = cComm.getNodeAttVal(child, clsDef.attr.f_contsubno);
                            // The element's display title plus a space becomes the heading
                            // paragraph appended just below.
                            sResult = cComm.contTitle(child, true) + " ";

                            if (!cJotitle.Equals(gJotitle)) bJotitleY = true;
                            if (!cGaeno.Equals(gGaeno)) bGaeNoY = true;
                            if (!cGaebno.Equals(gGaebno)) bGaeBNoY = true;

                            // The heading is appended with 5 mm above and 10 mm below. Its bottom
                            // spacing is reset to 6 mm at the end, once the following clauses have
                            // been written.
                            TXTextControl.Selection selJotitle = appendText(TX, clsDef.PARASTYPE.gaeJoTitle, AppendSettings.UseSourceTextFormatting, sResult, 5, 10);

                            if (!cComm.getNodeAttVal(child, clsDef.attr.movefrom).Equals(""))
                            {
                                josa = getJosa(cComm.HNAME(child.Name), true);
                                // The move clause ends in " 이동하고, " when a sub-change or a title,
                                // number or sub-number change will follow, and in " 이동한다." when
                                // nothing follows.
                                oneline = josa + " " + child.Attributes[clsDef.attr.movefrom].Value + "에서 " + child.Attributes[clsDef.attr.moveto].Value + "으로" +
                                    (isExistSubGaeJung(child, 0) || bJotitleY || bGaeNoY || bGaeBNoY ? " 이동하고, " : " 이동한다.");
                                appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.None, oneline);
                                bMove = true;
                            }

                            if (!cJotitle.Equals(gJotitle))
                            {
                                // bMove records that an earlier clause was already written, so
                                // later clauses drop the leading "의". Each clause picks its
                                // continuing ending only if a later clause or a sub-change still
                                // follows.
                                if (bMove) oneline = " 제목을 "; else oneline = "의 제목을 ";
                                josa = getJosa(cJotitle, false);
                                oneline = oneline + "“" + gJotitle + "”에서 “" + cJotitle + "”" + josa + (isExistSubGaeJung(child, 0) || bGaeNoY || bGaeBNoY ? " 하고, " : " 한다.");
                                appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.None, oneline);
                                bMove = true;
                            }

                            if (!cGaeno.Equals(gGaeno))
                            {
                                if (bMove) oneline = " 번호를 "; else oneline = "의 번호를 ";
                                josa = getJosa(cGaeno, false);
                                oneline = oneline + "“" + gGaeno + "”에서 “" + cGaeno + "”" + josa + (isExistSubGaeJung(child, 0) || bGaeBNoY ? " 하고, " : " 한다.");
                                appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.None, oneline);
                                bMove = true;
                            }

                            if (!cGaebno.Equals(gGaebno))
                            {
                                if (bMove) oneline = " 부속번호를 "; else oneline = "의 부속번호를 ";
                                josa = getJosa(cGaebno, false);
                                oneline = oneline + "“" + gGaebno + "”에서 “" + cGaebno + "”" + josa + (isExistSubGaeJung(child, 0) ? " 하고, " : " 한다.");
                                appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.None, oneline);
                                bMove = true;
                            }

                            // The state from sCur decides the closing clause: new, deleted (either
                            // delete value), full revision, or revision. Revision writes no
                            // sentence here and leaves the wording to gaeWordJoEha.
                            if (child.Attributes[sCur].Value.Equals(clsDef.stateVal.NEW))
                            {
                                oneline = " 를 다음과 같이 신설한다.";
                                appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.None, oneline);
                                sRetHang = "신설";

                            }
                            else if (child.Attributes[sCur].Value.Equals(clsDef.stateVal.delete) || child.Attributes[sCur].Value.Equals(clsDef.stateVal.deletemark))
                            {
                                sRetHang = "삭제";
                                oneline = " 를 삭제한다.";
                                appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.None, oneline);
                            }
                            else if (child.Attributes[sCur].Value.Equals(clsDef.stateVal.allrevision))
                            {
                                // For a full revision after earlier clauses, the article title is
                                // repeated before "를 다음과 같이 한다."
                                if (bMove)
                                    oneline = sResult + "를 다음과 같이 한다.";
                                else
                                    oneline = "를 다음과 같이 한다.";
                                appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.None, oneline);
                                sRetHang = "전부개정";
                            }
                            else if (child.Attributes[sCur].Value.Equals(clsDef.stateVal.revision))
                            {
                                // A revision that also had a move or a renumbering is flagged in
                                // _sWorkGujo[0, 1] and passed on through bGaeResult.
                                if (bMove)
                                {
                                    _sWorkGujo[0, 1] = "1";
                                    bGaeResult = true;
                                }
                                    
                                sRetHang = "개정";
                            }

                            bGaeEx = true;

                            // Only jo elements get their body written. Other matching elements
                            // stop after the heading and clauses.
                            if (child.Name.Equals(clsDef.elem.jo))
                            {
                                _sWorkGujo[0, 0] = cComm.getNodeAttVal(child, clsDef.attr.contno);
                                
                                if (sRetHang.Equals("개정"))
                                {
                                    // _sJoXml keeps the element's XML as it was before the next
                                    // lines change it.
                                    _sJoXml = child.OuterXml;
                                    string sGaeJung = child.SelectSingleNode("gaejung").InnerXml;

                                    // _child is the same node as child, not a copy, so setting
                                    // InnerXml replaces child's own content with its gaejung
                                    // content. The recursion below then walks that replaced
                                    // content.
                                    XmlNode _child = child;
                                    _child.InnerXml = sGaeJung;

                                    // The revised body is written by gaeWordJoEha from the gaejung
                                    // content.
                                    gaeWordJoEha(_child, TX, bGaeResult, false);
                                }
                                else if (sRetHang.Equals("신설") || sRetHang.Equals("전부개정"))
                                {
                                    // New and fully revised articles have their whole body
                                    // appended through gaeWordJotitle_re_appendJoEha.
                                    gaeWordJotitle_re_appendJoEha(TX, child);
                                }
                            }

                            selJotitle.ParagraphFormat.BottomDistance = mmTotwip(6);
                        }
                    }
                }

                // Recursion runs for every element reached here, matched or not, so changed
                // elements nested at any depth are found. The value the recursive call returns is
                // not used.
                if (child.HasChildNodes) //자식 노드가 있으면 호출
                {
                    XmlNodeList gNodes = child.ChildNodes;
                    gaeWordJotitle_re(gNodes, TX);
                }
            }

            return bGaeEx;
        }

        /// <summary>
        /// 개정문 부칙
        /// </summary>
        /// <param name="nodes"></param>
        /// <returns></returns>
        private void gaeWordBuchick(TextControl TX, XmlNode node)
        {
            // Writes the opening sentence for one supplementary provision, choosing the state
            // attribute the same way as gaeWordJotitle_re, from endcha.
            string sCur = string.Empty;

            if (cComm.getNodeAttVal(node, clsDef.attr.endcha).Equals("9999"))
                sCur = clsDef.attr.curstate;
            else
                sCur = clsDef.attr.createstate;

            string oneLine = string.Empty;
            try
            {
                XmlNode nodeNew = node.SelectSingleNode("new");
                // The literal text "&lt;" and "&gt;" is stripped from the title, which is then
                // trimmed and wrapped in curly quotes for the sentence.
                string title = "“" + node.Attributes[clsDef.attr.title].Value.Replace("&lt;", "").Replace("&gt;", "").Trim() + "”";

                // Only full-revision and new states produce a sentence. For other states just the
                // blank paragraph below is appended.
                if (node.Attributes[sCur].Value.Equals(clsDef.stateVal.allrevision))
                {
                    oneLine = title + "을 다음과 같이 " + "개정한다." + "\n";
                    appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.UseSourceTextFormatting, oneLine);
                }
                else if (node.Attributes[sCur].Value.Equals(clsDef.stateVal.NEW))
                {
                    oneLine = title + "을 다음과 같이 " + "한다." + "\n";
                    appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.UseSourceTextFormatting, oneLine);
                }

                // A blank line is always appended after the sentence, when there is no sentence
                // too.
                appendText(TX, clsDef.PARASTYPE.gaeBody, AppendSettings.None, "\n");
                
            }
            catch (Exception ee)
            {
                clsCommon.WMsg(ee.ToString());
            }
        }
        #endregion
    }
}
