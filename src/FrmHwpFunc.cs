using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using HwpObjectLib;

namespace AlveLix
{
    /// <summary>
    /// 한글(HWP) 문서 작성 도우미. FrmTXTFunc 의 한글판으로, 법령 XML 로 전문·신구조문대비표·개정문·개정안을
    /// 한글 문서에 만들고, 서버 파일을 열고 저장하며, 쪽·머리말·꼬리말·글자모양을 다룬다.
    /// 화면에 보이지 않고 도우미 객체로만 쓰인다(new FrmHwpFunc()).
    /// </summary>
    public partial class FrmHwpFunc : Form
    {
        // 작업 중인 책 정보 (transParameter). FrmTXTFunc 처럼 인스턴스끼리 공유한다.
        private static string _sRevCha = string.Empty;
        private static string _sLawTitle = string.Empty;
        private static string _sBookId = string.Empty;
        private static string _sStateHisoryId = string.Empty;
        private static string _sStateCd = string.Empty;

        private clsCommon cComm = new clsCommon();
        private clsGetXml cXml = new clsGetXml();

        public FrmHwpFunc()
        {
            InitializeComponent();
        }

        public void transParameter(string revcha, string lawtitle, string bookid, string statehistoryid, string stateCd)
        {
            _sRevCha = revcha;
            _sLawTitle = lawtitle;
            _sBookId = bookid;
            _sStateHisoryId = statehistoryid;
            _sStateCd = stateCd;
        }

