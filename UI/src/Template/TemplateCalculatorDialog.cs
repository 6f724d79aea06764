/*
 * Opens the calculator browser form for an Excel template strategy on a thread of its own, so the
 * caller returns as soon as that thread has started. ShowBrowserDialog casts the argument and
 * starts the thread, and ShowEditItemDialoginNewThread builds the form on that thread and shows
 * it.
 */
using UI;
using System.Threading;
using System.Windows.Forms;
using BO.Template;

namespace UI.Template
{
    public class TemplateCalculatorDialog
    {
        /// <summary>
        /// 新建计算公式
        /// </summary>
        public void AddNewCalculator()
        {
            
        }

        public void ClickFinish()
        {
            
        }

        public void ListAllCalculator()
        {
            
        }

        public void ShowDialog()
        {
            
        }

        public void ShowBrowserDialog(object oTemplateStrategy_Excel)
        {
            // The cast runs on the caller's thread, so an argument of another type throws
            // InvalidCastException before any thread exists.
            ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)oTemplateStrategy_Excel;
            // This thread runs as STA, like the threads in TemplateCreateDialog.
            Thread threadShowDialog = new Thread(new ParameterizedThreadStart(ShowEditItemDialoginNewThread));
            // The apartment state can only be set before Start; setting it on a started thread
            // throws.
            threadShowDialog.SetApartmentState(ApartmentState.STA);
            threadShowDialog.Start(theTargetExcelTemplate);
        }

        private void ShowEditItemDialoginNewThread(object oTargetExcelTemplate)
        {
            ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)oTargetExcelTemplate;
            frmCalculatorBrowser frm = new frmCalculatorBrowser(theTargetExcelTemplate);
            frm.ShowDefinedDialog();
        }
    }
}
