using System;

namespace Wizard.UI
{
    /// <summary>
    /// Event data of a WizardPageEventHandler.
    /// </summary>
    public class WizardPageEventArgs : EventArgs
    {
    }
}
