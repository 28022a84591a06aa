using System;
using System.Windows.Forms;
using PlanBuilderBRL;
using PlanBuilderDAL;

namespace PlanBuilder.Controls
{
    public partial class HazardAnalysis : UserControl
    {
        #region Constructors
        /// <summary>
        /// Handlers receive the tab to switch to as an int; the host window decides how that number
        /// maps to its tabs.
        /// </summary>
        public delegate void TabChangeRequestEventHandler(object sender, TabChangeEventArgs e);

        public class TabChangeEventArgs : EventArgs
        {
            int _tabName = 0;
            public TabChangeEventArgs(int tabName)
            {
                _tabName = tabName;
            }
            public int TabName
            {
                get { return _tabName; }
            }
        }
      
        #endregion Constructors
        /// <summary>
        /// Numeric values are fixed explicitly, so reordering members does not change stored or
        /// compared values.
        /// </summary>
        private enum NodeType
        {
            Content = 0,
            SubHeader = 1,
            Header = 2,
            Other = 3
        }

        private enum EditAction
        {
            AddAbove = 0,
            AddBelow = 1,
            Duplicate = 2,
            Edit = 3,
            Delete = 4
        }


    }
}
