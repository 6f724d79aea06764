/*
 * Starts definition-item dialogs for an Excel template on separate STA threads so the caller
 * returns at once. Creating items packs the template and position info into an ArrayList for the
 * thread. That thread then opens a single-item form, a type picker followed by a single or multi
 * form, or raises a cancel event, depending on how many positions were passed and their shape.
 * Editing items hands the template to a thread that opens the item manager form.
 */
using System;
using System.Collections.Generic;

namespace UI.Template
{
    public class TemplateDefItemDialog
    {
        /// <summary>
        /// Element order matters: the thread reads index 0 as the template and index 1 as the
        /// position info.
        /// </summary>
        public void ShowCreateItemDialog(object oTargetExcelTemplate, object oExcelPositionInfo)
        {
            //打开指标定义对话框
            System.Collections.ArrayList al1 = new System.Collections.ArrayList();
            al1.Add(oTargetExcelTemplate);
            al1.Add(oExcelPositionInfo);
            System.Threading.Thread diaInstanceItemThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ShowCreateItemDialogInNewThread));
            //窗体必须包含停机窗口线程
            diaInstanceItemThread.SetApartmentState(System.Threading.ApartmentState.STA);
            // Returns before the dialog closes; nothing is reported back to the caller here.
            diaInstanceItemThread.Start(al1);
        }

        private static void ShowCreateItemDialogInNewThread(Object alTargetExcelTemplateAndExcelPositionInfo)
        {
            System.Collections.ArrayList al1 = (System.Collections.ArrayList)alTargetExcelTemplateAndExcelPositionInfo;
            BO.Template.ITemplateStrategy_Excel t = (BO.Template.ITemplateStrategy_Excel)al1[0];
            // If the position info is not an ArrayList, nothing is shown at all.
            if (al1[1] is System.Collections.ArrayList)
            {
                System.Collections.ArrayList al2 = (System.Collections.ArrayList)al1[1];
                System.Collections.Generic.IList<BO.Template.ExcelPositionInfo> lispei = new List<BO.Template.ExcelPositionInfo>();
                foreach (Object ol1 in al2)
                {
                    // Any element that is not an ExcelPositionInfo throws InvalidCastException on
                    // this thread.
                    BO.Template.ExcelPositionInfo eInfo = (BO.Template.ExcelPositionInfo)ol1;
                    lispei.Add(eInfo);
                }

                // Only a single selected position triggers the type choice; zero or several
                // positions go straight to the single-item form in the else branch, an empty list
                // included.
                if (al2.Count == 1)
                {
                    //不处理对话框
                    BO.Template.ExcelPositionInfo eInfo = (BO.Template.ExcelPositionInfo)al2[0];
                    if (eInfo.IsSingle())
                    {
                        frmSingleDefItem fsdi = new frmSingleDefItem(t, lispei);
                        fsdi.getDefItem();
                    }
                    else
                    {
                        frmDefItemTypeSelect fdits = new frmDefItemTypeSelect();
                        BO.Template.enumExcelPositionInfoStyle es = fdits.PickType(t.getExcelAppWrapper().getNativeWindow());
                        // If the picker was cancelled, the template is cast to ICommonEventHandler
                        // and sent the cancel-create event instead; that cast requires the
                        // template object to implement the interface.
                        if (!fdits.isCansel())
                        {
                            //垂直方向的
                            if (es == BO.Template.enumExcelPositionInfoStyle.Vertical)
                            {
                                // A vertical range is split into its individual positions, which
                                // replace the one-element list before the single-item form opens.
                                lispei = eInfo.getSinglePositionList();
                                frmSingleDefItem fsdi = new frmSingleDefItem(t, lispei);
                                fsdi.getDefItem();
                            }
                            else
                            {
                                frmMultiDefItem fmyDefItem = new frmMultiDefItem(t, eInfo);
                                fmyDefItem.getDefItem();
                            }
                        }
                        else
                        {
                            ((CommonInterface.ICommonEventHandler)t).HandleEvent(CommonInterface.ConstantString.Event_CancelCreateDefItem, null);
                        }


                    }
                }
                else
                {
                    frmSingleDefItem fsdi = new frmSingleDefItem(t, lispei);
                    fsdi.getDefItem();
                
                }
            }
        }

        public void ShowEditItemDialog(object oTemplateStrategy_Excel)
        {
            // The cast runs on the calling thread, so a wrong argument type throws here before any
            // thread starts.
            BO.Template.ITemplateStrategy_Excel t = (BO.Template.ITemplateStrategy_Excel)oTemplateStrategy_Excel;

            System.Threading.Thread diaEditItemThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ShowEditItemDialoginNewThread));
            // Like the create dialog, this thread is started with STA set.
            diaEditItemThread.SetApartmentState(System.Threading.ApartmentState.STA);
            diaEditItemThread.Start(t);


        }

        //指标管理对话框
        private void ShowEditItemDialoginNewThread(Object oTargetExcelTemplate)
        {
            BO.Template.ITemplateStrategy_Excel t = (BO.Template.ITemplateStrategy_Excel)oTargetExcelTemplate;
            frmDefItemManage fTemplateItemManage = new frmDefItemManage(t);
            fTemplateItemManage.ShowDefinedDialog();
        }

    }
}
