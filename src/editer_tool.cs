/*
 * Edits the text of every cont element under JoNode in one dialog. Load collects those nodes and
 * copies their text into a parallel array, and the list box picks which entry the rich text box
 * shows. Each switch writes the box back into the array, so the XML stays untouched until Save
 * copies every entry into its node and returns OK. Cancel leaves the nodes as they were.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace AlveLix
{
    /// <summary>
    /// 개정창 : 구조의 내용(항, 호, 목, 단의 cont)을 고친다.
    /// 표는 FrmHwpTable에서 만들거나 고쳐서 sTable로 받아 커서 위치에 넣는다.
    /// 저장하면 JoNode의 cont에 반영하고 OK를 돌려준다.
    /// </summary>
    public partial class editer_tool : Form
    {
        private clsCommon cComm = new clsCommon();

        /// <summary>FrmHwpTable에서 돌려주는 표 (HTML, 취소시 "")</summary>
        public string sTable
        {
            get { return _sTable; }
            set { _sTable = value; }
        }
        private string _sTable = string.Empty;

        /// <summary>내용을 고칠 구조 (저장시 이 구조의 cont를 바꾼다)</summary>
        internal XmlNode JoNode
        {
            get { return _JoNode; }
            set { _JoNode = value; }
        }
        private XmlNode _JoNode;

        /// <summary>
        /// Parallel arrays: _texts[i] holds the pending text for _conts[i].
        /// </summary>
        private XmlNodeList _conts;
        private string[] _texts;
        /// <summary>
        /// Index of the entry now shown in the editor, or -1 before the first selection, so there
        /// is nothing to write back yet.
        /// </summary>
        private int _nCur = -1;

        public editer_tool()
        {
            InitializeComponent();
        }

        private void editer_tool_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = "개정창 - " + cComm.contTitle(_JoNode, false);

                // The descendant axis finds cont elements at any depth in document order, so the
                // list follows the structure's order.
                _conts = _JoNode.SelectNodes("descendant::" + clsDef.elem.cont);
                _texts = new string[_conts.Count];
                for (int i = 0; i < _conts.Count; i++)
                {
                    _texts[i] = _conts[i].InnerText;
                    listBox1.Items.Add(partName(_conts[i]));
                }
                // Setting SelectedIndex fires SelectedIndexChanged, which loads the first text.
                // With no cont elements the editor stays empty.
                if (_conts.Count > 0) listBox1.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 내용의 위치 예) "항1 호2", 구조 바로 아래 내용은 "조 본문"
        /// </summary>
        private string partName(XmlNode cont)
        {
            string sName = string.Empty;
            // Walks from the cont's parent up to JoNode, prepending each level, so the level
            // nearest JoNode comes first.
            for (XmlNode p = cont.ParentNode; p != null && p != _JoNode; p = p.ParentNode)
                sName = cComm.NodeHNAME(p.Name) + cComm.getNodeAttVal(p, clsDef.attr.contno) + " " + sName;

            // An empty name means the cont sits directly under JoNode.
            if (sName == "") sName = cComm.HNAME(_JoNode.Name) + " 본문";
            return sName.Trim();
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the outgoing entry's edits before the box is overwritten.
            if (_nCur >= 0) _texts[_nCur] = richTextBoxEx1.Text;
            _nCur = listBox1.SelectedIndex;
            richTextBoxEx1.Text = _nCur >= 0 ? _texts[_nCur] : "";
        }

        /// <summary>
        /// 표 삽입 : 선택한 표(&lt;TABLE ...&gt;)가 있으면 고치고, 없으면 새 표
        /// </summary>
        private void buttonItem_표_Click(object sender, EventArgs e)
        {
            try
            {
                string sSelTable = richTextBoxEx1.SelectedText.Trim();
                // Only a selection starting with <TABLE, in any case, is passed on for editing.
                // Anything else opens an empty table.
                if (!sSelTable.StartsWith("<TABLE", StringComparison.OrdinalIgnoreCase)) sSelTable = "";

                // Cleared first so a table from an earlier run is never inserted again.
                _sTable = string.Empty;
                FrmHwpTable frmTable = new FrmHwpTable();
                frmTable.SetParent(this);
                if (frmTable.ShowDialog(sSelTable, this) == DialogResult.OK && _sTable != "")
                    richTextBoxEx1.SelectedText = _sTable;
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex);
            }
        }

        private void buttonItem_저장_Click(object sender, EventArgs e)
        {
            // Flushes the shown entry, since no selection change has saved it.
            if (_nCur >= 0) _texts[_nCur] = richTextBoxEx1.Text;

            // Setting InnerText stores the text, table markup included, as escaped text rather
            // than child elements.
            for (int i = 0; i < _conts.Count; i++)
                _conts[i].InnerText = _texts[i];

            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonItem_취소_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
