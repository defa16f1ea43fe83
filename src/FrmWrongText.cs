/*
 * Lets the user correct the text of one jo node and its matching node in JoNode_G side by side. On
 * load, a recursive walk of the jo's tree adds one table row per jo, hang, ho, mok or dan element.
 * Each row holds the element's contno path, the inner XML of its first child, and the inner XML
 * found at the same relative path under JoNode_G. Selecting a row copies both texts into the two
 * editors, and the selection save button writes the edited texts back into that row only. The
 * final save rebuilds each row's path and replaces the inner XML in both trees, undoing every
 * write if any text fails to parse as XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Xml;

namespace AlveLix
{
    public partial class FrmWrongText : DevComponents.DotNetBar.Metro.MetroForm
    {
        private FrmRe _frmRe;
        public void SetParent(FrmRe frmParent) { _frmRe = frmParent; }
        
        private clsCommon cComm = new clsCommon();
        private clsDef cDef = new clsDef();
        private clsGetXml cXml = new clsGetXml();

        private XmlNode _JoNode;                  //본문 조문노드
        /// <summary>
        /// Must be assigned before the form loads, because Load calls SelectNodes on it and the
        /// grid walk starts from it.
        /// </summary>
        public XmlNode JoNode
        {
            get { return _JoNode; }
            set { _JoNode = value; }
        }
        private XmlNode _JoNode_G;//개정문 조문노드
         /// <summary>
         /// Searched with the same relative paths built for JoNode, so its sub-elements must carry
         /// the same contno values for a row to find its text; updateCont also writes into it.
         /// </summary>
         public XmlNode JoNode_G
        {
            get { return _JoNode_G; }
            set { _JoNode_G = value; }
        }
        /// <summary>
        /// Grid data source. Columns 0 to 4 hold the contno of each level and are read back by
        /// position in updateCont, so their order must match the index meaning used by getExpress.
        /// </summary>
        DataTable _dtJo = new DataTable();
        bool _b1Cont = true;                    //본문이 1항인 경우 true
        
        public FrmWrongText()
        {
            InitializeComponent();
        }

        private void FrmWrongText_Load(object sender, EventArgs e)
        {
            // The grid is built only when JoNode is a jo element; otherwise the form opens with an
            // empty grid.
            this.WindowState = FormWindowState.Maximized;
            panSize();
            if (_JoNode.SelectNodes("cont").Count == 1) _b1Cont = true; else _b1Cont = false;


            if (_JoNode.Name.Equals(clsDef.elem.jo))
            {
                initGrid();
                fillGrid();
                dataGridView1.DataSource = _dtJo;   //행을 채운 뒤 연결해야 첫 행이 선택됨(Mono)
            }
        }

        private void panSize()
        {
            // Integer division: a form 900 high gives the lower panel 300 and the body panel 150,
            // and the grid fills the remaining space. Runs on load and on every resize.
            panelEx_cont.Height = this.Height / 3;
            panelEx_bon.Height = panelEx_cont.Height / 2;
        }

        private void initGrid()
        {

            // Clearing first makes a repeated call rebuild the table instead of adding duplicate
            // columns.
            _dtJo.Columns.Clear();
            _dtJo.Rows.Clear();

            _dtJo.Columns.Add("조");
            _dtJo.Columns.Add("항");
            _dtJo.Columns.Add("호");
            _dtJo.Columns.Add("목");
            _dtJo.Columns.Add("단");
            _dtJo.Columns.Add("본문내용");
            _dtJo.Columns.Add("개정문내용");
            dataGridView1.VirtualMode = true;
            dataGridView1.AutoSize = true;
            dataGridView1.TopLeftHeaderCell.Value = "조";

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
        }

        private void fillGrid()
        {

            {
                fillGrid_re(this._JoNode);
            }
        }

        private void fillGrid_re(XmlNode node)
        {
            // Depth-first, so a node's own row is added before its children's rows and grid order
            // follows document order. The try is per call: an exception inside one node stops only
            // that node's subtree, and the parent's loop still visits the siblings.
            try
            {

                if (node.NodeType == XmlNodeType.Element
                    && (node.Name.Equals(clsDef.elem.jo) || node.Name.Equals(clsDef.elem.hang) || node.Name.Equals(clsDef.elem.ho) || node.Name.Equals(clsDef.elem.mok) || node.Name.Equals(clsDef.elem.dan) )
                    )
                {
                    // Indexes 0 to 4 hold the jo, hang, ho, mok and dan contno; levels not on the
                    // path stay empty, and getExpress skips them.
                    string[] sACheck = { "", "", "", "", "" };

                   if (node.Name.Equals(clsDef.elem.jo))
                   {
                       // For a jo, the number is read from its first child, and the row is added
                       // only when that child is a cont element.
                       sACheck[0] = cComm.getNodeAttVal(node.FirstChild, clsDef.attr.contno);

                       if (node.FirstChild.NodeType == XmlNodeType.Element && node.FirstChild.Name.Equals(clsDef.elem.cont))
                       {
                           string sbefore = getGaeInnerXml(sACheck);

                           string scont = node.FirstChild.InnerXml;

                           this._dtJo.Rows.Add(new object[] { sACheck[0], sACheck[1], sACheck[2], sACheck[3], sACheck[4], scont, sbefore});
                       }
                    }
                   else
                   {
                       string scontno="1";

                        if (node.Name.Equals(clsDef.elem.ho) && cComm.getNodeAttVal(node, clsDef.attr.contno).Equals("2"))
                        {
                            scontno = "1";
                        }

                        if (node.Name.Equals(clsDef.elem.hang))
                        {
                            sACheck[1] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                                                        
                        }
                        else if (node.Name.Equals(clsDef.elem.ho))
                        {
                            sACheck[2] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                        }
                        else if (node.Name.Equals(clsDef.elem.mok))
                        {
                            sACheck[3] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                        }
                        else if (node.Name.Equals(clsDef.elem.dan))
                        {
                            sACheck[4] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                        }

                        // Walks up to the nearest jo, filling in the ancestor levels. The jo
                        // column stays empty for these rows, so getExpress builds a path relative
                        // to the jo. Example: a ho with contno 3 under a hang with contno 2 gives
                        // {"", "2", "3", "", ""}.
                        XmlNode nodeJoParent = node.ParentNode;
                        while (!nodeJoParent.Name.Equals(clsDef.elem.jo))
                        {
                            if (nodeJoParent.Name.Equals(clsDef.elem.jo))
                            {
                                sACheck[0] = cComm.getNodeAttVal(nodeJoParent, clsDef.attr.contno);
                            }
                            else if (nodeJoParent.Name.Equals(clsDef.elem.hang))
                            {
                                sACheck[1] = cComm.getNodeAttVal(nodeJoParent, clsDef.attr.contno);
                            }
                            else if (nodeJoParent.Name.Equals(clsDef.elem.ho))
                            {
                                sACheck[2] = cComm.getNodeAttVal(nodeJoParent, clsDef.attr.contno);
                            }
                            else if (nodeJoParent.Name.Equals(clsDef.elem.mok))
                            {
                                sACheck[3] = cComm.getNodeAttVal(nodeJoParent, clsDef.attr.contno);
                            }
                            else if (nodeJoParent.Name.Equals(clsDef.elem.dan))
                            {
                                sACheck[4] = cComm.getNodeAttVal(nodeJoParent, clsDef.attr.contno);
                            }

                            nodeJoParent = nodeJoParent.ParentNode;                            
                        }

                        string sbefore = getGaeInnerXml(sACheck);
                        // The body side is taken from the first child, whatever its type, while
                        // the JoNode_G side is found by path.
                        string scont = node.FirstChild.InnerXml;
                        this._dtJo.Rows.Add(new object[] { sACheck[0], sACheck[1], sACheck[2], sACheck[3], sACheck[4], scont, sbefore });
                    }
                }

                // Children are visited even for non-matching nodes, so structural elements nested
                // under other elements are still reached.
                XmlNode child = node.FirstChild;
                while (child != null)
                {
                    fillGrid_re(child);
                    child = child.NextSibling;
                }
            }
            catch (Exception e)
            {
            }
        }

        //기존조문해당개정문XmlNode 추출
        private string getGaeInnerXml(string[] sAGujo)
        {
            // Returns the inner XML at the row's path under JoNode_G, or an empty string when
            // nothing matches; any exception is shown in a message and also yields an empty
            // string.
            string rtn = string.Empty;

            try
            {
                string sChildExpress = getExpress(sAGujo);

                XmlNode nodeChild =  this._JoNode_G.SelectSingleNode(sChildExpress);

                if (nodeChild != null)
                {
                    rtn = nodeChild.InnerXml;
                }
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "getGaeInnerXml");                
            }

            return rtn;
        }

        private void buttonItem_저장_Click(object sender, EventArgs e)
        {
            // On a parse failure, updateCont has already restored both trees, so only the message
            // is shown and the form stays open for correction. On success the dialog closes with
            // OK.
            try
            {
                updateCont();
            }
            catch (XmlException ex)
            {
                clsCommon.WMsg(ex.Message);
                return;
            }

            string sOuter = _JoNode.OuterXml;
            string sOuter_gae = _JoNode_G.OuterXml;

            clsCommon.WMsg("내용수정작업이 완료되었습니다!");
            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        private void buttonItem_취소_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void buttonItem_contSave_Click(object sender, EventArgs e)
        {
            // Copies the editors' plain text, trimmed, into the selected row only; the XML trees
            // change only on the final save. A row must be selected, since SelectedRows[0] is read
            // directly.
            dataGridView1.SelectedRows[0].Cells["본문내용"].Value = richTextBoxEx_bon.Text.Trim();
            dataGridView1.SelectedRows[0].Cells["개정문내용"].Value = richTextBoxEx_Gae.Text.Trim();
        }

        private void buttonX1_Click(object sender, EventArgs e)//본문내용에서 개정문으로 보내기
        {
            richTextBoxEx_Gae.Text = richTextBoxEx_bon.Text;
        }

        private void updateCont()//수정내용 조문에 업데이트
        {            
            // Holds each written node with its inner XML from before the write, in write order, so
            // a failure can undo the writes.
            List<KeyValuePair<XmlNode, string>> written = new List<KeyValuePair<XmlNode, string>>();
            try
            {
            foreach (DataRow drJo in _dtJo.Rows)
            {
                XmlNode nodeBon = null;
                
                string[] sACheck = { "", "", "", "", "" };
                for (int ii = 0; ii < sACheck.Length; ii++)
                {
                    // Reads columns 0 to 4 by position, relying on the column order set in
                    // initGrid.
                    sACheck[ii] = drJo[ii].ToString();
                }

                string st1 = drJo["본문내용"].ToString();
                string st2 = drJo["개정문내용"].ToString();

                // The same relative path is applied to both trees, so a row updates the matching
                // node in each tree where it exists; a missing node is skipped.
                string sbonExpress = getExpress(sACheck);

                nodeBon = _JoNode.SelectSingleNode(sbonExpress);

                if (nodeBon != null)
                {
                    // The cell text is parsed as XML, so a bracket or ampersand typed without an
                    // entity throws here; the nodes already written are then restored.
                    written.Add(new KeyValuePair<XmlNode, string>(nodeBon, nodeBon.InnerXml));
                    nodeBon.InnerXml = st1;
                }

                XmlNode node_gae = _JoNode_G.SelectSingleNode(sbonExpress);
                if (node_gae != null)
                {
                    written.Add(new KeyValuePair<XmlNode, string>(node_gae, node_gae.InnerXml));
                    node_gae.InnerXml = st2;
                }
            }
            }
            catch (XmlException)
            {
                // Restores newest first, so if two rows wrote one node, its earliest saved content
                // is what remains. The exception is rethrown for the save click to report.
                for (int ii = written.Count - 1; ii >= 0; ii--)
                    written[ii].Key.InnerXml = written[ii].Value;
                throw;
            }
        }

        private string getExpress(string[] sAGujo)
        {
            // With an empty jo entry, each non-empty level adds a step with its contno predicate
            // and /cont is appended. For example, {"", "2", "", "1", ""} gives the hang step for
            // 2, then the mok step for 1, then cont. A filled jo entry, or all entries empty,
            // gives plain cont, which selects the jo's first cont child.
            string strExpress = string.Empty;
            try
            {
                if (sAGujo[0].Equals(""))
                {
                    strExpress = "";

                    for (int ii = 1; ii < sAGujo.Length; ii++)
                    {
                        if (!sAGujo[ii].Equals(""))
                        {
                            string ss = string.Empty;

                            if (ii == 1) ss = clsDef.elem.hang;
                            else if (ii == 2) ss = clsDef.elem.ho;
                            else if (ii == 3) ss = clsDef.elem.mok;
                            else if (ii == 4) ss = clsDef.elem.dan;

                            strExpress = strExpress + "/" + ss + "[@contno=\"" + sAGujo[ii] + "\"]";
                        }
                    }

                    // Substring(1) drops the leading slash so the path stays relative to the node
                    // it is evaluated on.
                    if (!strExpress.Equals("")) strExpress = strExpress.Substring(1) + "/cont";
                    else strExpress = "cont";

                }
                else
                    strExpress = "cont";
            }
            catch (Exception ex)
            {
                clsCommon.WMsg(ex.ToString(), "getExpress");
            }

            return strExpress;

        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 when the column header is double-clicked.
            if(e.RowIndex<0)
                return;

            string before = dataGridView1.SelectedRows[0].Cells["본문내용"].Value.ToString();
            string after = dataGridView1.SelectedRows[0].Cells["개정문내용"].Value.ToString() ;
        }

        private void FrmWrongText_Resize(object sender, EventArgs e)
        {
            panSize();
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Mono 는 다른 행을 클릭하면 선택을 해제하는 중에도 이 이벤트를 보냄(선택된 행 없음)
            if (dataGridView1.SelectedRows.Count == 0) return;
            // Overwrites both editors, so edits not stored with the selection save button are lost
            // when another row is selected.
            richTextBoxEx_bon.Text = dataGridView1.SelectedRows[0].Cells["본문내용"].Value.ToString();
            richTextBoxEx_Gae.Text = dataGridView1.SelectedRows[0].Cells["개정문내용"].Value.ToString();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            if (richTextBoxEx_bon.SelectedText == "") return;
            string strTmp = string.Format("「{0}」", richTextBoxEx_bon.SelectedText);
            // Replace acts on every occurrence of the selected string in the whole text, not only
            // the selection: in 가나가, selecting one 가 gives 「가」나「가」. Setting Text also drops any
            // rich formatting.
            richTextBoxEx_bon.Text = richTextBoxEx_bon.Text.Replace(richTextBoxEx_bon.SelectedText, strTmp);
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            if (richTextBoxEx_bon.SelectedText == "") return;

            // Inserts entity text rather than angle brackets because the cell text is later parsed
            // as XML; after updateCont, the node holds literal < and > characters instead of an
            // element. Replace behaves as in the 「」 button above.
            string strTmp = string.Format("&lt;{0}&gt;", richTextBoxEx_bon.SelectedText);
            richTextBoxEx_bon.Text = richTextBoxEx_bon.Text.Replace(richTextBoxEx_bon.SelectedText, strTmp);
        }
         
    }
}
