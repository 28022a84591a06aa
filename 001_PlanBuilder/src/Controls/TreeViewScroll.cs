using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PlanBuilder.Controls
{
    /// <summary>
    /// The scroll calls the section trees make. user32's GetScrollPos and SetScrollPos are not
    /// there under Mono: the tree's top visible node stands for its vertical scroll position, and
    /// the horizontal bar (0) is left alone. SendMessage is user32's.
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
            int position = 0;
            if (nBar == 1 && tree != null)
                for (TreeNode node = tree.TopNode; node != null && node.PrevVisibleNode != null; node = node.PrevVisibleNode)
                    position++;
            return position;
        }

        internal static int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw)
        {
            TreeView tree = Control.FromHandle(hWnd) as TreeView;
            if (nBar == 1 && tree != null && tree.Nodes.Count > 0)
            {
                TreeNode node = tree.Nodes[0];
                for (int i = 0; i < nPos && node.NextVisibleNode != null; i++)
                    node = node.NextVisibleNode;
                tree.TopNode = node;
            }
            return nPos;
        }
    }
}
