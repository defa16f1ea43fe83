using System;
using System.Windows.Forms;

namespace AlveLix
{
    /// <summary>
    /// 연혁보기 : FrmCont에서 차수별 시행일, 개정일 목록(sHistory)을 보여준다.
    /// FrmCont가 하나를 계속 쓰므로 닫기는 숨기기로 한다.
    /// </summary>
    public partial class Frmhistory : Form
    {
        /// <summary>보여줄 연혁 (줄마다 "\r" 로 시작)</summary>
        public string sHistory
        {
            get { return _sHistory; }
            set { _sHistory = value; }
        }
        private string _sHistory = string.Empty;

        public Frmhistory()
        {
            InitializeComponent();
        }

        public void ShowForm()
        {
            textBox1.Text = _sHistory.Replace("\r\n", "\r").Replace("\r", "\r\n").TrimStart();
            Show();
            BringToFront();
        }

        public void HideForm()
        {
            Hide();
        }

        private void Frmhistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 사용자가 닫으면 숨기기만 하여 다시 ShowForm 할 수 있게 한다
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
