using System;
using System.Windows.Forms;
using PlanBuilderBRL;
using PlanBuilderDAL;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace PlanBuilder.Controls
{
    public partial class BasicPlan2 : UserControl
    {
        /// <summary>
        /// Carries an integer tab identifier, fixed at construction with no setter.
        /// </summary>
        public class TabChangeEventArgs : EventArgs
        {
            private int _tabName = 0;
            public TabChangeEventArgs(int tabName)
            {
                this._tabName = tabName;
            }
            public int TabName
            {
                get { return this._tabName; }
            }
        }

        /// <summary>
        /// Members take 0 upward in declared order, so reordering them changes their numeric
        /// values.
        /// </summary>
        private enum EditAction
        {
            AddAbove,
            AddBelow,
            Duplicate,
            Edit,
            Delete
        }

        private enum NodeType
        {
            Content,
            SubHeader,
            Header,
            Other
        }

        public delegate void TabChangeRequestEventHandler(object sender, TabChangeEventArgs e);
    }
}
