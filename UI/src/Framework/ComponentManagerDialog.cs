/*
 * Holds a class with one public method, ClickOnUpdateComponent, whose empty body does nothing when
 * called.
 */
using System.Windows.Forms;
using Utilities;
using DAL.Entity;
using System.Drawing.Printing;
using BO;
using DAL;

namespace UI.Framework
{
    public class ComponentManagerDialog
    {
        public void ClickOnUpdateComponent()
        {

        }
    }
}
