/*
 * Assigns color tags to the parts of one XML element tree, and copies each change into a second
 * tree that has the same structure. The caller sets JoNode and JoNode_G before showing the form.
 * Load lists jo, hang, ho, mok and dan elements in a grid, one row each, with their contno path
 * and current color. The pick buttons and double-click only paint grid cells. insertTag then adds,
 * updates or removes the color and color2 attributes on the matching cont child in both trees.
 * Save and close only set DialogResult and undo nothing already written.
 */
namespace AlveLix
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System.Xml;
    using TXTextControl;
    using DevComponents.DotNetBar.Rendering;
    using System.Data;
    using System.Net.Http;
    #endregion using

    public partial class FrmColorTag : Form
    {         
        #region 변수 및 속성

        FrmRe _frmRe;        
        clsCommon cComm = new clsCommon();
        clsDef cDef = new clsDef();
        clsGetXml cXml = new clsGetXml();
        DataTable _dtJo = new DataTable();
        /// <summary>
        /// True when the jo element has exactly one cont child. Only then does the jo element get
        /// its own grid row.
        /// </summary>
        bool _b1Cont = true;

        /// <summary>
        /// Running id written to the contid column. It is never reset, so it relies on the grid
        /// being filled once per form.
        /// </summary>
        int _nContId=0;

        XmlNode _JoNode;
        /// <summary>
        /// Must be set before Load, which queries it directly. Its OwnerDocument also creates the
        /// attributes that insertTag adds to this tree.
        /// </summary>
        public XmlNode JoNode
        {
            get { return _JoNode; }
            set { _JoNode = value; }
        }

        XmlNode _JoNode_G;
        /// <summary>
        /// Second tree that gets the same attribute edits, found by the same relative paths. It
        /// must be non-null before any apply or clear button runs.
        /// </summary>
        public XmlNode JoNode_G
        {
            get { return _JoNode_G; }
            set { _JoNode_G = value; }
        }
        #endregion 변수 및 속성

        #region AlveLixForm 생성자, 로드 , 종료
        public void SetParent(FrmRe frmParent)
        {
            _frmRe = frmParent;
        }

        public FrmColorTag()
        {
            InitializeComponent();
        }

        private void FrmColorTag_Load(object sender, EventArgs e)
        {
            labelItem1.Text = "";
            //윈도두크기 설정
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

            
            if (_JoNode.SelectNodes("cont").Count == 1 )
                _b1Cont = true;
            else
                _b1Cont = false;

            labelItem1.Text = cComm.HNAME(_JoNode.Name) +" 에 대한 칼라태그";

            string CVal = string.Empty;
            // The color attribute holds a decimal ARGB integer. "0" or empty means no color.
            CVal = cComm.getNodeAttVal(_JoNode, clsDef.attr.color);

            if (!CVal.Equals("0") && !CVal.Equals(""))
                labelItem1.BackColor = Color.FromArgb(Convert.ToInt32(CVal));

            // initGrid must run first, because fillGrid adds rows by position against the columns
            // it creates.
            initGrid();
            fillGrid();
        }
        private void initGrid()
        {
            dataGridView1.Rows.Clear();

            // Columns 0–4 hold the contno of jo, hang, ho, mok and dan. insertTag reads these by
            // index, and the double-click handler tests index 6 for the color-pick column, so
            // reordering the columns breaks both.
            dataGridView1.Columns.Add("조", "조");
            dataGridView1.Columns.Add("항", "항");
            dataGridView1.Columns.Add("호", "호");
            dataGridView1.Columns.Add("목", "목");
            dataGridView1.Columns.Add("단", "단");
            dataGridView1.Columns.Add("칼러태그", "칼러태그");
            dataGridView1.Columns.Add("색상선택", "색상선택");
            dataGridView1.Columns.Add("내용", "내용");
            dataGridView1.Columns.Add("contid", "contid");
            dataGridView1.VirtualMode = false;
            dataGridView1.TopLeftHeaderCell.Value = "조";
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
        }
        private void fillGrid()
        {
            fillGrid_re(_JoNode);
        }
        private void fillGrid_re(XmlNode node)
        {
            try {
                // Only these five element kinds produce rows. Any other node is only descended
                // into.
                if (node.NodeType == XmlNodeType.Element && (node.Name.Equals(clsDef.elem.jo) || node.Name.Equals(clsDef.elem.hang) || node.Name.Equals(clsDef.elem.ho) || node.Name.Equals(clsDef.elem.mok) || node.Name.Equals(clsDef.elem.dan))
                    )
                {
                    string[] szColId = { "", "", "", "", "" };
                    string sColor = string.Empty;

                    // The counter increases for every matched element, including a jo that gets no
                    // row. For a jo with two cont children, the jo takes 1 and its first hang row
                    // shows 2.
                    _nContId++;
                    if (node.Name.Equals(clsDef.elem.jo))
                    {
                        szColId[0] = cComm.getNodeAttVal(node, clsDef.attr.contno);                        
                        if (_b1Cont) {
                            // The color comes from the element's first child, which is expected to
                            // be its cont element.
                            sColor = cComm.getNodeAttVal(node.FirstChild, clsDef.attr.color);                            
                            dataGridView1.Rows.Add(szColId[0], szColId[1], szColId[2], szColId[3], szColId[4], sColor, "색상선택", node.InnerText, _nContId);
                            if (!sColor.Equals("0") && !sColor.Equals(""))                            
                                dataGridView1.Rows[(dataGridView1.Rows.Count - 1)].Cells["칼러태그"].Style.BackColor = Color.FromArgb(Convert.ToInt32(sColor));
                        }
                    }
                    else
                    {
                        if (node.Name.Equals(clsDef.elem.hang))
                        {
                            szColId[1] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                            sColor = cComm.getNodeAttVal(node.FirstChild, clsDef.attr.color);
                        }
                        else if (node.Name.Equals(clsDef.elem.ho))
                        {
                            szColId[2] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                            sColor = cComm.getNodeAttVal(node.FirstChild, clsDef.attr.color);
                        }
                        else if (node.Name.Equals(clsDef.elem.mok))
                        {
                            szColId[3] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                            sColor = cComm.getNodeAttVal(node.FirstChild, clsDef.attr.color);
                        }
                        else if (node.Name.Equals(clsDef.elem.dan))
                        {
                            szColId[4] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                            sColor = cComm.getNodeAttVal(node.FirstChild, clsDef.attr.color);
                        }
                        // Walks up the ancestors and fills in their contno slots, stopping when it
                        // reaches the jo element without reading it. Slot 0 therefore stays empty
                        // on every non-jo row, and insertTag uses that to build a path from the jo
                        // downward. Example: a ho with contno 3 under a hang with contno 2 gives
                        // slots "", "2", "3", "", "".
                        for (XmlNode tmp = node.ParentNode; !(tmp).Name.Equals(clsDef.elem.jo); tmp = tmp.ParentNode)
                        {
                            if (tmp.Name.Equals(clsDef.elem.jo))
                            {
                                szColId[0] = cComm.getNodeAttVal(tmp, clsDef.attr.contno);
                            }
                            else if (tmp.Name.Equals(clsDef.elem.hang))
                            {
                                szColId[1] = cComm.getNodeAttVal(tmp, clsDef.attr.contno);
                            }
                            else if (tmp.Name.Equals(clsDef.elem.ho))
                            {
                                szColId[2] = cComm.getNodeAttVal(tmp, clsDef.attr.contno);
                            }
                            else if (tmp.Name.Equals(clsDef.elem.mok))
                            {
                                szColId[3] = cComm.getNodeAttVal(tmp, clsDef.attr.contno);
                            }
                            else if (tmp.Name.Equals(clsDef.elem.dan))
                            {
                                szColId[4] = cComm.getNodeAttVal(tmp, clsDef.attr.contno);
                            }
                        }

                        dataGridView1.Rows.Add(szColId[0], szColId[1], szColId[2], szColId[3], szColId[4], sColor, "색상선택", node.InnerText, _nContId);
                        if (!sColor.Equals("0") && !sColor.Equals(""))
                            dataGridView1.Rows[(dataGridView1.Rows.Count - 1)].Cells["칼러태그"].Style.BackColor = Color.FromArgb(Convert.ToInt32(sColor));
                    }

                   
                }

                // Children are visited after the element's own row is added, so rows appear in
                // document order.
                XmlNode child = node.FirstChild;
                while (child != null)
                {
                    fillGrid_re(child);
                    child = child.NextSibling;
                }
            }
            catch (Exception ex)
            {
                // Each recursive call catches its own exceptions. A failure shows a message and
                // skips the rest of that subtree, but sibling elements are still listed.
                clsCommon.WMsg(ex.ToString());
            }
        }
        #endregion AlveLixForm 생성자, 로드 , 종료

        #region 일반함수들
        /// <summary>
        /// Paints every row's color cell and the label in one color. Nothing reaches the XML until
        /// 색상적용 runs insertTag.
        /// </summary>
        private void buttonItem_색상선택_Click(object sender, EventArgs e)
        {            
            colorDialog1.AllowFullOpen = true;            
            colorDialog1.ShowHelp = true;
            if (colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Color c1 = colorDialog1.Color;

                int n1 = c1.ToArgb();
                string s1 = c1.Name;

                labelItem1.BackColor = Color.FromArgb(Convert.ToInt32(n1));

                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    r.Cells["칼러태그"].Style.BackColor = Color.FromArgb(Convert.ToInt32(n1));
                }
            }
        }
        /// <summary>
        /// Writes each row's current cell color into both trees. Rows whose cell has no color, or
        /// is white, have their color attributes removed.
        /// </summary>
        private void buttonItem_색상적용_Click(object sender, EventArgs e)
        {                        
            //colorTag 색상이 들어 있는 노드만 가져와서 색상 적용함
            insertTag(false, false);

            //xml 잘 들어갔는지 확인을 위한 용도
            string s1 = _JoNode.OuterXml;
            string s2 = _JoNode_G.OuterXml;
            clsCommon.WMsg("색상적용 작업이 완료되었습니다!\r 저장버튼을 클릭하셔야 반영이 됩니다.");
        }

        #endregion 일반함수들

        #region button Method

        /// <summary>
        /// Sets every row to white with an empty value, which insertTag treats as "no color". Both
        /// attributes are removed in both trees.
        /// </summary>
        private void buttonItem_전체색상해제_Click(object sender, EventArgs e)
        {
            //colorTag 색상이 들어 있는 노드만 가져와서 색상 해제함
            insertTag(true,false);
        }

        /// <summary>
        /// Does the same as the full clear, but only for rows that are selected in the grid.
        /// </summary>
        private void buttonItem_선택색상해제_Click(object sender, EventArgs e)
        {
                        //colorTag 색상이 들어 있는 노드만 가져와서 색상 해제함
              insertTag(true, true);
        }

        /// <summary>
        /// The XML was already changed in place by insertTag. The caller can tell save from close
        /// only by DialogResult.
        /// </summary>
        private void buttonItem_저장_Click(object sender, EventArgs e)
        {                       
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonItem_닫기_Click(object sender, EventArgs e)
        {            
            this.DialogResult = DialogResult.No;
            Close();

        }

        /// <summary>
        /// clear resets each processed cell to white before writing. select limits the pass to
        /// selected rows. Every processed row is written, so rows the user never touched are synced
        /// too.
        /// </summary>
        private void insertTag(bool clear,bool select)
        {
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                //알맹이 하위의 xml 에 color에 대한 색상을 삽입함.
                XmlNode node = null;
                string sPath = "";
                string[] szColId = { "", "", "", "", "" };

                if (select)
                {
                    if (!r.Selected)
                    {
                        continue;
                    }
                }
                    
                for (int j = 0; j < szColId.Length; j++)
                {
                    szColId[j] = r.Cells[j].Value.ToString();
                }

                // Color.White matters here: ToHtml returns "White" for it, and the check below
                // treats that as "remove the tag".
                if (clear) {
                    r.Cells["칼러태그"].Style.BackColor = Color.White;
                    r.Cells["칼러태그"].Value = "";
                }                

                string hstml = r.Cells["칼러태그"].Style.BackColor.Name;


                // Two forms are stored: color2 gets an HTML form such as "#FF0000" or a known
                // name, and color gets the signed ARGB integer. Opaque pure red gives -65536. A
                // cell that was never painted has an empty BackColor, so hstml is "" and the tag
                // is removed.
                hstml = ColorTranslator.ToHtml(r.Cells["칼러태그"].Style.BackColor);
                int n1 = r.Cells["칼러태그"].Style.BackColor.ToArgb();
                
                // An empty slot 0 marks a row below the jo, so a relative path is built from the
                // filled slots. Slots "", "2", "3", "", "" give
                // "/hang[@contno="2"]/ho[@contno="3"]", using the element names from clsDef.
                // Substring(1) drops the leading slash, and "/cont" is appended. A jo row uses the
                // jo's own cont child.
                if (szColId[0].Equals(""))
                {
                    sPath = "";
                    for (int j = 1; j < szColId.Length; j++)
                    {
                        if(!szColId[j].Equals(""))
                        {
                            string sname=string.Empty;

                            if      (j == 1) sname = clsDef.elem.hang;
                            else if (j == 2) sname = clsDef.elem.ho;
                            else if (j == 3) sname = clsDef.elem.mok;
                            else if (j == 4) sname = clsDef.elem.dan;

                            sPath += "/" + sname+"[@contno=\"" + szColId[j] + "\"]";                            
                        }
                    }
                    sPath = sPath.Substring(1)+"/cont";                    
                }
                else
                    sPath = "cont";

                // Uses the first match. If the path matches nothing in this tree, the row is
                // skipped here but still applied to the second tree.
                node = _JoNode.SelectSingleNode(sPath);
                
                if (node != null)
                {
                    if ( (hstml.Equals("0") || hstml.Equals("")) || hstml.Equals("White"))
                    {
                        if (node.Attributes[clsDef.attr.color] != null)
                        {
                            node.Attributes.Remove(node.Attributes[clsDef.attr.color]);
                            node.Attributes.Remove(node.Attributes[clsDef.attr.color2]);
                        }
                    }
                    else {
                        // color and color2 are added and removed as a pair, so an existing color
                        // is expected to come with color2.
                        if (node.Attributes[clsDef.attr.color] == null)
                        {
                                // Attributes are created from the owning document of the tree they
                                // go into. SetNamedItem rejects an attribute from another
                                // document, which is why the second tree uses JoNode_G's document
                                // below.
                                XmlAttribute attr1 = _JoNode.OwnerDocument.CreateAttribute(clsDef.attr.color);
                                attr1.Value = n1.ToString();
                                node.Attributes.SetNamedItem(attr1);
                                attr1 = _JoNode.OwnerDocument.CreateAttribute(clsDef.attr.color2);
                                attr1.Value = hstml;
                                node.Attributes.SetNamedItem(attr1);                                                          
                        }
                        else
                        {
                            node.Attributes[clsDef.attr.color].Value = n1.ToString();
                            node.Attributes[clsDef.attr.color2].Value=hstml;
                        }
                    }
                }

                // Applies the same path and the same color rules to the second tree.
                XmlNode node1 = _JoNode_G.SelectSingleNode(sPath);
                if (node1 != null)
                {
                    if (hstml.Equals("0") || hstml.Equals("") || hstml.Equals("White"))
                    {
                        if (node1.Attributes[clsDef.attr.color] != null)
                        {
                            node1.Attributes.Remove(node1.Attributes[clsDef.attr.color]);
                            node1.Attributes.Remove(node1.Attributes[clsDef.attr.color2]);
                        }
                            
                    }
                    else
                    {
                        if (node1.Attributes[clsDef.attr.color] == null)
                        {
                            XmlAttribute attr1 = _JoNode_G.OwnerDocument.CreateAttribute(clsDef.attr.color);
                            attr1.Value = n1.ToString();
                            node1.Attributes.SetNamedItem(attr1);
                            attr1 = _JoNode_G.OwnerDocument.CreateAttribute(clsDef.attr.color2);
                            attr1.Value = hstml;
                            node1.Attributes.SetNamedItem(attr1);
                        }
                        else
                        {
                            node1.Attributes[clsDef.attr.color].Value =n1.ToString();
                            node1.Attributes[clsDef.attr.color2].Value= hstml;                                
                        }
                    }
                }
            }
        }
        #endregion button Method

        /// <summary>
        /// Double-clicking the color-pick column colors only the current row's cell. The early
        /// return covers an empty grid, where there is no current cell.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.Rows.Count < 1) return;

            // 색상선택 페이지 Value
            if (dataGridView1.CurrentCell.ColumnIndex == 6)
            {

                colorDialog1.AllowFullOpen = true;                
                colorDialog1.ShowHelp = true;
                if (colorDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Color c1 = colorDialog1.Color;

                    int n1 = c1.ToArgb();
                    string s1 = c1.Name;

                    dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells["칼러태그"].Style.BackColor = Color.FromArgb(Convert.ToInt32(n1));

                }
            }
        }
    }
}