        #region 서버 파일
        /// <summary>
        /// 서버 파일(또는 양식 파일)을 내려받아 한글 문서로 연다.
        /// </summary>
        public bool openServerHwp(string serverFileName, IHwpObject axHwpCtrl1)
        {
            try
            {
                string pcFile = cComm.fileDownLoadToPc(serverFileName);
                if (pcFile == string.Empty) return false;

                return openPcHwp(pcFile, axHwpCtrl1);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// 연혁(stateHistoryId)에 등록된 fileCd 종류의 서버 파일을 연다.
        /// </summary>
        public bool openServerHwp(IHwpObject axHwpCtrl1, string stateHistoryId, string fileCd)
        {
            try
            {
                string pcFile = cComm.fileDownLoadToPc(stateHistoryId, fileCd);
                if (pcFile == string.Empty) return false;

                return openPcHwp(pcFile, axHwpCtrl1);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// 주소(http...)로 주어진 파일은 그 주소에서, 아니면 서버 파일 경로(FilePath)에서 내려받아 연다.
        /// </summary>
        public bool openServerHwpByURL(string fileName, IHwpObject axHwpCtrl1)
        {
            try
            {
                string pcFile;
                if (fileName.Trim().StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    pcFile = cComm.fileDownLoadToPc4includeUrl(fileName);
                else
                    pcFile = cComm.fileDownLoadToPc(fileName);
                if (pcFile == string.Empty) return false;

                return openPcHwp(pcFile, axHwpCtrl1);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// url + "/" + fileName 을 내려받아 연다.
        /// </summary>
        public bool openServerHwpByURL(string fileName, IHwpObject axHwpCtrl1, string url)
        {
            try
            {
                string pcFile = cComm.fileDownLoadToUrlfilePc(fileName, url);
                // fileDownLoadToUrlfilePc 는 실패하면 빈값을, 인자가 비면 받은 이름을 그대로 돌려준다.
                if (pcFile == string.Empty || !File.Exists(pcFile)) return false;

                return openPcHwp(pcFile, axHwpCtrl1);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
        }

        private bool openPcHwp(string pcFile, IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.SetMessageBoxMode(0x00000010);
            return axHwpCtrl1.Open(pcFile, pcFile.saveExtension(), clsWin.versionwarning);
        }

        /// <summary>
        /// 현재 문서를 임시폴더에 저장한 뒤 filecd 종류의 파일로 서버에 올린다.
        /// 이미 저장된 파일이 있으면 그 파일 id 로 덮어쓴다(clsCommon.upLoadToServer).
        /// </summary>
        public bool SaveFileToServer(string statecd, string filecd, IHwpObject axHwpCtrl1, bool msg)
        {
            string tmpFile = string.Empty;
            try
            {
                string tmpfolder = cComm.getConfig("TmpPath");
                if (!Directory.Exists(tmpfolder)) Directory.CreateDirectory(tmpfolder);

                string sHname = cComm.findFilecdHname(filecd);
                if (filecd.Equals("AN"))
                    sHname = clsDef.BookInfo.revCd.Equals("개정") ? " 일부" + clsDef.BookInfo.revCd + "안" : clsDef.BookInfo.revCd + "안";
                else if (filecd.Equals("REA"))
                    sHname = clsDef.BookInfo.revCd + "요지";
                else if (filecd.Equals("GAE"))
                    sHname = clsDef.BookInfo.revCd + "문";

                string ext = clsDef.HwpExt;
                if (string.IsNullOrEmpty(ext)) ext = ".hwp";

                tmpFile = string.Format("{0}\\{1}_{2}{3}", tmpfolder, cComm.GetRandomId(), sHname.Trim().removeImproperFileName(), ext);
                if (!axHwpCtrl1.SaveAs(tmpFile, tmpFile.saveExtension(), ""))
                {
                    clsCommon.WMsg("파일 저장에 실패하였습니다!", "파일저장실패");
                    return false;
                }

                return cComm.upLoadToServer(tmpFile, statecd, filecd, _sStateHisoryId, _sBookId, msg);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
            finally
            {
                if (tmpFile != string.Empty && File.Exists(tmpFile)) File.Delete(tmpFile);
            }
        }

        /// <summary>
        /// 문서를 제목 이름으로 저장한다(저장 대화상자).
        /// </summary>
        public bool hwpSave(IHwpObject axHwpCtrl1, string title)
        {
            string ext = clsDef.HwpExt;
            if (string.IsNullOrEmpty(ext)) ext = ".hwp";
            return axHwpCtrl1.saveFile(title.removeImproperFileName() + ext);
        }

        /// <summary>
        /// source 문서를 target 문서로 복사한다(source 는 지우지 않는다).
        /// </summary>
        public bool copyHwp(IHwpObject axHwpCtrl_Target, IHwpObject axHwpCtrl_Source)
        {
            return axHwpCtrl_Source.copyHwpTo(axHwpCtrl_Target, false);
        }

        /// <summary>
        /// source 문서를 target 문서 끝에 붙인다. nBreakPage 가 0 이 아니면 새 쪽에서 시작한다.
        /// </summary>
        public bool appendHwp(IHwpObject axHwpCtrl_Target, IHwpObject axHwpCtrl_Source, int nBreakPage)
        {
            string tmpFile = string.Empty;
            try
            {
                string tmpfolder = cComm.getConfig("TmpPath");
                if (!Directory.Exists(tmpfolder)) Directory.CreateDirectory(tmpfolder);
                tmpFile = Path.Combine(tmpfolder, cComm.GetRandomId() + ".hwp");

                if (!axHwpCtrl_Source.SaveAs(tmpFile, "HWP", "")) return false;

                axHwpCtrl_Target.MoveLastPage();
                if (nBreakPage != 0) axHwpCtrl_Target.Run("BreakPage");
                return insertFile(axHwpCtrl_Target, tmpFile);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
                return false;
            }
            finally
            {
                if (tmpFile != string.Empty && File.Exists(tmpFile)) File.Delete(tmpFile);
            }
        }

        /// <summary>
        /// PC 파일을 현재 캐럿 위치에 끼워 넣는다(InsertFile).
        /// </summary>
        private bool insertFile(IHwpObject axHwpCtrl1, string pcFile)
        {
            IDHwpAction act = (IDHwpAction)axHwpCtrl1.CreateAction("InsertFile");
            IDHwpParameterSet set = (IDHwpParameterSet)act.CreateSet();
            act.GetDefault(set);
            set.SetItem("FileName", pcFile);
            set.SetItem("FileFormat", pcFile.saveExtension());
            set.SetItem("KeepSection", 1);
            set.SetItem("KeepCharshape", 1);
            set.SetItem("KeepParashape", 1);
            set.SetItem("KeepStyle", 1);
            return act.Execute(set);
        }

        /// <summary>
        /// 다른 웹서버로 upload 할때 일시적으로 보안모듈 해제: 파일 접근 보안모듈을 등록해 파일 열기/저장 확인창이 뜨지 않게 한다.
        /// </summary>
        public void hwpMenuSetting(IHwpObject axHwpCtrl1, string menu)
        {
            try
            {
                if (menu == "FILE")
                {
                    axHwpCtrl1.RegisterModule("FilePathCheckDLL", "FilePathCheckerModule");
                    axHwpCtrl1.SetMessageBoxMode(0x00000010);
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 한글 2010 이상이면 clsDef.HWP2010 을 켠다(한글 파일을 docx 로 바꿔 읽을 수 있는지).
        /// </summary>
        public void setHWP2010()
        {
            clsDef.HWP2010 = clsDef.hwpCurVersion >= clsDef.HwpVersionNo.V2010;
        }
        #endregion 서버 파일

        #region 쪽/머리말/꼬리말
        /// <summary>
        /// 머리말 넣기
        /// </summary>
        public void header(IHwpObject axHwpCtrl1, string headerStr)
        {
            headerFooter(axHwpCtrl1, 0, headerStr);
        }

        /// <summary>
        /// 꼬리말 넣기 (왼쪽 문자열과 규정코드)
        /// </summary>
        public void footer(IHwpObject axHwpCtrl1, string footerStr, string bookCode)
        {
            string s = footerStr;
            if (bookCode != string.Empty) s = s + "\t" + bookCode;
            headerFooter(axHwpCtrl1, 1, s);
        }

        // nType 0: 머리말, 1: 꼬리말
        private void headerFooter(IHwpObject axHwpCtrl1, int nType, string sText)
        {
            try
            {
                axHwpCtrl1.MoveFirstPage();
                IDHwpAction act = (IDHwpAction)axHwpCtrl1.CreateAction("HeaderFooter");
                IDHwpParameterSet set = (IDHwpParameterSet)act.CreateSet();
                act.GetDefault(set);
                set.SetItem("Type", nType);
                set.SetItem("ApplyPageType", 0);    //양쪽
                act.Execute(set);
                ExtensionMethods.InsertText(axHwpCtrl1, sText);
                axHwpCtrl1.Run("CloseEx");          //머리말/꼬리말 편집 닫기
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 규정의 제목으로 머리말을, 꼬리말 문자열과 규정코드로 꼬리말을 새로 넣는다(FrmTXTFunc.prtHeaderFooter).
        /// </summary>
        public void prtHeaderFooter(IHwpObject axHwpCtrl1, string bookid)
        {
            // 제목과 규정코드는 시작할 때 읽은 책 정보(getVariableFromDB)
            DeleteHeaderFooter(axHwpCtrl1);
            header(axHwpCtrl1, clsDef.BookInfo.lawTitle);
            footer(axHwpCtrl1, cComm.getFooterStr(bookid), clsDef.BookInfo.bookcode);
        }

        public void DeleteHeaderFooter(IHwpObject axHwpCtrl1)
        {
            deleteCtrls(axHwpCtrl1, "head", "foot");
        }

        public void DeleteFooter(IHwpObject axHwpCtrl1)
        {
            deleteCtrls(axHwpCtrl1, "foot");
        }

        public void DeletePageNumber(IHwpObject axHwpCtrl1)
        {
            deleteCtrls(axHwpCtrl1, "pgnp");
        }

        // 문서의 컨트롤 중 CtrlID 가 ctrlIds 에 있는 것을 지운다.
        private void deleteCtrls(IHwpObject axHwpCtrl1, params string[] ctrlIds)
        {
            try
            {
                List<IDHwpCtrlCode> found = new List<IDHwpCtrlCode>();
                IDHwpCtrlCode ctrl = (IDHwpCtrlCode)axHwpCtrl1.HeadCtrl;
                while (ctrl != null)
                {
                    if (Array.IndexOf(ctrlIds, ctrl.CtrlID.ToString()) >= 0) found.Add(ctrl);
                    ctrl = (IDHwpCtrlCode)ctrl.Next;
                }
                foreach (IDHwpCtrlCode c in found)
                {
                    axHwpCtrl1.DeleteCtrl(c);
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 쪽번호 넣기 (true: 아래 가운데, false: 없음)
        /// </summary>
        public void pageNumPos(IHwpObject axHwpCtrl1, bool bShow)
        {
            pageNumPos(axHwpCtrl1, bShow ? 5 : 0);
        }

        /// <summary>
        /// 쪽번호 위치(DrawPos) 지정. 5: 아래 가운데
        /// </summary>
        public void pageNumPos(IHwpObject axHwpCtrl1, int nDrawPos)
        {
            try
            {
                IDHwpAction act = (IDHwpAction)axHwpCtrl1.CreateAction("PageNumPos");
                IDHwpParameterSet set = (IDHwpParameterSet)act.CreateSet();
                act.GetDefault(set);
                set.SetItem("DrawPos", nDrawPos);
                set.SetItem("NumberFormat", 0);
                act.Execute(set);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 첫 쪽부터 쪽번호를 아래 가운데 새로 넣는다.
        /// </summary>
        public void prtPageNumber(IHwpObject axHwpCtrl1)
        {
            DeletePageNumber(axHwpCtrl1);
            axHwpCtrl1.MoveFirstPage();
            pageNumPos(axHwpCtrl1, 5);
        }

        /// <summary>
        /// A4 용지로 설정한다(여백은 문서의 값을 그대로 둔다). nApplyTo 2: 문서 전체
        /// </summary>
        public void hwpPageDefA4(IHwpObject axHwpCtrl1, long nApplyTo, bool landscape)
        {
            int paperWidth, paperHeight, land, topM, botM, leftM, rightM, headerLen, footerLen, gutterLen;
            axHwpCtrl1.getPeperInfo(out paperWidth, out paperHeight, out land, out topM, out botM, out leftM, out rightM, out headerLen, out footerLen, out gutterLen);
            if (nApplyTo == 2)
                axHwpCtrl1.setPeperInfo(clsCommon.mmToIntHWPUNIT(210), clsCommon.mmToIntHWPUNIT(297), landscape ? 1 : 0, topM, botM, leftM, rightM, headerLen, footerLen, gutterLen);
            else
                axHwpCtrl1.landscape(landscape ? 1 : 0);
        }

        public int getPageWidth(IHwpObject axHwpCtrl1, bool nChaZero)
        {
            return axHwpCtrl1.getPageWidth(nChaZero);
        }

        /// <summary>
        /// 표 만들기 (첫 셀 이름 FirstCellName, 글자처럼 취급 여부)
        /// </summary>
        public bool TableCreate(string FirstCellName, int[] ColWidthArray, int[] RowHeightArray, IHwpObject axHwpCtrl1, bool TreatAsChar)
        {
            return axHwpCtrl1.tableCreate(FirstCellName, ColWidthArray, RowHeightArray, TreatAsChar, false, RowHeightArray.Length);
        }

        /// <summary>
        /// 캐럿이 있는 표 열의 선 종류(위, 아래, 왼쪽, 오른쪽; 0 없음)를 정한다.
        /// </summary>
        public void hwpBorderSetting(IHwpObject axHwpCtrl1, int topLine, int bottomLine, int leftLine, int rightLine)
        {
            axHwpCtrl1.cellBorderAll(1, topLine, bottomLine, leftLine, rightLine);
            axHwpCtrl1.Run("Cancel");
        }

        /// <summary>
        /// 쪽 폭보다 넓은 표를 오른쪽 여백 안으로 줄인다.
        /// </summary>
        public void TableResizeRight(IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.tableResizeLeft(axHwpCtrl1.getPageWidth(true), 0, 0);
        }

        /// <summary>
        /// 문서 끝의 빈 문단(빈 쪽)을 지운다.
        /// </summary>
        public void hwpRemoveBlankPage(IHwpObject axHwpCtrl1)
        {
            try
            {
                string sText = axHwpCtrl1.GetTextFile("TEXT", "").ToString();
                string sTrim = sText.TrimEnd('\r', '\n', ' ', '\t', '\f');
                int nBlank = sText.Substring(sTrim.Length).Replace("\r\n", "\n").Split('\n').Length - 1;

                axHwpCtrl1.MoveLastPage();
                // 마지막 문단 끝 하나는 남긴다.
                for (int i = 1; i < nBlank; i++) axHwpCtrl1.Run("DeleteBack");
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 캐럿 위치(목차 누름틀)에 차례를 만든다. styleNames: ';' 로 구분한 제목 스타일 이름
        /// </summary>
        public void MakeContents(IHwpObject axHwpCtrl1, string styleNames)
        {
            try
            {
                string[] arrStyle = styleNames.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string styleName in arrStyle)
                {
                    IDHwpAction act = (IDHwpAction)axHwpCtrl1.CreateAction("MakeContents");
                    IDHwpParameterSet set = (IDHwpParameterSet)act.CreateSet();
                    act.GetDefault(set);
                    set.SetItem("Make", 1);             //스타일로 모으기
                    set.SetItem("StyleName", styleName);
                    set.SetItem("Hyperlink", 1);
                    if (act.Execute(set)) break;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 문서의 ##16## ~ ##30## 표시를 원문자 항번호(⑯~㉚)로 바꾼다(FrmTXTFunc.hangNo 의 반대).
        /// </summary>
        public void hangNoReplace(IHwpObject axHwpCtrl1)
        {
            try
            {
                string sText = axHwpCtrl1.GetTextFile("TEXT", "").ToString();
                for (int i = 16; i <= 30; i++)
                {
                    string sMark = "##" + i.ToString() + "##";
                    if (!sText.Contains(sMark)) continue;
                    // ⑯~⑳ 은 U+246F~U+2473, ㉑~㉚ 은 U+3251~U+325A
                    char ch = i <= 20 ? (char)(0x246F + i - 16) : (char)(0x3251 + i - 21);
                    axHwpCtrl1.MoveFirstPage();
                    axHwpCtrl1.allReplaceString(sMark, ch.ToString());
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }
        #endregion 쪽/머리말/꼬리말

        #region 캐럿/선택/모양
        public void hwpMoveFirstPage(IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.MoveFirstPage();
        }

        /// <summary>
        /// 캐럿만 문서 처음으로 옮긴다(표 안이면 표 안에 둔다).
        /// </summary>
        public void hwpMoveFirstPageCaret(IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.MovePos("2", "", "");   //문서 처음
        }

        public void hwpMoveLastPage(IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.MoveLastPage();
        }

        /// <summary>
        /// 현재 위치를 pos 의 시작(start=true) 또는 끝에 담는다.
        /// </summary>
        public bool hwpGetPos(IHwpObject axHwpCtrl1, ref clsCommon.pos pos, bool start = true)
        {
            return axHwpCtrl1.GetPos(ref pos, start);
        }

        public void hwpSetPos(IHwpObject axHwpCtrl1, clsCommon.pos pos)
        {
            axHwpCtrl1.SetPos(pos.slist, pos.spara, pos.spos);
        }

        public void hwpSelectText(IHwpObject axHwpCtrl1, clsCommon.pos pos)
        {
            axHwpCtrl1.selectText(pos);
        }

        public void hwpCancel(IHwpObject axHwpCtrl1)
        {
            axHwpCtrl1.Run("Cancel");
        }

        public clsCommon.pos insertText(IHwpObject axHwpCtrl1, string sText)
        {
            return ExtensionMethods.InsertText(axHwpCtrl1, sText);
        }

        /// <summary>
        /// 글자를 넣고 넣은 범위를 돌려준다.
        /// </summary>
        public clsCommon.pos hwpAppendText(IHwpObject axHwpCtrl1, string sText)
        {
            return ExtensionMethods.AppendText(axHwpCtrl1, sText);
        }

        /// <summary>
        /// 선택한 글자의 글꼴, 크기(1/100 pt), 진하게
        /// </summary>
        public void hwpCharShape(IHwpObject axHwpCtrl1, string font, int height, bool bold)
        {
            charShape(axHwpCtrl1, font, height, bold ? 1 : 0);
        }

        /// <summary>
        /// 심사의견 제목용: 선택한 글자의 글꼴과 크기만 바꾼다.
        /// </summary>
        public void hwpCharShape4Simsa(IHwpObject axHwpCtrl1, string font, int height)
        {
            charShape(axHwpCtrl1, font, height, -1);
        }

        // nBold -1 이면 진하게는 그대로 둔다.
        private void charShape(IHwpObject axHwpCtrl1, string font, int height, int nBold)
        {
            try
            {
                IDHwpAction act = (IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
                IDHwpParameterSet set = (IDHwpParameterSet)act.CreateSet();
                act.GetDefault(set);
                set.SetItem("FaceNameHangul", font);
                set.SetItem("FaceNameLatin", font);
                set.SetItem("FaceNameOther", font);
                set.SetItem("FaceNameHanja", font);
                set.SetItem("FaceNameUser", font);
                set.SetItem("FaceNameSymbol", font);
                set.SetItem("FaceNameJapanese", font);
                set.SetItem("Height", height);
                if (nBold >= 0) set.SetItem("Bold", nBold);
                act.Execute(set);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 선택한 문단 모양: 정렬(clsCommon.paraShape.AlignType: 0 왼쪽, 1 양쪽, 2 가운데, 3 오른쪽, 4 배분),
        /// 들여쓰기, 줄간격(%)
        /// </summary>
        public void hwpParaShape(IHwpObject axHwpCtrl1, int alignType, int indentation, int lineSpacing)
        {
            clsCommon.paraShape ps = new clsCommon.paraShape();
            ps.AlignType = alignType;
            ps.Indentation = indentation;
            ps.LineSpacing = lineSpacing;
            paraShape(axHwpCtrl1, ps);
        }

        /// <summary>
        /// pos 범위의 문단 정렬 (AlignType)
        /// </summary>
        public void hwpAlign(IHwpObject axHwpCtrl1, int alignType, clsCommon.pos pos)
        {
            axHwpCtrl1.selectText(pos);
            clsCommon.paraShape ps = new clsCommon.paraShape();
            ps.AlignType = alignType;
            paraShape(axHwpCtrl1, ps);
            axHwpCtrl1.Run("Cancel");
        }

        // paraShape 의 -1 이 아닌 값만 적용한다.
        private void paraShape(IHwpObject axHwpCtrl1, clsCommon.paraShape ps)
        {
            try
            {
                IDHwpAction act = (IDHwpAction)axHwpCtrl1.CreateAction("ParagraphShape");
                IDHwpParameterSet set = (IDHwpParameterSet)act.CreateSet();
                act.GetDefault(set);
                if (ps.AlignType >= 0) set.SetItem("AlignType", ps.AlignType);
                if (ps.Indentation >= 0) set.SetItem("Indentation", ps.Indentation);
                if (ps.LineSpacing >= 0) set.SetItem("LineSpacing", ps.LineSpacing);
                if (ps.LeftMargin >= 0) set.SetItem("LeftMargin", ps.LeftMargin);
                if (ps.RightMargin >= 0) set.SetItem("RightMargin", ps.RightMargin);
                act.Execute(set);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 보기 동작(ViewZoomNormal, ViewZoomFitPage ...)
        /// </summary>
        public void hwpViewProperties(IHwpObject axHwpCtrl1, string viewProperties)
        {
            cComm.ViewProperties(axHwpCtrl1, viewProperties);
        }

        /// <summary>
        /// 화면 배율(%)
        /// </summary>
        public void hwpViewProperties(IHwpObject axHwpCtrl1, int zoomRatio)
        {
            axHwpCtrl1.ZoomRatio(zoomRatio);
        }
        #endregion 캐럿/선택/모양
    }
}
