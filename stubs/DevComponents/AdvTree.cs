// Stand-in for DevComponents DotNetBar (a commercial WinForms control suite): the namespace
// DevComponents.AdvTree (AdvTree, Node, Cell, their collections and event arguments). The tree
// is a System.Windows.Forms.TreeView; every Node keeps one TreeNode in sync with it, so the tree
// is drawn, clicked, checked and expanded by the TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class TreeNodeMouseEventArgs : MouseEventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int x, int y)
            : base(button, clicks, x, y, 0) { Node = node; }
        public Node Node { get; }
    }
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    /// <summary>A tree of Nodes shown by a TreeView.</summary>
    public class AdvTree : TreeView
    {
        public AdvTree()
        {
            Nodes = new NodeCollection(this, null);
            HideSelection = false;
        }

        public new NodeCollection Nodes { get; }

        public new Node SelectedNode
        {
            get { return base.SelectedNode?.Tag as Node; }
            set
            {
                if (value == null) base.SelectedNode = null;
                else if (value.tn.TreeView == this) base.SelectedNode = value.tn;
            }
        }

        /// <summary>The first node (depth first) whose DataKey, as text, equals dataKey; null if none.</summary>
        public Node FindNodeByDataKey(string dataKey)
        {
            return Find(Nodes, dataKey);
        }
        static Node Find(NodeCollection nodes, string key)
        {
            foreach (Node n in nodes)
            {
                if (n.DataKey != null && n.DataKey.ToString() == key) return n;
                Node f = Find(n.Nodes, key);
                if (f != null) return f;
            }
            return null;
        }

        /// <summary>A node or its sub tree asks for check boxes: the tree shows them.</summary>
        internal void NeedCheckBoxes(Node n)
        {
            // Once any node asks for check boxes, the TreeView underneath shows a box on every
            // node of the tree, and setting CheckBoxVisible back to false never hides them again;
            // the DotNetBar tree shows a box only on the nodes whose CheckBoxVisible is set.
            if (CheckBoxes) return;
            if (n.CheckBoxVisible) { CheckBoxes = true; return; }
            foreach (Node c in n.Nodes) { NeedCheckBoxes(c); if (CheckBoxes) return; }
        }

        public event TreeNodeMouseEventHandler NodeClick;
        public event TreeNodeMouseEventHandler NodeDoubleClick;

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            var n = e.Node?.Tag as Node;
            if (n == null) return;
            n.RaiseNodeClick();
            NodeClick?.Invoke(this, new TreeNodeMouseEventArgs(n, e.Button, e.Clicks, e.X, e.Y));
        }
        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            var n = e.Node?.Tag as Node;
            if (n == null) return;
            n.RaiseNodeDoubleClick();
            NodeDoubleClick?.Invoke(this, new TreeNodeMouseEventArgs(n, e.Button, e.Clicks, e.X, e.Y));
        }
    }

    /// <summary>A node of an AdvTree (it may also stand alone before it is added).</summary>
    public class Node
    {
        internal readonly TreeNode tn = new TreeNode();
        internal NodeCollection owner;   // the collection holding this node

        public Node() { tn.Tag = this; Nodes = new NodeCollection(null, this); }
        public Node(string text) : this() { Text = text; }

        public NodeCollection Nodes { get; }
        /// <summary>
        /// Cells starts empty here and is not linked to Text, unlike DotNetBar, where a node always
        /// holds its own main cell first and Text is that cell's text.
        /// </summary>
        public CellCollection Cells { get; } = new CellCollection();

        public string Text { get { return tn.Text; } set { tn.Text = value ?? ""; } }
        public string Name { get { return tn.Name; } set { tn.Name = value; } }
        public object Tag { get; set; }
        public object DataKey { get; set; }
        /// <summary>DataKey as text ("" when none).</summary>
        public string DataKeyString
        {
            get { return DataKey == null ? "" : DataKey.ToString(); }
            set { DataKey = value; }
        }
        public int ImageIndex
        {
            get { return tn.ImageIndex; }
            set { tn.ImageIndex = value; tn.SelectedImageIndex = value; }
        }
        public bool Checked { get { return tn.Checked; } set { tn.Checked = value; } }
        bool checkBoxVisible;
        public bool CheckBoxVisible
        {
            get { return checkBoxVisible; }
            set { checkBoxVisible = value; if (value) TreeControl?.NeedCheckBoxes(this); }
        }
        public bool Expanded
        {
            get { return tn.IsExpanded; }
            set { if (value) tn.Expand(); else tn.Collapse(); }
        }
        public void Expand() { tn.Expand(); }
        public void Collapse() { tn.Collapse(); }

        public Node Parent => owner?.ownerNode;
        public AdvTree TreeControl => tn.TreeView as AdvTree;
        public int Index => owner == null ? -1 : owner.IndexOf(this);
        public bool HasChildNodes => Nodes.Count > 0;
        public Node NextNode
        {
            get { int i = Index; return i >= 0 && i + 1 < owner.Count ? owner[i + 1] : null; }
        }
        public Node PrevNode
        {
            get { int i = Index; return i > 0 ? owner[i - 1] : null; }
        }
        public void Remove() { owner?.Remove(this); }

        public event EventHandler NodeClick;
        public event EventHandler NodeDoubleClick;
        internal void RaiseNodeClick() { NodeClick?.Invoke(this, EventArgs.Empty); }
        internal void RaiseNodeDoubleClick() { NodeDoubleClick?.Invoke(this, EventArgs.Empty); }

        public override string ToString() { return Text; }
    }

    /// <summary>The child nodes of a node or the top nodes of a tree; changes are mirrored to the TreeView.</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        readonly List<Node> list = new List<Node>();
        readonly AdvTree ownerTree;
        internal readonly Node ownerNode;

        internal NodeCollection(AdvTree tree, Node node) { ownerTree = tree; ownerNode = node; }

        TreeNodeCollection Target => ownerTree != null ? ((TreeView)ownerTree).Nodes : ownerNode.tn.Nodes;
        AdvTree Tree => ownerTree ?? ownerNode.TreeControl;

        public int Count => list.Count;
        public Node this[int index] => list[index];
        public int IndexOf(Node node) { return list.IndexOf(node); }
        public bool Contains(Node node) { return list.Contains(node); }

        public int Add(Node node)
        {
            Insert(list.Count, node);
            return list.Count - 1;
        }
        public void AddRange(Node[] nodes) { foreach (Node n in nodes) Add(n); }

        public void Insert(int index, Node node)
        {
            if (node.owner != null)
            {
                if (node.owner == this && list.IndexOf(node) < index) index--;
                node.owner.Remove(node);
            }
            list.Insert(index, node);
            node.owner = this;
            Target.Insert(index, node.tn);
            Tree?.NeedCheckBoxes(node);
        }

        public void Remove(Node node)
        {
            if (!list.Remove(node)) return;
            node.owner = null;
            node.tn.Remove();
        }
        public void RemoveAt(int index) { Remove(list[index]); }

        public void Clear()
        {
            foreach (Node n in list) n.owner = null;
            list.Clear();
            Target.Clear();
        }

        public IEnumerator<Node> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>An extra column cell of a node.</summary>
    public class Cell
    {
        public Cell() { }
        public Cell(string text) { Text = text; }
        public string Text { get; set; } = "";
    }

    public class CellCollection : List<Cell> { }
}
