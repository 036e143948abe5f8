/*
 * A TreeView that fills itself from data and offers lookup helpers. Nodes come from a flat list of
 * objects read through reflection, from a DataTable grouped level by level over chosen columns, or
 * from one object whose named member holds its children, walked recursively. Each built node is a
 * DwTreeNode carrying a display text and a value. Text search and node listing walk the tree depth
 * first, visiting a node's children before the node itself. On creation the tip text is handed to
 * the enclosing DwForm, if any.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using Melroro.Common.Exceptions;

namespace Melroro.Windows.Forms
{
    public class DwTreeView:TreeView
    {
        /// <summary>
        /// 控件提示信息
        /// </summary>
        [Description("提示信息文本")]
        public string TipText
        {
            get { return tipText; }
            set { tipText = value; }
        }

        public DwTreeView()
        {
            InitializeComponent();
            Init();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Registration happens once, at creation, when FindForm can reach the parent form;
            // outside a DwForm no tip is set.
            if (tipText != null)
            {
                DwForm form = this.FindForm() as DwForm;
                if (form != null)
                {
                    form.SetToolTip(tipText, this);
                }
            }
        }


        /// <summary>
        /// 绑定数据源
        /// </summary>
        /// <param name="parentNode">父节点</param>
        /// <param name="sourceList">数据源list</param>
        /// <param name="displayMember">显示文本成员名</param>
        /// <param name="valueMember">显示值成员</param>
        public void BindSource(TreeNode parentNode, IList sourceList, string displayMember, string valueMember)
        {
            // The tree is cleared when no parent is given or the parent belongs to another tree;
            // binding under one of this tree's own nodes keeps the existing nodes.
            if (parentNode == null || parentNode.TreeView != this)
            {
                this.Nodes.Clear();
            }
            // Members are read as public instance properties by name, and InvokeMember throws when
            // an item's type lacks the named property.
            BindingFlags bindFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty;
            foreach (object source in sourceList)
            {
                object displayValue = source.GetType().InvokeMember(displayMember, bindFlags, null, source, null);
                object valueItem = source.GetType().InvokeMember(valueMember, bindFlags, null, source, null);
                DwTreeNode item = new DwTreeNode();
                // Items whose display value is null are skipped entirely, so their value is not
                // bound either.
                if (displayValue != null)
                {
                    item.Text = displayValue.ToString();
                    item.Value = valueItem;
                    if (parentNode != null)
                    {
                        parentNode.Nodes.Add(item);
                    }
                    else
                    {
                        this.Nodes.Add(item);
                    }
                }
            }
        }


        /// <summary>
        /// 绑定数据源表
        /// </summary>
        /// <param name="table"></param>
        /// <param name="nodeLevelColumns">结点显示显列名</param>
        public void BindSource(DataTable table, string[] nodeLevelColumns)
        {
            // Cleared before the null checks, so a null table or column list leaves the tree
            // empty.
            Nodes.Clear();
            if (table == null)
            {
                return;
            }
            // Select with no filter returns every row of the table.
            DataRow[] rows = table.Select();
            Dictionary<string, string> nodeLevelColDic = new Dictionary<string, string>();
            if (nodeLevelColumns == null)
            {
                return;
            }
            foreach (string colName in nodeLevelColumns)
            {
                // Each column serves as both the value and the display column at its level; a
                // repeated column name makes Add throw ArgumentException.
                nodeLevelColDic.Add(colName, colName);
            }
            AddNodes(null, 0, nodeLevelColDic, rows);
        }


        /// <summary>
        /// 绑定数据源表
        /// </summary>
        /// <param name="table"></param>
        /// <param name="nodeLevelColumns">结点显示显列名，左边key值为值对应的列，右边为显示对应的列</param>
        public void BindSource(DataTable table, Dictionary<string, string> nodeLevelColumns)
        {
            Nodes.Clear();
            if (table == null)
            {
                return;
            }
            if (nodeLevelColumns == null)
            {
                return;
            }

            DataRow[] rows = table.Select();
            // Level 0 starts at the tree root with every row of the table.
            AddNodes(null, 0, nodeLevelColumns, rows);
        }

        /// <summary>
        /// 递归对象绑定树
        /// </summary>
        /// <param name="recursiveObject">自递归对象</param>
        /// <param name="displayMember">自递归对象的显示成员</param>
        /// <param name="valueMember">自递归对象的值成员</param>
        /// <param name="recursiveMember">自递归对象的递归成员</param>
        public void BindSource(object recursiveObject,string displayMember,string valueMember, string recursiveMember)
        {
            if (recursiveObject == null)
            {
                throw new BusinessException("递归对象为空");
            }

            Type objType = recursiveObject.GetType();

            // All three properties are checked up front on the root's type, so a misspelt name
            // fails with a BusinessException before any node is added.
            if (objType.GetProperty(displayMember) == null)
            {
                throw new BusinessException("未找到" + displayMember + "成员");
            }

            if (objType.GetProperty(valueMember) == null)
            {
                throw new BusinessException("未找到" + valueMember + "成员");
            }

            if (objType.GetProperty(recursiveMember) == null)
            {
                throw new BusinessException("未找到" + recursiveMember + "成员");
            }

            object displayValue = objType.InvokeMember(displayMember, recursiveBindFlags, null, recursiveObject, null);
            object valueItem = objType.InvokeMember(valueMember, recursiveBindFlags, null, recursiveObject, null);
            // Unlike the other overloads, this one does not clear existing nodes; each call
            // appends one more root.
            DwTreeNode baseNode = new DwTreeNode();
            if (displayValue == null)
            {
                baseNode.Text = "";
            }else
            baseNode.Text = displayValue.ToString();
            baseNode.Value = valueItem;
            //在外部先绑定一次，避免递归的时候引用会有错误
            this.Nodes.Add(baseNode);


            // The member may hold an ICollection of children, each bound in turn, or a single
            // child object; a null value binds nothing.
            object recursiveItem = objType.InvokeMember(recursiveMember, recursiveBindFlags, null, recursiveObject, null);


            if (recursiveItem is ICollection)
            {
                ICollection recursiveItems = recursiveItem as ICollection;
                foreach (var item in recursiveItems)
                {
                    RecursiveBindNodes(item, objType,displayMember, valueMember, recursiveMember,baseNode);
                }
            }else
            RecursiveBindNodes(recursiveItem, objType, displayMember, valueMember, recursiveMember, baseNode);
        }

        /// <summary>
        /// Shared by the recursive binders: members are read as public instance properties.
        /// </summary>
        BindingFlags recursiveBindFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty;

        /// <summary>
        /// 递归绑定对象递归节点方法
        /// </summary>
        /// <param name="recursiveObject">递归对象</param>
        /// <param name="displayMember">显示文本成员</param>
        /// <param name="valueMember">显示值成员</param>
        /// <param name="recursiveMember">递归成员名</param>
        /// <param name="currentNode">当前节点</param>
        private void RecursiveBindNodes(object recursiveObject,Type recursiveType, string displayMember,string valueMember, string recursiveMember, TreeNode currentNode)
        {
            // A null child ends this branch. Every level is read through the root object's type,
            // so each child must be of that type or derive from it for InvokeMember to succeed.
            if (recursiveObject == null || currentNode == null)
            {
                return;
            }

            object displayValue = recursiveType.InvokeMember(displayMember, recursiveBindFlags, null, recursiveObject, null);
            object valueItem = recursiveType.InvokeMember(valueMember, recursiveBindFlags, null, recursiveObject, null);
            DwTreeNode node = new DwTreeNode();
            if (displayValue == null)
            {
                node.Text = "";
            }
            else
                node.Text = displayValue.ToString();
            node.Value = valueItem;
            // Added to its parent before recursing, so descendants attach to a node that is
            // already in the tree.
            currentNode.Nodes.Add(node);

            object recursiveItem = recursiveType.InvokeMember(recursiveMember, recursiveBindFlags, null, recursiveObject, null);
            if (recursiveItem == null)
            {
                return;
            }
            if (recursiveItem is ICollection)
            {
                ICollection recursiveItems = recursiveItem as ICollection;
                foreach (var item in recursiveItems)
                {
                    RecursiveBindNodes(item,recursiveType, displayMember ,valueMember, recursiveMember, node);
                }
            }
            else
            RecursiveBindNodes(recursiveItem, recursiveType, displayMember, valueMember, recursiveMember, node);
        }


        private void AddNodes(TreeNode node,int currentLevel,Dictionary<string,string> nodeLevelColumns, DataRow[] rows)
        {
            // Recursion stops once every level column has been used; with two levels, level 0
            // makes root nodes and level 1 their children.
            if (currentLevel >= nodeLevelColumns.Count)
            {
                return;
            }

            // A detached copy holding only this level's rows, which later child filters run
            // against; it stays null for an empty row set, and then the loops below do nothing.
            DataTable table = null;
            if (rows.Length > 0)
            {
                table = rows[0].Table.Clone();
            }
            //这样做的目的是为了适应上级节点的行是根据数据行过滤出来的，下级节点行还是从原来的表中过滤出来的问题
            foreach(DataRow row in rows)
            {
                table.ImportRow(row);
            }

            // Takes the currentLevel-th key in the dictionary's enumeration order as this level's
            // value column; the value that key maps to is the display column.
            IEnumerator columns = nodeLevelColumns.Keys.GetEnumerator();
            int i = 0;
            string key = "";
            while (columns.MoveNext())
            {
                if(i==currentLevel)
                {
                    key = columns.Current.ToString();
                    break;
                }
                i++;
            }
            string nextKey = nodeLevelColumns[key];
            // Values that already became nodes at this level, so rows sharing a value produce one
            // node.
            ArrayList hasRow = new ArrayList();
            foreach (DataRow r in rows)
            {
                string showText = GetObject(r, nextKey);
                string showValue = GetObject(r, key);
                // Rows with an empty value are skipped, including DBNull cells, which convert to
                // an empty string.
                if (!string.IsNullOrEmpty(showValue) && !hasRow.Contains(showValue))
                {
                    DwTreeNode treeNode = new DwTreeNode();
                    treeNode.Text = showText;
                    treeNode.Value = showValue;
                    if (node != null)
                    {
                        node.Nodes.Add(treeNode);
                    }
                    else
                        Nodes.Add(treeNode);
                    // Child rows are the rows of this level's set whose key column equals the
                    // value, with single quotes doubled for the filter syntax: value A'B in column
                    // K gives the filter K='A''B'.
                    DataRow[] childrenRows = table.Select(key + "='" + showValue.Replace("'", "''") + "'");
                    AddNodes(treeNode, currentLevel + 1, nodeLevelColumns, childrenRows);
                    hasRow.Add(showValue);
                }
            }
            // Child levels have already copied the rows they need before returning, so the working
            // copy can be cleared and disposed here.
            if (table != null)
            {
                table.Clear();
                table.Dispose();
            }
        }

        private string GetObject(DataRow row,string columnName)
        {
            // A missing column makes the indexer throw; a DBNull cell is not null and yields an
            // empty string through ToString.
            object obj = row[columnName];
            if (obj == null)
            {
                return "";
            }else
            return obj.ToString();
        }

        /// <summary>
        /// 按文本查找节点
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public TreeNode Find(string text)
        {
            // Roots are searched in order and the first hit is returned; the result is null when
            // nothing matches.
            TreeNode foundNode = null;
            foreach (TreeNode item in Nodes)
            {
                foundNode = Find(item, text);
                if (foundNode != null)
                {
                    break;
                }
            }
            return foundNode;
        }

        /// <summary>
        /// 递归查找节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public TreeNode Find(TreeNode parentNode, string text)
        {
            // Children are searched before the node itself, using exact, case-sensitive
            // comparison, so a descendant wins: if root A holds a child also named A, the child is
            // returned.
            TreeNode foundNode = null;
            foreach (TreeNode item in parentNode.Nodes)
            {
                foundNode = Find(item, text);
                if (foundNode != null)
                {
                    break;
                }
            }
            if (foundNode == null && parentNode.Text == text)
            {
                foundNode = parentNode;
            }
            return foundNode;
        }


        /// <summary>
        /// 获取所有节点
        /// </summary>
        /// <returns></returns>
        public List<TreeNode> GetAllNodes()
        {
            // Nodes are listed children before parent, so a root R with one child C yields C, then
            // R.
            List<TreeNode> nodeList = new List<TreeNode>();
            foreach(TreeNode node in this.Nodes)
            {
                GetAllNodes(node, nodeList);
            }
            return nodeList;
        }

        /// <summary>
        /// 递归获取所有子节点
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="nodes"></param>
        public void GetAllNodes(TreeNode parentNode,List<TreeNode> nodes)
        {
            foreach (TreeNode item in parentNode.Nodes)
            {
                GetAllNodes(item, nodes);
            }
            nodes.Add(parentNode);
        }

        /// <summary>
        /// 展开节点
        /// </summary>
        /// <param name="text"></param>
        public void ExpandAll(string text)
        {
            // Only the first node found with that text is expanded, together with all its
            // descendants.
            TreeNode foundNode = Find(text);
            if (foundNode != null)
            {
                ExpandAll(foundNode);
            }
        }

        /// <summary>
        /// 展开节点
        /// </summary>
        /// <param name="node"></param>
        public void ExpandAll(TreeNode node)
        {
            node.ExpandAll();
        }

        /// <summary>
        /// 收缩节点
        /// </summary>
        /// <param name="text"></param>
        public void CollapseAll(string text)
        {
            TreeNode foundNode = Find(text);
            if (foundNode != null)
            {
                CollapseAll(foundNode);
            }
        }

        /// <summary>
        /// 收缩节点
        /// </summary>
        /// <param name="node"></param>
        public void CollapseAll(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            // Passing false also collapses every descendant, not just this node.
            node.Collapse(false);
        }

        private void Init()
        {
            // Replaces the inherited font with the shared default from Setting.
            Font = Setting.DefaultFont;
        }

        private IContainer components;
        private string tipText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
