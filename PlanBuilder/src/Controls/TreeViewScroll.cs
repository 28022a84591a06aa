using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PlanBuilder.Controls
{
    /// <summary>
    /// The scroll calls the section trees make. user32's GetScrollPos and SetScrollPos are not
    /// there under Mono: the tree's top visible node stands for its vertical scroll position, and
    /// the horizontal bar (0) is left alone. SendMessage is user32's. The visible order is walked
    /// here, since Mono leaves NextVisibleNode and PrevVisibleNode stale inside BeginUpdate.
    /// </summary>
    internal static class TreeViewScroll
    {
        internal const int WM_VSCROLL = 0x0115;

        internal enum ScrollBarCommands
        {
            SB_LINEUP = 0,
            SB_LINEDOWN = 1
        }

        [DllImport("user32.dll")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        internal static System.Drawing.Point GetTreeViewScrollPos(TreeView treeView)
        {
            return new System.Drawing.Point(GetScrollPos((int)treeView.Handle, 0), GetScrollPos((int)treeView.Handle, 1));
        }

        internal static int GetScrollPos(int hWnd, int nBar)
        {
            TreeView tree = Control.FromHandle((IntPtr)hWnd) as TreeView;
            if (nBar != 1 || tree == null || tree.TopNode == null)
                return 0;
            return Visible(tree.Nodes).TakeWhile(node => node != tree.TopNode).Count();
        }

        internal static int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw)
        {
            TreeView tree = Control.FromHandle(hWnd) as TreeView;
            if (nBar == 1 && tree != null && tree.Nodes.Count > 0)
            {
                TreeNode top = Visible(tree.Nodes).Take(nPos + 1).Last();
                tree.TopNode = top;
                // Inside BeginUpdate Mono does not scroll: the top node is set again after it.
                if (tree.TopNode != top)
                    tree.BeginInvoke(new Action(() => tree.TopNode = top));
            }
            return nPos;
        }

        private static IEnumerable<TreeNode> Visible(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                if (node.IsExpanded)
                    foreach (TreeNode child in Visible(node.Nodes))
                        yield return child;
            }
        }
    }
}
