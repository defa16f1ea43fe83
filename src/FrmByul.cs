/*
 * Hosts an editing session for a server-side attachment file inside an embedded Hangul automation
 * window. The caller passes the server file name and the display file name through the ShowDialog
 * overload. The Shown handler downloads the file and opens it in hwp1, which is created on demand.
 * The save button writes the edited document into the TmpPath folder and returns its path through
 * sPcFileName with DialogResult.OK. Cancel, disabled automation and a failed download all end the
 * dialog with DialogResult.Cancel.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace AlveLix
{
    /// <summary>
    /// 별표파일 수정 : 서버의 별표파일(한글, 워드)을 내려받아 한글에서 고치고,
    /// 저장하면 고친 파일을 TmpPath에 남겨 그 경로를 sPcFileName으로 돌려준다.
    /// </summary>
    public partial class FrmByul : Form
    {
        private clsCommon cComm = new clsCommon();
        private clsWin.hwpAuto hwp1;

        private string _serverFile = string.Empty;
        private string _pcFileName = string.Empty;

        /// <summary>고친 별표파일의 PC 경로</summary>
        public string sPcFileName
        {
            get { return _sPcFileName; }
            set { _sPcFileName = value; }
        }
        private string _sPcFileName = string.Empty;

        public FrmByul()
        {
            InitializeComponent();
        }

        /// <summary>
        /// serverFile : 서버 파일명 (fileid + 확장자), pcFileName : 별표의 파일명
        /// </summary>
        public DialogResult ShowDialog(string serverFile, string pcFileName, IWin32Window owner)
        {
            // Both values are stored before base.ShowDialog because the Shown handler and the save
            // button read them while the dialog runs.
            _serverFile = serverFile;
            _pcFileName = pcFileName;
            return base.ShowDialog(owner);
        }

        private void FrmByul_Shown(object sender, EventArgs e)
        {
            try
            {
                if (!clsWin.hwpAutomation)
                {
                    clsCommon.WMsg("한글 자동화를 사용하지 않아 파일을 수정할 수 없습니다.", "별표파일 수정");
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                // An empty path from the download is treated as failure, and the form closes as
                // cancelled without a further message here.
                string sFile = cComm.fileDownLoadToPc(_serverFile);
                if (sFile == "")
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                // hwp_hwp1 must run before Open so that hwp1 exists and is docked in panel1.
                hwp_hwp1();
                hwp1.axHwpCtrl1_auto.Open(sFile);
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void buttonItem_저장_Click(object sender, EventArgs e)
        {
            try
            {
                // 고친 파일은 별표 파일명으로, 확장자는 서버 파일의 것
                string sName = Path.GetFileNameWithoutExtension(_pcFileName == "" ? _serverFile : _pcFileName) + Path.GetExtension(_serverFile);
                // The saved name keeps the display file's base name but takes the server file's
                // extension. For example, server 123.hwp with display 별표1.hwpx gives
                // TmpPath\별표1.hwp. An empty display name falls back to the server name.
                string sFile = string.Format("{0}\\{1}", cComm.getConfig("TmpPath"), sName);

                // A failed save keeps the form open so the user can retry or cancel.
                if (!hwp1.axHwpCtrl1_auto.saveAs(sFile))
                {
                    clsCommon.WMsg("파일을 저장하지 못했습니다!\r" + sFile, "별표파일 수정");
                    return;
                }

                _sPcFileName = sFile;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void buttonItem_취소_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void panel1_Resize(object sender, EventArgs e)
        {
            clsWin.reSize2(hwp1, panel1);
        }

        private void hwp_hwp1()
        {
            // A new automation instance is created and moved into panel1 only when none exists yet
            // or when hwpAuto_isNull reports its processId. Otherwise repeated calls reuse the
            // existing window.
            if (hwp1 == null || clsWin.hwpAuto_isNull(hwp1.processId))
            {
                hwp1 = clsWin.hwpAuto_make();
                clsWin.moveHwpToPanel(hwp1, panel1, true);
            }
        }
    }
}
