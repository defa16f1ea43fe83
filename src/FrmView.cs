/*
 * Shows a review opinion, either as an HTML string in webBrowser1 or as a server HWP file in an
 * editor docked into panel1. Which one is decided by _bHwp when the form is shown. Callers set
 * sViewHtml or _bHwp and _serverFile before showing the form. They must also call SetParent,
 * because closing the form re-enables a button on that parent form.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

using ICSharpCode.SharpZipLib.Zip;
using DevComponents.DotNetBar;

using TXTextControl;

namespace AlveLix
{
    public partial class FrmView : Form
    {
        #region [Variable Member] 는 여기에!

        /// <summary>
        /// Created on the first HWP view and reused while its process is still alive.
        /// </summary>
        private clsWin.hwpAuto hwp1;

        /// <summary>신문에서 실행시키는 부모폼</summary>
        private FrmRe _frmRe;

        FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();


        clsCommon cComm = new clsCommon();

        /// <summary>webBrowser로 보여줄 HTML 문자열</summary>
        public string sViewHtml
        {
            get { return _sViewHtml; }
            set { _sViewHtml = value; }
        }
        /// <summary>webBrowser로 보여줄 HTML 문자열</summary>
        private string _sViewHtml = string.Empty;


        /// <summary>
        /// When true, Shown opens _serverFile in the editor instead of showing sViewHtml.
        /// </summary>
        internal bool _bHwp = false;
        internal string _serverFile = string.Empty;

        #endregion
        public FrmView()
        {
            InitializeComponent();
        }

        #region XML 보기

        /// <summary>
        /// XML을 HWP로 보는 화면
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmView_Shown(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;


            if (_bHwp)
            {
                // When HWP automation is off, the HWP branch shows nothing.
                if (clsWin.hwpAutomation)
                {
                    hwp_hwp1();
                    _frmHwpFunc.openServerHwp(_serverFile, hwp1.axHwpCtrl1_auto);
                }
            }
            else
            {
                // The HTML is shown in the browser, which is brought in front of panel1.
                webBrowser1.DocumentText = _sViewHtml;
                webBrowser1.BringToFront();
            }
        }
        #endregion

        public void SetParent(FrmRe frmParent)
        {
            _frmRe = frmParent;
        }

        private void buttonItem_닫기_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reads _frmRe, so SetParent must be called before the form closes.
            _frmRe.buttonItem_검토의견.Enabled = true;
        }

        /// <summary>
        /// AXHWPCONTROL1 동적생성
        /// </summary>
        private void create_axHwpCtrl1()
        {
            try
            {
                // 2015.7.23 HWP자동화
                if (clsWin.hwpAutomation) return;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
            finally
            {

            }
        }


        #region 윈도우 리사이징
        private void panel1_Resize(object sender, EventArgs e)
        {
            // 2013.5.3  한/글오토메이션 추가
            clsWin.reSize2(hwp1, panel1);
        }
        #endregion

        private void hwp_hwp1()
        {
            // Creates the editor only when it is missing or its process has ended.
            if (hwp1 == null || clsWin.hwpAuto_isNull(hwp1.processId))
            {
                hwp1 = clsWin.hwpAuto_make();
                clsWin.moveHwpToPanel(hwp1, panel1, true);
            }
        }
    }

}
