using System;

namespace GoPxLManager.View
{
    /// <summary>
    /// DropDownButton OnDropDow event hanlder.
    /// </summary>
    /// <param name="sender">The instance where the event handler is attached.</param>
    /// <param name="e">The event data.</param>
    public delegate void OnDropDown(object sender, EventArgs e);
}
