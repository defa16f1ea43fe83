/*
 * A modal text editor: the caller puts text in SCont before showing the form, and the Load handler
 * copies it into the rich text box. Save writes the trimmed box text back to SCont and closes with
 * OK. Cancel closes with Cancel and leaves SCont unchanged.
 */
namespace AlveLix
{
    #region using

    using System;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using TXTextControl;
    using DevComponents.DotNetBar.Rendering;
    using System.Net.Http;
    #endregion using

    public partial class FrmByulgae : Form
    {         
        #region 변수 및 속성

        public string SCont = String.Empty;
        #endregion 변수 및 속성

        #region AlveLixForm 생성자, 로드 , 종료

        public FrmByulgae()
        {
            InitializeComponent();
        }

        private void FrmByulgae_Load(object sender, EventArgs e)
        {
            richTextBoxEx1.Text = SCont;
        }

        #endregion AlveLixForm 생성자, 로드 , 종료

        #region 일반함수들
        
        #endregion 일반함수들

        #region button Method

        private void buttonItem_저장_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // SCont changes only here, so a caller that reads it after Cancel gets back the text
            // it passed in.
            SCont = richTextBoxEx1.Text.Trim();
            Close();            
        }

        private void buttonItem_취소_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }



        #endregion button Method
    }
}
