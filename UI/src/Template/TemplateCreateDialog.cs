/*
 * Opens the template dialogs for an Excel template strategy: create, save, save or close data,
 * properties, data compare, tree and calendar constraints, and manual calculation. Creation runs
 * its form on the caller's thread and returns the result. Every other entry point starts a new STA
 * thread and returns at once, and a private method builds and shows the form on that thread.
 * One-argument entry points pass the template itself as the thread parameter. Two-argument ones
 * pack target and event parameter into a two-element ArrayList, target at index 0, because
 * Thread.Start accepts a single object.
 */
using System.Threading;
using System.Windows.Forms;
using BO.Template;
using System.Collections;
namespace UI.Template
{
    public class TemplateCreateDialog
    {
        /// <summary>
        /// Runs synchronously on the caller's thread, unlike every other method here, and returns
        /// the form's ExcelTemplate typed as object.
        /// </summary>
        public object showCreateTemplateDialog()
        {
            frmCreateTemplateDialogSelectType frm = new frmCreateTemplateDialogSelectType();
            ExcelTemplate tempalte = frm.getTempalte();
            return tempalte;
        }

        public void showSaveTemplateDialog(object oTemplateStrategy_Excel)
        {
            // Cast on the caller's thread: a wrong type throws here, before the thread is created.
            ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)oTemplateStrategy_Excel;
            Thread threadShowDialog = new Thread(new ParameterizedThreadStart(ShowSaveTemplateDialoginNewThread));
            threadShowDialog.SetApartmentState(ApartmentState.STA);
            // A new Thread is a foreground thread by default, so this one keeps the process alive
            // until the form call on it returns.
            threadShowDialog.Start(theTargetExcelTemplate);
        }

