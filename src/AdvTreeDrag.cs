/*
 * Holds the state of one drag in a tree view: the dragged and target tree nodes, their XML
 * counterparts, a doc_root and a mode, each set by the caller through a property. canDrag judges
 * the move only from the two XML nodes, using their element names and the dragged node's startcha
 * attribute, so DragXml and TargetXml must be assigned before it is called.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace AlveLix
{
    class AdvTreeDrag
    {
        DevComponents.AdvTree.Node DragAdvTreeNode;
        DevComponents.AdvTree.Node DragTargetNode;
        XmlNode DragXmlNode;
        XmlNode DragTargetXmlNode;
        clsCommon.doc_root dc;
        clsCommon cComm = new clsCommon();
        int nMode = 0;

        public DevComponents.AdvTree.Node DragNode
        {
            get { return DragAdvTreeNode; }
            set { DragAdvTreeNode = value; }
        }

        public DevComponents.AdvTree.Node TargetNode
        {
            get { return DragTargetNode; }
            set { DragTargetNode = value; }
        }

        public XmlNode DragXml
        {
            get { return DragXmlNode; }
            set { DragXmlNode = value; }
        }

        public XmlNode TargetXml
        {
            get { return DragTargetXmlNode; }
            set { DragTargetXmlNode = value; }
        }

        public clsCommon.doc_root doc_root
        {
            get { return dc; }
            set { dc = value; }
        }

        public int DragMode
        {
            get { return nMode; }
            set { nMode = value; }
        }


        /// <summary>
        /// Runs its checks in order and returns false at the first one that matches. Besides the
        /// fixed bans on names, it sorts names into three groups (those passing isJoEsangPyun,
        /// those containing byul and those containing buchick) and refuses a drag from any one
        /// group onto another.
        /// </summary>
        public bool canDrag()
        {
            string chapter = cComm.getNodeAttVal(DragXmlNode, clsDef.attr.startcha);

            // The tree nodes are not consulted here; only the XML side decides.
            if (DragXmlNode == null || DragTargetXmlNode == null)
                return false;

            if (DragTargetXmlNode.Name.Equals(clsDef.elem.law))
                return false;

            // 법전체, 조문그룹 등 끌기 금지
            if (DragXmlNode.Name.Equals(clsDef.elem.bon) || DragXmlNode.Name.Equals(clsDef.elem.law) || DragXmlNode.Name.Contains("list"))
                return false;
            
            // 현재 개정 차수가 아닌 항목 끌기 금지
            if(!DragXmlNode.Name.Contains(clsDef.elem.byul) && !cComm.getNodeAttVal(DragXmlNode, clsDef.attr.startcha).Equals(clsDef.BookInfo.revCha))
                return false;
            
            // 전문으로 드래그 금지
            if (cComm.isJoEsangPyun(DragXmlNode.Name) && (DragTargetXmlNode.Name.Contains(clsDef.elem.byul) || DragTargetXmlNode.Name.Contains(clsDef.elem.buchick)))
                return false;

            // 전문에 드래그 금지
            if (DragXmlNode.Name.Contains(clsDef.elem.byul) && (cComm.isJoEsangPyun(DragTargetXmlNode.Name) || DragTargetXmlNode.Name.Contains(clsDef.elem.buchick)))
                return false;

            // 부칙에 드래그 금지
            if (DragXmlNode.Name.Contains(clsDef.elem.buchick) && (cComm.isJoEsangPyun(DragTargetXmlNode.Name) || DragTargetXmlNode.Name.Contains(clsDef.elem.byul)))
                return false;

            // Reached only when no rule refused the pair, which includes drops within the same
            // group.
            return true;
        }
    }
}
