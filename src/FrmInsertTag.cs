/*
 * Shows a dialog for editing revision tags on one XML node (JoNode) and, where one is set, its
 * counterpart node (JoNode_G). On load, the top text box gets the node's revisiontag attribute. If
 * the node is a jo element, fillGrid walks its jo/hang/ho/mok/dan elements into the _dtJo table
 * shown in the grid. Each row's first child gets a numeric contid so the row can be matched back
 * to it later. The tag button first writes the text box value through insertRevisiontag, then
 * writes each row's tag through insertTag. Both change the shared XmlNodes in place, so the save
 * and close buttons only set DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;

namespace AlveLix
{
    public partial class FrmInsertTag : Form
    {
        FrmRe _frmRe;
        /// <summary>
        /// Must be set before the form loads, because FrmInsertTag_Load and every later step
        /// dereference it.
        /// </summary>
        public XmlNode JoNode {
            get { return _JoNode; }
            set { _JoNode = value; }
        }
        /// <summary>
        /// Counterpart node that insertTag and insertRevisiontag mirror tags into. insertTag skips
        /// it when null, but insertRevisiontag dereferences it whenever _bBuchick is false.
        /// </summary>
        public XmlNode JoNode_G
        {
            get { return _JoNode_G; }
            set { _JoNode_G = value; }
        }

        public void SetParent(FrmRe frmParent)
        {
            _frmRe = frmParent;
        }

        private clsCommon cComm = new clsCommon();
        private clsDef cDef = new clsDef();
        private clsGetXml cXml = new clsGetXml();
        /// <summary>
        /// Grid rows: five contno slots (조, 항, 호, 목, 단), then 구조, 아이디, 개정태그, 내용. insertTag reads
        /// the first five by index, so initGrid must keep this column order.
        /// </summary>
        private DataTable _dtJo = new DataTable();

        private XmlNode _JoNode = null;
        private XmlNode _JoNode_G = null;
        /// <summary>
        /// When true, insertRevisiontag leaves JoNode_G and its children untouched.
        /// </summary>
        internal bool _bBuchick = false;
        /// <summary>
        /// True when JoNode has exactly one direct cont child. Only then does a jo element get its
        /// own grid row.
        /// </summary>
        private bool _b1Cont = true;

        /// <summary>
        /// Running counter for the contid values written by fillGrid_re. It starts at 0 and is not
        /// reset by initGrid, so ids are unique only within one load of this form.
        /// </summary>
        private int _nContId = 0;

        public FrmInsertTag()
        {
            InitializeComponent();
        }

        private void FrmInsertTag_Load(object sender, EventArgs e)
        {
            // SelectNodes("cont") counts only direct children named cont, not deeper descendants.
            if (_JoNode.SelectNodes("cont").Count == 1) _b1Cont = true;
            else _b1Cont = false;
            label1.Text = cComm.HNAME(_JoNode.Name) + " 에 대한 개정태그";
            panelEx_grid.BringToFront();

            // Pre-fills the text box so that clicking the tag button unchanged writes the same
            // revisiontag back.
            richTextBox1.Text = cComm.getNodeAttVal(_JoNode, clsDef.attr.revisiontag);

            // The grid is built only for jo nodes. For other nodes _dtJo stays without columns or
            // rows, so insertTag does nothing.
            if (_JoNode.Name.Equals(clsDef.elem.jo)) {
                initGrid();
                fillGrid();
            }
        }

        private void fillGrid()
        {
            fillGrid_re(_JoNode);
        }

        private void fillGrid_re(XmlNode node)
        {
            try
            {
                if (node.NodeType == XmlNodeType.Element && (node.Name.Equals(clsDef.elem.jo) || node.Name.Equals(clsDef.elem.hang) || node.Name.Equals(clsDef.elem.ho) || node.Name.Equals(clsDef.elem.mok) || node.Name.Equals(clsDef.elem.dan)))
                {
                    // The counter advances for every matching element, even a jo that adds no row.
                    // Example: a jo with two conts uses id 1 without a row, so its first hang gets
                    // id 2.
                    _nContId++;
                    string[] sCont = { "", "", "", "", "" };
                    string sTag = String.Empty;
                    string sGubun = node.Name;
                    if (node.Name.Equals(clsDef.elem.jo))
                    {
                        // For jo the contno is read from its first child, not from the jo element
                        // itself as the lower levels do.
                        sCont[0] = cComm.getNodeAttVal(node.FirstChild, clsDef.attr.contno);
                        if (_b1Cont)
                        {
                            sTag = cComm.getNodeAttVal(node.FirstChild, clsDef.gbnVal.tag);
                            cComm.setAttVal(node.FirstChild, clsDef.attr.contid, _nContId.ToString());
                            _dtJo.Rows.Add(sCont[0], sCont[1], sCont[2], sCont[3], sCont[4], sGubun, _nContId.ToString(), sTag, node.InnerText);

                        }
                        else sTag = cComm.getNodeAttVal(node, clsDef.attr.revisiontag);
                    }
                    else
                    {
                        if (node.Name.Equals(clsDef.elem.hang))
                        {
                            sCont[1] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                            sTag = cComm.getNodeAttVal(node.FirstChild, clsDef.gbnVal.tag);
                        }
                        else if (node.Name.Equals(clsDef.elem.ho))
                        {
                            sCont[2] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                            sTag = cComm.getNodeAttVal(node.FirstChild, clsDef.gbnVal.tag);
                        }
                        else if (node.Name.Equals(clsDef.elem.mok))
                        {
                            sCont[3] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                            sTag = cComm.getNodeAttVal(node.FirstChild, clsDef.gbnVal.tag);
                        }
                        else if (node.Name.Equals(clsDef.elem.dan))
                        {
                            sCont[4] = cComm.getNodeAttVal(node, clsDef.attr.contno);
                            sTag = cComm.getNodeAttVal(node.FirstChild, clsDef.gbnVal.tag);
                        }

                        // Climbs from the parent up to the nearest jo and fills the
                        // hang/ho/mok/dan slots of the ancestors. The loop stops at jo, so slot 0
                        // stays empty on these rows, and insertTag uses that empty slot to tell
                        // sub-rows from jo rows.
                        for (XmlNode pnode = node.ParentNode; !pnode.Name.Equals(clsDef.elem.jo); pnode = pnode.ParentNode)
                        {
                            if (pnode.Name.Equals(clsDef.elem.jo))
                            {
                                sCont[0] = cComm.getNodeAttVal(pnode, clsDef.attr.contno);
                            }
                            else if (pnode.Name.Equals(clsDef.elem.hang))
                            {
                                sCont[1] = cComm.getNodeAttVal(pnode, clsDef.attr.contno);
                            }
                            else if (pnode.Name.Equals(clsDef.elem.ho))
                            {
                                sCont[2] = cComm.getNodeAttVal(pnode, clsDef.attr.contno);
                            }
                            else if (pnode.Name.Equals(clsDef.elem.mok))
                            {
                                sCont[3] = cComm.getNodeAttVal(pnode, clsDef.attr.contno);
                            }
                            else if (pnode.Name.Equals(clsDef.elem.dan))
                            {
                                sCont[4] = cComm.getNodeAttVal(pnode, clsDef.attr.contno);
                            }
                        }
                        // The node's own slot plus its ancestors' slots give its position below
                        // the jo. Example: a ho with contno 3 under a hang with contno 2 gives row
                        // ("", "2", "3", "", "").
                        cComm.setAttVal(node.FirstChild, clsDef.attr.contid, _nContId.ToString());
                        _dtJo.Rows.Add(sCont[0], sCont[1], sCont[2], sCont[3], sCont[4], sGubun, _nContId.ToString(), sTag, node.InnerText);
                    }
                }
                for (XmlNode child = node.FirstChild; child != null; child = child.NextSibling)
                {
                    fillGrid_re(child);
                }
            }
            catch { }
        }

        private void buttonX_보기_Click(object sender, EventArgs e)
        {
            panelEx_web.BringToFront();
        }

        /// <summary>
        /// insertRevisiontag runs before insertTag. Both write straight into the XML nodes, so the
        /// changes stand even if the dialog is later closed with the close button.
        /// </summary>
        private void buttonX_태그작업_Click(object sender, EventArgs e)
        {
            panelEx_grid.BringToFront();
            insertRevisiontag();
            insertTag();

            clsCommon.WMsg("태그작업이 완료되었습니다!");
        }

        /// <summary>
        /// For each grid row, writes the row's tag onto the matching cont under JoNode and, if
        /// JoNode_G is set, onto the cont reached by a contno path under JoNode_G. An empty tag
        /// removes the attribute. A non-empty tag creates the attribute or overwrites it.
        /// </summary>
        private void insertTag()
        {
            foreach (DataRow dr in _dtJo.Rows)
            {
                XmlNode joitem = null;
                string svalue = "";
                string sArea = "";

                string sContId = dr["아이디"].ToString();
                string sGubun = dr["구조"].ToString();
                string sTvalue = dr["개정태그"].ToString();
                string[] sCont1 = { "", "", "", "", "" };
                for (int i = 0; i < sCont1.Length; i++)
                {
                    sCont1[i] = dr[i].ToString();
                }

                // Rows with a jo contno are handled only when JoNode has a single cont.
                // fillGrid_re adds jo rows only in that case anyway.
                if (!sCont1[0].Equals("") && !_b1Cont) {
                }
                else {
                    // An empty slot 0 marks a sub-row. Its path is rebuilt from the filled 항..단
                    // slots. Example: slots ("", "2", "3", "", "") give
                    // hang[@contno="2"]/ho[@contno="3"]/cont, using the clsDef element names. If
                    // no slot is filled, the path falls back to "cont".
                    if (sCont1[0].Equals(""))
                    {
                        sArea = "";
                        for (int i = 1; i < sCont1.Length; i++)
                        {
                            if (!sCont1[i].Equals(""))
                            {
                                sGubun = string.Empty;
                                if (i == 1) sGubun = clsDef.elem.hang;
                                else if (i == 2) sGubun = clsDef.elem.ho;
                                else if (i == 3) sGubun = clsDef.elem.mok;
                                else if (i == 4) sGubun = clsDef.elem.dan;
                                sArea = sArea + "/" + sGubun + "[@contno=\"" + sCont1[i] + "\"]";
                            }
                        }
                        // Substring(1) drops the "/" added before the first step, so the path
                        // stays relative to JoNode_G.
                        if (sArea == "") sArea = "cont";
                        else sArea = sArea.Substring(1) + "/cont";
                    }
                    else
                        sArea = "cont";

                    // Matches on the contid stamped by fillGrid_re, so it relies on the grid
                    // having been filled from this same JoNode.
                    svalue = String.Format("descendant::{0}[@contid='{1}']", "cont", sContId);
                    joitem = _JoNode.SelectSingleNode(svalue);
                    if (joitem != null)
                    {
                        if (sTvalue.Equals(""))
                        {
                            if (joitem.Attributes[clsDef.gbnVal.tag] != null)
                                joitem.Attributes.Remove(joitem.Attributes[clsDef.gbnVal.tag]);
                        }
                        else
                        {
                            if (joitem.Attributes[clsDef.gbnVal.tag] == null)
                            {
                                XmlAttribute attr = _JoNode.OwnerDocument.CreateAttribute(clsDef.gbnVal.tag);
                                attr.Value = sTvalue;
                                joitem.Attributes.SetNamedItem(attr);
                            }
                            else
                            {
                                joitem.Attributes[clsDef.gbnVal.tag].Value = sTvalue;
                            }
                        }
                    }
                    //신구조문
                    if (_JoNode_G != null)
                    {
                        // JoNode_G is matched by contno path rather than contid, because
                        // fillGrid_re stamps ids only under JoNode.
                        XmlNode joitem1 = _JoNode_G.SelectSingleNode(sArea);
                        if (joitem1 != null)
                        {
                            if (sTvalue.Equals(""))
                            {
                                if (joitem1.Attributes[clsDef.gbnVal.tag] != null)
                                    joitem1.Attributes.Remove(joitem1.Attributes[clsDef.gbnVal.tag]);
                            }
                            else
                            {
                                if (joitem1.Attributes[clsDef.gbnVal.tag] == null)
                                {
                                    XmlAttribute attr = _JoNode_G.OwnerDocument.CreateAttribute(clsDef.gbnVal.tag);
                                    attr.Value = sTvalue;
                                    joitem1.Attributes.SetNamedItem(attr);
                                }
                                else
                                {
                                    joitem1.Attributes[clsDef.gbnVal.tag].Value = sTvalue;
                                }
                            }
                        }
                        // The showtag attribute is written only on the JoNode cont, and only when
                        // JoNode_G is set. An empty tag stores "" here rather than removing the
                        // attribute.
                        if (joitem != null && joitem.Attributes[clsDef.gbnVal.showtag] == null)
                        {
                            XmlAttribute attr = _JoNode.OwnerDocument.CreateAttribute(clsDef.gbnVal.showtag);
                            attr.Value = sTvalue;
                            joitem.Attributes.SetNamedItem(attr);
                        }
                        else if (joitem != null)
                        {
                            joitem.Attributes[clsDef.gbnVal.showtag].Value = sTvalue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the trimmed text box value as revisiontag and showtag. When the value is empty,
        /// revisiontag is removed and an existing showtag is blanked instead of removed.
        /// </summary>
        private void insertRevisiontag()
        {
            String sTag = richTextBox1.Text.Trim();
            if (sTag.Equals(""))
            {
                if (_JoNode.Attributes[clsDef.attr.revisiontag] != null) _JoNode.Attributes.Remove(_JoNode.Attributes[clsDef.attr.revisiontag]);
                if (!_bBuchick && _JoNode_G.Attributes[clsDef.attr.revisiontag] != null) _JoNode_G.Attributes.Remove(_JoNode_G.Attributes[clsDef.attr.revisiontag]);
                // For byul nodes the counterpart copy sits under JoNode_G at new/<JoNode name>, so
                // it is cleared there as well.
                if (_JoNode.Name.Contains(clsDef.elem.byul))
                {
                    XmlNode nodebyul = _JoNode_G.SelectSingleNode("new/" + _JoNode.Name);
                    if (nodebyul != null)
                    {
                        if (nodebyul.Attributes[clsDef.attr.revisiontag] != null)
                        {
                            nodebyul.Attributes.Remove(nodebyul.Attributes[clsDef.attr.revisiontag]);
                        }
                    }
                }
                //1.3 Show-tag
                if (_JoNode.Attributes[clsDef.attr.showtag] != null)
                    _JoNode.Attributes[clsDef.attr.showtag].Value = "";
            }
            else
            {
                cComm.setAttVal(_JoNode, clsDef.attr.revisiontag, sTag);
                //1.3 Show-tag
                cComm.setAttVal(_JoNode, clsDef.attr.showtag, sTag);

                // The JoNode_G side is skipped when _bBuchick is true.
                if (!_bBuchick)
                {
                    //조인경우 한단계 상위에 놓음
                    if (_JoNode.Name == clsDef.elem.jo)
                    {
                        // For a jo node the attributes go one level above JoNode_G, on its parent.
                        cComm.setAttVal(_JoNode_G.ParentNode, clsDef.attr.revisiontag, sTag);
                        //1.3 Show-tag
                        cComm.setAttVal(_JoNode_G.ParentNode, clsDef.attr.showtag, sTag);
                    }
                    else
                    {
                        cComm.setAttVal(_JoNode_G, clsDef.attr.revisiontag, sTag);
                        //1.3 Show-tag
                        cComm.setAttVal(_JoNode_G, clsDef.attr.showtag, sTag);
                    }
                    //별표는 new를 처리
                    if (_JoNode_G.Name.Contains(clsDef.elem.byul))
                    {
                        // Here the byul test is made on JoNode_G's name, while the empty-text
                        // branch tests JoNode's name.
                        XmlNode nodebyul = _JoNode_G.SelectSingleNode("new/" + _JoNode.Name);
                        if (nodebyul != null)
                        {
                            cComm.setAttVal(nodebyul, clsDef.attr.revisiontag, sTag);
                            //1.3 Show-tag
                            cComm.setAttVal(nodebyul, clsDef.attr.showtag, sTag);
                        }
                    }
                    //new제거시 missing관련 개정태그 제거
                    else if (_JoNode_G.Name == "new")
                    {
                        // When JoNode_G is itself a new element, any revisiontag and showtag on it
                        // are removed after being set. For a non-jo node this undoes the write
                        // made just above.
                        if (_JoNode_G.Attributes[clsDef.attr.revisiontag] != null) _JoNode_G.Attributes.Remove(_JoNode_G.Attributes[clsDef.attr.revisiontag]);
                        if (_JoNode_G.Attributes[clsDef.attr.showtag] != null) _JoNode_G.Attributes.Remove(_JoNode_G.Attributes[clsDef.attr.showtag]);
                    }
                }
            }
        }

        private void buttonX_저장_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonX_닫기_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// Resets _dtJo to nine string columns in the order that fillGrid_re fills and insertTag
        /// reads by index, then binds it to the grid.
        /// </summary>
        private void initGrid()
        {
            _dtJo.Columns.Clear();
            _dtJo.Rows.Clear();

            _dtJo.Columns.Add("조");
            _dtJo.Columns.Add("항");
            _dtJo.Columns.Add("호");
            _dtJo.Columns.Add("목");
            _dtJo.Columns.Add("단");

            _dtJo.Columns.Add("구조");
            _dtJo.Columns.Add("아이디");
            _dtJo.Columns.Add("개정태그");
            _dtJo.Columns.Add("내용");

            dataGridView1.VirtualMode = true;
            dataGridView1.AutoSize = true;

            dataGridView1.DataSource = _dtJo;
            dataGridView1.TopLeftHeaderCell.Value = "조";

            // Resize the master row headers to fit the content.
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

            // Resize the master columns to fit the newly loaded content.
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Users can only edit the rows built by fillGrid_re. They cannot add or delete rows,
            // so every row keeps a contid that exists in the XML.
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
        }

    }
}