        private void ShowSaveTemplateDialoginNewThread(object oTargetExcelTemplate)
        {
            ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)oTargetExcelTemplate;
            frmSaveTemplate frm = new frmSaveTemplate(theTargetExcelTemplate);
            frm.ShowSaveTemplateDialog();
        }

        internal void showSaveTemplateDataDialog(object oTargetExcelTemplate)
        {
            // Anything that is not an ITemplateStrategy_Excel, null included, makes this a silent
            // no-op with no thread started.
            if (oTargetExcelTemplate is ITemplateStrategy_Excel)
            {
                ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)oTargetExcelTemplate;
                Thread threadShowDialog = new Thread(new ParameterizedThreadStart(ShowSaveTemplateDataDialoginNewThread));
                threadShowDialog.SetApartmentState(ApartmentState.STA);
                threadShowDialog.Start(theTargetExcelTemplate);
            }
        }

        private void ShowSaveTemplateDataDialoginNewThread(object oTargetExcelTemplate)
        {
            ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)oTargetExcelTemplate;
            // The close path below builds the same form type; the method called on it decides
            // between saving and closing.
            frmSaveData frm = new frmSaveData(theTargetExcelTemplate);
            frm.ShowSaveTemplateDataDialog();
        }

        internal void showTemplatePropertiesDialog(object oTemplateStrategy_Excel)
        {
            if (oTemplateStrategy_Excel is ITemplateStrategy_Excel)
            {
                ITemplateStrategy_Excel theOldExcelTemplate = (ITemplateStrategy_Excel)oTemplateStrategy_Excel;
                // The method group converts to ParameterizedThreadStart because the target takes
                // an object parameter.
                Thread threadShowDialog = new Thread(showTemplatePropertiesDialogInNewThread);
                threadShowDialog.SetApartmentState(ApartmentState.STA);
                threadShowDialog.Start(theOldExcelTemplate);
            }
        }

        private void showTemplatePropertiesDialogInNewThread(object oTemplateStrategy_Excel)
        {
            ITemplateStrategy_Excel theOldExcelTemplate = (ITemplateStrategy_Excel)oTemplateStrategy_Excel;
            frmCreateTemplateDialog frm = new frmCreateTemplateDialog();
            // Both getters on the template run here on the new thread, not on the caller's thread.
            frm.ShowTemplateInfo(theOldExcelTemplate.getCurrentExcelTemplate(), theOldExcelTemplate.getExcelAppWrapper().getNativeWindow());
        }
       

        internal void showCloseTemplateDataDialog(object oTemplateStrategy_Excel)
        {
            // No type check here, unlike the save-data path; a wrong type throws
            // InvalidCastException on the caller's thread.
            ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)oTemplateStrategy_Excel;
            // Same one-argument pattern as the save paths, started after the unchecked cast above.
            Thread threadShowDialog = new Thread(new ParameterizedThreadStart(ShowCloseTemplateDialoginNewThread));
            threadShowDialog.SetApartmentState(ApartmentState.STA);
            threadShowDialog.Start(theTargetExcelTemplate);
        }

        private void ShowCloseTemplateDialoginNewThread(object oTargetExcelTemplate)
        {
            ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)oTargetExcelTemplate;
            frmSaveData frm = new frmSaveData(theTargetExcelTemplate);
            // Same form as the save-data dialog, but entered through its close method.
            frm.ShowCloseTemplateDialog();
        }

        internal void showCompareDataDialog(object oTarget, object oEventPara)
        {
            // Index order matters: the worker reads the template from index 0 and the event
            // parameter from index 1.
            ArrayList alTargetAndPara = new ArrayList();
            alTargetAndPara.Add(oTarget);
            alTargetAndPara.Add(oEventPara);

            Thread thread = new Thread(new ParameterizedThreadStart(ShowCompareDataDialoginNewThread));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(alTargetAndPara);
        }

        
        private void ShowCompareDataDialoginNewThread(object alTargetAndParaList)
        {
            // If the package is not an ArrayList or index 0 is not a template, the thread ends
            // without showing anything.
            if (alTargetAndParaList is ArrayList)
            {
                ArrayList alTargetAndPara = (ArrayList)alTargetAndParaList;
                if (alTargetAndPara[0] is ITemplateStrategy_Excel)
                {
                    ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)alTargetAndPara[0];
                    // Index 1 is not type-checked; an event parameter of another type throws
                    // InvalidCastException on this worker thread, after the caller has already
                    // returned.
                    ArrayList alExcelSheet = (ArrayList)alTargetAndPara[1];
                    frmTemplateDataCompareDialog frm = new frmTemplateDataCompareDialog(theTargetExcelTemplate);
                    frm.ShowCompareDialog(alExcelSheet);
                }
            }


        }

        internal void showTreeConstraintDialog(object oTarget, object oEventPara)
        {
            ArrayList alTargetAndPara = new ArrayList();
            alTargetAndPara.Add(oTarget);
            alTargetAndPara.Add(oEventPara);

            // Packs the same two-element list as the compare path; the worker expects an
            // ExcelPositionInfo at index 1.
            Thread thread = new Thread(new ParameterizedThreadStart(ShowTreeConstrintDialoginNewThread));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(alTargetAndPara);
        }

        internal void showCalendarConstraintDialog(object oTarget, object oEventPara)
        {
            ArrayList alTargetAndPara = new ArrayList();
            alTargetAndPara.Add(oTarget);
            alTargetAndPara.Add(oEventPara);

            // Same packing again; only the worker method and the form it builds differ.
            Thread thread = new Thread(new ParameterizedThreadStart(ShowCalendarConstriaintDialoginNewThread));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(alTargetAndPara);
        }

        private void ShowCalendarConstriaintDialoginNewThread(object alTargetAndParaList)
        {
            if (alTargetAndParaList is ArrayList)
            {
                ArrayList alTargetAndPara = (ArrayList)alTargetAndParaList;
                if (alTargetAndPara[0] is ITemplateStrategy_Excel)
                {
                    ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)alTargetAndPara[0];
                    // An event parameter that is not an ExcelPositionInfo throws
                    // InvalidCastException here, on the worker thread.
                    ExcelPositionInfo theExcelPositionInfo = (ExcelPositionInfo)alTargetAndPara[1];
                    frmCalendarConstraint frm = new frmCalendarConstraint(theTargetExcelTemplate);
                    frm.ShowCalendarConstraintDialog(theExcelPositionInfo);
                }
            }
        }
        private void ShowTreeConstrintDialoginNewThread(object alTargetAndParaList)
        {
            if (alTargetAndParaList is ArrayList)
            {
                ArrayList alTargetAndPara = (ArrayList)alTargetAndParaList;
                if (alTargetAndPara[0] is ITemplateStrategy_Excel)
                {
                    ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)alTargetAndPara[0];
                    // Same checks and casts as the calendar worker; only the form type differs.
                    ExcelPositionInfo theExcelPositionInfo = (ExcelPositionInfo)alTargetAndPara[1];
                    frmDefItemTreeConstrint frm = new frmDefItemTreeConstrint(theTargetExcelTemplate);
                    frm.ShowTreeConstraintDialog(theExcelPositionInfo);
                }
            }
        }

        internal void showExecuteCalculatorByHandDialog(object oTarget, object oEventPara)
        {
            ArrayList alTargetAndPara = new ArrayList();
            alTargetAndPara.Add(oTarget);
            alTargetAndPara.Add(oEventPara);

            // Same two-element packing; the worker expects an ExcelPositionInfo at index 1.
            Thread thread = new Thread(new ParameterizedThreadStart(showExecuteCalculatorByHandDialoginNewThread));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(alTargetAndPara);
        }

        private void showExecuteCalculatorByHandDialoginNewThread(object alTargetAndParaList)
        {
            if (alTargetAndParaList is ArrayList)
            {
                ArrayList alTargetAndPara = (ArrayList)alTargetAndParaList;
                if(alTargetAndPara[0] is ITemplateStrategy_Excel)
                {
                    ITemplateStrategy_Excel theTargetExcelTemplate = (ITemplateStrategy_Excel)alTargetAndPara[0];
                    ExcelPositionInfo theExcelPositionInfo = (ExcelPositionInfo)alTargetAndPara[1];
                    // Unlike the constraint forms, this one takes the position in its constructor
                    // rather than in the show call.
                    frmCalculatorByHand frm = new frmCalculatorByHand(theTargetExcelTemplate, theExcelPositionInfo);
                    frm.ShowManualCalculatorDialog();
                }
            }
        }
    }
}
