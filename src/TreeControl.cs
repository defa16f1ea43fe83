/*
 * Builds a DevComponents AdvTree from the law XML held in clsLaw.dcLaw, and keeps that tree in
 * step with later edits. makeTree4AdvTree clears the tree and adds a root node. It then calls
 * makeTree_re4advTree, which walks the XML recursively. For each range-bearing element, that walk
 * asks treeIcon for an icon index and drops the element's whole subtree when the index is
 * negative. treeUpdate uses makeTreeNode to build a subtree for one XML node and places it by edit
 * mode. The two findTreeNode overloads map an XML node back to its tree node. Every method reads
 * the shared static settings in clsDef. The editor-only paths also reach into frmRe, so they need
 * the FrmRe constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

namespace AlveLix
{
    /// <summary>
    /// 트리뷰의 노드를 구성하는 개체
    /// </summary>
    public class TreeControl
    {
        /// <summary>
        /// 트리뷰 개체 및 메인 form에 대한 개체 참조
        /// </summary>
        public TreeControl(FrmRe mainForm)
        {
            // The click handlers and the BELRELIA editor build all read members of this form.
            // sForm is static, so all instances share one value, set by whichever constructor ran
            // last.
            this.frmRe = mainForm;
            sForm = "frmRe";
        }

        public TreeControl(FrmDown mainForm)
        {
            // frmRe stays unset here, so only the checkbox (download) paths avoid touching it.
            this.fMokchaPrt = mainForm;
            sForm = "fMokchaPrt";
        }

        public FrmRe frmRe { get; set; }
        public FrmDown fMokchaPrt { get; set; }

        /// <summary>
        /// Helper used for every attribute read, ID creation and title text in this class.
        /// </summary>
        private clsCommon cComm = new clsCommon();
        /// <summary>
        /// 트리노드 아이콘 인덱스 구하기
        /// </summary>
        /// <param name="node"></param>
        /// <param name="chkbox"></param>
        /// <returns></returns>
        internal int treeIcon(XmlNode node, bool chkbox)
        {
            // Returns -1 to hide the element, otherwise an icon index from 0 to 7. The chosen icon
            // is worked out from where startcha and endcha fall against the revision and current
            // numbers. A missing startcha or endcha counts as 0.
            int revCha = Convert.ToInt32(clsDef.revCha4Work);
            int curCha = Convert.ToInt32(clsDef.curCha4Work);
            int startCha = Convert.ToInt32(cComm.IsExist(clsDef.attr.startcha, node) ? cComm.getNodeAttVal(node, clsDef.attr.startcha) : "0");
            int endCha = Convert.ToInt32(cComm.IsExist(clsDef.attr.endcha, node) ? cComm.getNodeAttVal(node, clsDef.attr.endcha) : "0");

            bool isExistCha = false;

            var pNode = node.ParentNode;
            int iIcon = 0;

            // chkbox = true인 경우는 조항호목내려받기로 아래 조건으로는 표시 안함
            if (chkbox && startCha <= revCha && cComm.getNodeAttVal(node, clsDef.attr.curstate) == clsDef.stateVal.delete)
            {
                // In checkbox mode, a deleted element that starts at or before the revision number
                // is hidden outright.
                return -1;
            }

            // In 현행 state an element is kept only when its range reaches the work being done.
            // Example in an editing mode with curCha 5 and revCha 6: startcha 3, endcha 9999 is
            // kept, because 3<=6 and 9999 is not below 5. Startcha 2, endcha 4, not deleted, is
            // hidden, because 4<5.
            if (clsDef.sState.Equals("현행"))
            {
                // 개정모드는 개정(present의 sState)모드 아닐 때 실행
                if (clsDef.revMode == (int)clsDef.REVMODE.신조문편집 || clsDef.revMode == (int)clsDef.REVMODE.기존조문편집)
                {
                    // A deleted element whose whole range ends at or before curCha is hidden, even
                    // though the next test might otherwise keep it.
                    if (startCha <= curCha && endCha <= curCha && (cComm.getNodeAttVal(node, clsDef.attr.curstate) == clsDef.stateVal.delete))    // = '삭제'
                        isExistCha = false;
                    else if (startCha <= revCha && !(endCha < curCha))
                        isExistCha = true;
                }
                else
                {
                    // Outside the editing modes only revCha matters: the element must start at or
                    // before it and must not end before it.
                    if (startCha <= revCha  && !(endCha < revCha)) isExistCha = true;
                }
                // Direct children of a buchick element are always kept in this state, overriding
                // the range tests.
                if (node.ParentNode != null && node.ParentNode.Name == clsDef.elem.buchick)
                {
                    isExistCha = true;
                }

                if (!isExistCha) return -1;
            }
            
            // The branches are tried in order. Top-level containers get 0. Elements starting
            // exactly at revCha get 3 or 4. Buchick children with endcha below 9999 get 2 only
            // when they ended before curCha; otherwise they keep 0. Any other endcha besides 9999
            // gets 1, and the rest get 5.
            if (node.Name.Equals("law") || node.Name.Equals("bon") || node.Name.Equals("byullist") || node.Name.Equals("buchicklist"))
            {
                //최상위 노드
                iIcon = 0;
            }
            else if (startCha == revCha)
            {
                if (cComm.getNodeAttVal(node, "bcontid").Equals("") || cComm.getNodeAttVal(node, "bcontid").Equals("0")) //20161216 bcontid가 없다는 것은 표가 아니거나 기존조문이다.
                {//개정조문의 조항은 녹색 아이콘 표시
                    iIcon = 3;
                }
                else
                {//개정조문의 표는 핑크 아이콘 표시
                    iIcon = 4;
                }
            }
            else if (pNode != null && pNode.Name == clsDef.elem.buchick && endCha < 9999)
            {
                // When endCha is at or above curCha this branch leaves iIcon at 0.
                if (endCha < curCha)
                { //이전법령의 부칙조항은 파랑 아이콘 표시
                    iIcon = 2;
                }
            }
            else if (!endCha.ToString().Equals("9999"))
            {
                //개정전조항은 오렌지 아이콘 표시
                iIcon = 1;
            }
            else
            {
                //조항
                iIcon = 5;
            }

            // The curstate value overrides the range-based icon: 6 for delete, 7 for deletemark.
            if (cComm.getNodeAttVal(node, clsDef.attr.curstate).Equals(clsDef.stateVal.delete))
                iIcon = 6;
            if (cComm.getNodeAttVal(node, clsDef.attr.curstate).Equals(clsDef.stateVal.deletemark))
                iIcon = 7;

            // In the editing modes, an element ending exactly at curCha shows icon 2, even over
            // the delete icons set just above.
            if (clsDef.revMode == (int)clsDef.REVMODE.신조문편집 || clsDef.revMode == (int)clsDef.REVMODE.기존조문편집)
            {
                if (endCha == curCha)
                {
                        iIcon = 2;
                }
            }

            return iIcon;
        }

        /// <summary>
        /// AdvTree타입의 트리구성
        /// </summary>
        /// <param name="advTree">AdvTree</param>
        /// <param name="chkbox">체크박스표시여부</param>
        public void makeTree4AdvTree(DevComponents.AdvTree.AdvTree advTree, bool chkbox)
        {
            // Any exception is reported through clsCommon.WMsg rather than passed to the caller.
            try
            {
                // With no law loaded it returns before Clear, so the existing tree is left as it
                // was.
                if (clsLaw.dcLaw == null) return;
                // SysDate is refreshed here because the checkbox branch of the recursion compares
                // sihang values against it.
                clsDef.SysDate = cComm.GetSysDate();
                advTree.Nodes.Clear();
                advTree.BeginUpdate();

                // TreeViewNode Object  생성
                DevComponents.AdvTree.Node oRootNode = new DevComponents.AdvTree.Node();
                // Passed by ref as buchickNode. Because it is non-null, the recursion swaps in the
                // node titled 부칙목록, and that is the node collapsed after ExpandAll.
                DevComponents.AdvTree.Node oTreeNode = new DevComponents.AdvTree.Node();

                // Root Node생성
                oRootNode.Text = clsLaw.dcLaw.root.Attributes[clsDef.attr.title].Value.ToString();
                oRootNode.Tag = clsLaw.dcLaw.root;
                oRootNode.ImageIndex = 0;
                oRootNode.DataKeyString = "999999999";

                // In checkbox mode the root gets a visible, checked box plus one extra cell,
                // matching what the recursion does for child nodes.
                if (chkbox)
                {
                    oRootNode.CheckBoxVisible = true;
                    DevComponents.AdvTree.Cell objCell = new DevComponents.AdvTree.Cell();
                    oRootNode.Cells.Add(objCell);
                    oRootNode.Checked = true;
                }
                advTree.Nodes.Add(oRootNode);
                
                // The BELRELIA editor build works on parsed copies of both the law and the g-law
                // documents. Contid values assigned during the walk go into both copies, and both
                // are then written back through frmRe.cLaw.
                if (chkbox || clsDef.site != clsDef.SiteList.BELRELIA)
                    makeTree_re4advTree(clsLaw.dcLaw.root, oRootNode, 0, ref oTreeNode, chkbox,null);
                else
                {
                    clsCommon.doc_root dclaw = cComm.getDocRoot(frmRe.cLaw.dcLawToSB().ToString());
                    clsCommon.doc_root dcglaw = cComm.getDocRoot(frmRe.cLaw.dcGLawToSB().ToString());
                    makeTree_re4advTree(dclaw.root, oRootNode, 0, ref oTreeNode, chkbox, dcglaw);
                    frmRe.cLaw.strToDcLaw(cComm.xmlDocToStr(dclaw.xdoc));
                    frmRe.cLaw.strToDcGLaw(cComm.xmlDocToStr(dcglaw.xdoc));
                }
                // Closes the BeginUpdate above.
                advTree.EndUpdate();

                advTree.ExpandAll();
                // Everything is expanded first, so this leaves only the 부칙목록 branch folded (or the
                // unused placeholder if none was found).
                oTreeNode.Collapse();
                advTree.SelectedNode = oRootNode;
            }
            catch (Exception ex) 
            {
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 트리노드 구성 함수
        /// </summary>
        /// <param name="xnode"></param>
        /// <param name="pnode"></param>
        /// <param name="pn"></param>
        /// <param name="buchickNode"></param>
        /// <param name="chkbox"></param>
        /// <param name="dcGLaw"></param>
        private void makeTree_re4advTree(XmlNode xnode, DevComponents.AdvTree.Node pnode, int pn, ref DevComponents.AdvTree.Node buchickNode, bool chkbox, clsCommon.doc_root dcGLaw)
        {
            // xnode is the XML node being visited and pnode is the tree node it hangs under. pn is
            // the icon index of the nearest displayed ancestor. Non-matching elements and
            // non-element nodes get no tree node, but their children are still walked under the
            // same parent. A matching element with neither startcha nor endcha cuts off its whole
            // subtree.
            try
            {
                // The icon handed to children; for nodes that are not displayed it passes the
                // inherited value through unchanged.
                int iTreeMode = pn;
                DevComponents.AdvTree.Node newTNode = pnode;

                // 문서구조중 조문에 해당하는 하위 node에서 Recursive Call수행
                if (xnode.NodeType == XmlNodeType.Element && cComm.isJoesangTotElement(xnode.Name))
                {
                    if (cComm.IsExist(clsDef.attr.startcha, xnode) || cComm.IsExist(clsDef.attr.endcha, xnode))
                    {
                        // 트리에 표시되는 조항의 contid값을 맞춤
                        if (dcGLaw != null && cComm.getNodeAttVal(xnode, clsDef.attr.contid) == "")
                        {
                            // A fresh ID goes on the element, then on every g-law element with the
                            // same name, contno, contsubno and startcha. This keeps the tree key
                            // valid in both documents. For example, contno 3, contsubno 0 and
                            // startcha 2 select elements with exactly those three attribute
                            // values.
                            string sId = cComm.getID("ContID");
                            cComm.setAttVal(xnode, clsDef.attr.contid, sId);
                            string sPath = string.Format("{0}{1}[@contno='{2}' and (@contsubno='{3}') and (@startcha='{4}')]", clsDef.descendant, xnode.Name, cComm.getNodeAttVal(xnode, clsDef.attr.contno), cComm.getNodeAttVal(xnode, clsDef.attr.contsubno), cComm.getNodeAttVal(xnode, clsDef.attr.startcha));
                            var xnl = dcGLaw.root.SelectNodes(sPath);
                            foreach (XmlNode item in xnl)
                            {
                                cComm.setAttVal(item, clsDef.attr.contid, sId);
                            }
                        }
                        int iImageIdx = treeIcon(xnode, chkbox);

                        if (chkbox)
                        {
                            // Checkbox mode only. The sihang attributes default to "0", meaning
                            // absent. Each value is compared as an integer with SysDate after its
                            // dashes are removed.
                            bool bSihangStart = false;
                            bool bSihangEnd = false;
                            string sSihangStart = cComm.getNodeAttVal(xnode, "sihangstart", "0");
                            string sSihangEnd = cComm.getNodeAttVal(xnode, "sihangend", "0");

                            if (sSihangStart != "0") bSihangStart = true;
                            if (sSihangEnd != "0") bSihangEnd = true;

                            string sSysDate = clsDef.SysDate.Replace("-", "");
                            if (chkbox)
                            {
                                try
                                {
                                    if (bSihangEnd)
                                    {
                                        // A sihangend at or before today hides the element; a
                                        // later one shows icon 4. A future sihangstart, with no
                                        // end set, shows 999, which adds the 시행예정 label below.
                                        if (Convert.ToInt32(sSihangEnd) <= Convert.ToInt32(sSysDate))
                                        {
                                            iImageIdx = -1;
                                        }
                                        else
                                        {
                                            iImageIdx = 4;
                                        }
                                    }
                                    else if (bSihangStart)
                                    {
                                        if (Convert.ToInt32(sSihangStart) > Convert.ToInt32(sSysDate))
                                            iImageIdx = 999; // 시행예정조항 
                                    }

                                }
                                catch
                                {
                                }
                            }
                        }
                        // A hidden element also drops every descendant, since the child walk below
                        // is never reached.
                        if (iImageIdx < 0) return;
                        // Of the four listed values, only pn 1 passes the inner test. Every
                        // displayed descendant of an icon-1 node is therefore shown with icon 1,
                        // replacing its own icon, 999 and 4 included.
                        if (pn == 1 || pn == 2 || pn == 6 || pn == 7) if (iImageIdx != 1 && pn != 2 && pn != 6 && pn != 7) iImageIdx = pn;

                        // Children inherit this node's final icon as their pn.
                        iTreeMode = iImageIdx;
                        if (iImageIdx < 0) return;

                        newTNode = new DevComponents.AdvTree.Node();
                        string title = cComm.contTitle(xnode, false);
                        // Elements marked noopen "Y" are labelled 비공개. Checkbox mode replaces the
                        // title; the editor appends to it.
                        if (ExtensionMethods.GetAttVal(xnode, clsDef.attr.noopen, "") == "Y")
                        {
                            if (chkbox) title = "(비공개)"; else title += " (비공개)";
                        }
                        if (chkbox && iImageIdx == 999)
                        {
                            string sihang = ExtensionMethods.GetAttVal(xnode, clsDef.attr.sihangstart, "");
                            title += string.Format("-시행예정({0})", sihang);
                        }

                        newTNode.Text = title;

                        // Each node whose text is exactly 부칙목록 replaces buchickNode, so the last
                        // such node wins. A null reference disables the capture.
                        if (buchickNode != null && newTNode.Text.Equals("부칙목록"))
                            buchickNode = newTNode;

                        // findTreeNode_re and treeUpdate read the XML node back from Tag.
                        newTNode.Tag = xnode;
                        newTNode.ImageIndex = iImageIdx;
                        
                        // Editor nodes are keyed by contid, which is what the two-argument
                        // findTreeNode looks up.
                        if (!chkbox)
                        {
                            //법령본문 트리 클릭시 프레임워크 비활성처리 이벤트 처리
                            newTNode.NodeClick += new EventHandler(Event_nodeClick);
                            //속성 편집(enable 속성) 이벤트 핸들러
                            newTNode.NodeDoubleClick += new EventHandler(Event_nodeDoubleClick);
                            newTNode.DataKeyString = cComm.getNodeAttVal(xnode, clsDef.attr.contid);
                        }
                        else if (chkbox)
                        {
                            // The byullist test comes first, so an element whose name contains
                            // both strings gets the list key. Other byul elements are keyed by
                            // server file name, and other elements by contid.
                            if (xnode.Name.Contains(clsDef.elem.byullist))
                            {
                                newTNode.DataKeyString = clsDef.elem.byullist;
                            }
                            else if (xnode.Name.Contains(clsDef.elem.byul))
                            {
                                // On sites other than MELTERIX, a byul whose curstate contains
                                // "del" is handled here. So the third branch below only sees "del"
                                // entries when the site is MELTERIX.
                                if (clsDef.site != clsDef.SiteList.MELTERIX && cComm.getNodeAttVal(xnode, clsDef.attr.curstate).Contains("del")) //'삭제'
                                {
                                    newTNode.Text = cComm.getNodeAttVal(xnode, clsDef.attr.showtitle) + " " + cComm.getNodeAttVal(xnode, clsDef.attr.revisiontag);
                                    newTNode.DataKeyString = cComm.getNodeAttVal(xnode, clsDef.attr.serverfilename) + " deletemark";
                                }
                                else if ((clsDef.site == clsDef.SiteList.BELRELIA || clsDef.includeDeleteMarkByul) && cComm.getNodeAttVal(xnode, clsDef.attr.title).Trim().Replace(" ", "").Equals("삭제"))
                                {
                                    newTNode.DataKeyString = cComm.getNodeAttVal(xnode, clsDef.attr.showtitle) + " deletemark";
                                }
                                else if ((clsDef.site == clsDef.SiteList.MELTERIX || clsDef.contTitleLikeMelterix) && cComm.getNodeAttVal(xnode, clsDef.attr.curstate).Contains("del")) //'삭제'
                                {
                                    newTNode.Text = cComm.getNodeAttVal(xnode, clsDef.attr.showtitle) + " " + cComm.getNodeAttVal(xnode, clsDef.attr.revisiontag);
                                    newTNode.DataKeyString = cComm.getNodeAttVal(xnode, clsDef.attr.serverfilename);
                                }
                                else
                                {
                                    newTNode.DataKeyString = cComm.getNodeAttVal(xnode, clsDef.attr.serverfilename);
                                }
                            }
                            else
                            {
                                newTNode.DataKeyString = cComm.getNodeAttVal(xnode, clsDef.attr.contid);
                            }

                            // Checkboxes are shown on every node except an addendum with an empty
                            // key on a site other than BELRELIA. includeDeleteMarkByul overrides
                            // this and always shows the checkbox.
                            if (!(
                                    xnode.Name.Contains(clsDef.elem.byul) &&
                                    newTNode.DataKeyString == ""
                                    &&
                                    clsDef.site != clsDef.SiteList.BELRELIA) || clsDef.includeDeleteMarkByul)
                            {
                                newTNode.CheckBoxVisible = true;
                                DevComponents.AdvTree.Cell objCell = new DevComponents.AdvTree.Cell();
                                newTNode.Cells.Add(objCell);
                            }

                            // Byul nodes start unchecked when exceptByul is set. All other nodes
                            // start checked, including those whose checkbox is not shown.
                            if (xnode.Name.Contains(clsDef.elem.byul) && clsDef.exceptByul)
                            {
                                newTNode.Checked = false;
                            }
                            else
                                newTNode.Checked = true;
                        }
                        // The node is added only after it is fully configured. Its children are
                        // added to it later in the walk below.
                        pnode.Nodes.Add(newTNode);
                    }
                    else
                    {
                        // An element of this kind without startcha or endcha is left out together
                        // with all its descendants.
                        return;
                    }
                }
                // Children are visited in document order. For a node that was not displayed,
                // newTNode is still pnode, so its displayed descendants attach to the nearest
                // displayed ancestor.
                XmlNode childNode = xnode.FirstChild;
                while (childNode != null)
                {
                    makeTree_re4advTree(childNode, newTNode, iTreeMode, ref buchickNode, chkbox, dcGLaw);
                    childNode = childNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
                // Each recursion level catches its own exceptions, so a failing child is reported
                // and its siblings are still visited by the parent's loop.
                clsCommon.WMsg(ex);
            }
        }

        /// <summary>
        /// 클릭 이벤트 핸들러
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Event_nodeClick(Object sender, EventArgs e)
        {
            // Enables dropping on the editor tree, then pumps pending window messages. It needs
            // frmRe to be set.
            frmRe.advTree1.AllowDrop = true;
            Application.DoEvents();
        }

        private void Event_nodeDoubleClick(Object sender, EventArgs e)
        {
            // Runs the 개정r button's click handler only while that button is enabled.
            if (frmRe.개정r.Enabled) frmRe.개정r_Click(sender, e);
        }

        /// <summary>
        /// 노드의 텍스트를 반환
        /// </summary>
        /// <param name="XmlNode"></param>
        /// <returns></returns>
        private DevComponents.AdvTree.Node makeTreeNode(XmlNode XmlNode)
        {
            string sTXT = string.Empty;

            // Builds one editor-mode node for a single XML node, then fills its children with the
            // recursive builder. Unlike that builder, it creates the node even when treeIcon
            // returns -1, and that value becomes its ImageIndex.
            sTXT = cComm.contTitle(XmlNode, false);

            DevComponents.AdvTree.Node iNODE = new DevComponents.AdvTree.Node(sTXT);
            // A non-null local, so 부칙목록 capture runs during the child walk, but the captured node
            // is not used afterwards.
            DevComponents.AdvTree.Node buchickNode = new DevComponents.AdvTree.Node();
            
            iNODE.Tag = XmlNode;
            int iImageIdx = treeIcon(XmlNode, false);
            iNODE.ImageIndex = iImageIdx;
            iNODE.DataKeyString = cComm.getNodeAttVal(XmlNode, clsDef.attr.contid);

            //법령본문 트리 클릭시 프레임워크 비활성처리 이벤트 처리
            iNODE.NodeClick += new EventHandler(Event_nodeClick);
            //속성 편집(enable 속성) 이벤트 핸들러
            iNODE.NodeDoubleClick += new EventHandler(Event_nodeDoubleClick);

            XmlNode childNode = XmlNode.FirstChild;
            while (childNode != null)
            {
                // The node's own icon is passed as pn, so icon inheritance (for example from icon
                // 1) applies to its children.
                makeTree_re4advTree(childNode, iNODE, iImageIdx, ref buchickNode, false, null);
                childNode = childNode.NextSibling;
            }

            return iNODE;
        }

        /// <summary>
        /// 편집기 트리 변경
        /// </summary>
        /// <param name="tv">TreeView</param>
        /// <param name="selectedNode">선택된 Node</param>
        /// <param name="FindNode">추가대상 Node</param>
        /// <param name="TreeMode">트리 추가방식</param>
        public void treeUpdate(DevComponents.AdvTree.AdvTree tv, DevComponents.AdvTree.Node selectedNode, XmlNode FindNode, int TreeMode, System.Drawing.Point mousePosition)
        {
            // The subtree is built for every mode, although 삭제 only removes the selected node.
            DevComponents.AdvTree.Node newTNode = makeTreeNode(FindNode);

            // The index is taken before any insert. In 개정 mode, inserting at index 2 pushes the
            // old node to 3, and Remove then takes it out, so the new node sits exactly where the
            // old one was.
            int nIndex = selectedNode.Index;
            // 법령트리의 선택된 노드가 시작하는 상대적 위치둘 조정함.
            switch (TreeMode)
            {
                // 신규편 adds at the top level of the tree, and 신규장 adds as the last child of the
                // selection. 신규상 inserts before the selected node, and 신규하 inserts after it.
                case (int)clsDef.TREEMODE.신규편: tv.Nodes.Add(newTNode); break;
                case (int)clsDef.TREEMODE.신규장: selectedNode.Nodes.Add(newTNode); selectedNode.Expand(); break;
                case (int)clsDef.TREEMODE.개정: selectedNode.Parent.Nodes.Insert(nIndex, newTNode); selectedNode.Remove(); break;
                case (int)clsDef.TREEMODE.신규상: selectedNode.Parent.Nodes.Insert(nIndex, newTNode); break;
                case (int)clsDef.TREEMODE.신규하: selectedNode.Parent.Nodes.Insert(nIndex + 1, newTNode); break;
                case (int)clsDef.TREEMODE.삭제:
                     // Before removal, selection moves to the next sibling, else the previous one,
                     // else the parent, so the tree is not left with a removed node selected.
                     if (selectedNode.NextNode != null)
                     {
                         tv.SelectedNode =  selectedNode.NextNode;
                     }
                     else if (selectedNode.PrevNode != null)
                     {
                         tv.SelectedNode = selectedNode.PrevNode;
                     }
                     else 
                     {
                         tv.SelectedNode = selectedNode.Parent;
                     }
                     selectedNode.Remove(); 
                     break;
            }

            // After any insert, the new node becomes the selection.
            if (TreeMode != (int)clsDef.TREEMODE.삭제)
            {
                tv.SelectedNode = newTNode;
                tv.SelectedNode.Tag = newTNode.Tag;
            }

            tv.Refresh();
            tv.Focus();
        }

        /// <summary>
        /// 자동 선택되는 위치를 확인할 수 있는 DataKey를 비교하여 찾음
        /// </summary>
        /// <param name="advTree"></param>
        /// <param name="Xnode"></param>
        /// <returns></returns>
        internal DevComponents.AdvTree.Node findTreeNode(DevComponents.AdvTree.AdvTree advTree, XmlNode Xnode)
        {
            // Depends on DataKeyString holding the contid, which is set only for editor-mode
            // nodes. Checkbox-mode byul nodes use other keys.
            string contid = cComm.getNodeAttVal(Xnode, clsDef.attr.contid);
            return advTree.FindNodeByDataKey(contid);
        }

        /// <summary>
        /// 자동 선택되는 위치를 계속 재귀호출하면서 contid와 endcha 일치여부를 확인하면서 해당 노드 찾음
        /// </summary>
        /// <param name="advTree"></param>
        /// <param name="FindNode"></param>
        /// <param name="Idx"></param>
        /// <returns></returns>
        public DevComponents.AdvTree.Node findTreeNode(DevComponents.AdvTree.AdvTree advTree, XmlNode FindNode, int Idx)
        {
            DevComponents.AdvTree.Node pNode = new DevComponents.AdvTree.Node();
            // Searches only below the Idx-th child of the first root node.
            pNode = advTree.Nodes[0].Nodes[Idx];
            // The placeholder has empty Text, which is what the recursive search checks to decide
            // whether to keep going. When nothing matches, this blank node is returned rather than
            // null.
            DevComponents.AdvTree.Node targetNode = new DevComponents.AdvTree.Node();
            findTreeNode_re(pNode, FindNode, ref targetNode);
            return targetNode;
        }

        /// <summary>
        /// 자동 선택되는 위치를 계속 재귀호출 하면서 contid와 endcha 일치여부를 확인하면서 해당 노드 찾음
        /// </summary>
        /// <param name="tnode"></param>
        /// <param name="FindNode"></param>
        /// <param name="rNode"></param>
        private void findTreeNode_re(DevComponents.AdvTree.Node tnode, XmlNode FindNode, ref DevComponents.AdvTree.Node rNode)
        {
            XmlNode tnodeXml = tnode.Tag as XmlNode;
            // A tree node matches only when both its contid and its endcha equal those of
            // FindNode. This tells apart entries that share a contid across different ranges.
            if (cComm.IsExist("contid", tnodeXml) && cComm.IsExist("endcha", tnodeXml))
            {
                if (cComm.getNodeAttVal(FindNode, "contid") == cComm.getNodeAttVal(tnodeXml, "contid")
                    && cComm.getNodeAttVal(FindNode, "endcha") == cComm.getNodeAttVal(tnodeXml, "endcha"))
                {
                    rNode = tnode;
                }
            }

            if (tnode.HasChildNodes == true)
            {
                DevComponents.AdvTree.Node cNode = tnode.Nodes[0];
                // Children are searched only while rNode's Text is still empty. So the search
                // stops at the first match that has a non-empty title, and that match's own
                // children are not searched.
                while (cNode != null && rNode.Text.Equals(""))
                {
                    findTreeNode_re(cNode, FindNode, ref rNode);
                    cNode = cNode.NextNode;
                }
            }
        }

        /// <summary>
        /// Set by the constructors to the name of the form used. Being static, it is shared by all
        /// instances.
        /// </summary>
        private static string sForm = string.Empty;
    }
}
