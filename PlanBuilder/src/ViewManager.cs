/*
 * Keeps a single, lazily built ViewManager through which other code reaches the main window and
 * one plan form. The main window reference stays null until something assigns it, while the plan
 * form is created with the manager and never replaced.
 */
using PlanBuilder.Forms;


namespace PlanBuilder
{
    public class ViewManager
    {
        #region member var
        MainForm m_MainForm = null;
        FoodSafetyPlanForm m_FoodSafetyPlanForm = new FoodSafetyPlanForm();
        #endregion

        #region Static

        static ViewManager c_Instance = null;

        private ViewManager() { }

        public static ViewManager Instance
        {
            get
            {
                // The first read of Instance builds the manager; every later read returns that
                // same object.
                if (c_Instance == null)
                    c_Instance = new ViewManager();
                return c_Instance;
            }
        }

        #endregion

        #region properties

        public MainForm MainForm
        {
            get { return m_MainForm; }
            set { m_MainForm = value; }
        }

        public FoodSafetyPlanForm FoodSafetyPlanForm
        {
            get
            {
                return m_FoodSafetyPlanForm;
            }
        }

        #endregion
    }
}
