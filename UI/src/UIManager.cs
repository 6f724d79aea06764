/*
 * Acts as the single UI entry point: it launches the login and client windows, broadcasts events
 * to registered handlers, and maps named input requests to template, data, calculator and workflow
 * dialogs. GetInput is the dispatcher; the onlyQuery flag that NotifyHandler records from a
 * create-data event later decides which argument the data template browser receives. Modal dialogs
 * are often opened on new threads, with arguments packed into an ArrayList whose element order the
 * thread method reads back by index.
 */
using System;
using System.Collections;


using System.Windows.Forms;

using CommonInterface;

using BO.Template;
using System.Threading;


using UI.Template;
using UI.Framework;
using UI.Workflow;
using BO.Auth;
using DAL.Entity;

namespace UI
{
    /// <summary>
    /// UI交互框架
    /// </summary>
    public class UIManager:IUserInput
    {
          /// <summary>
          /// Lazily created by getInstance; the constructor is private so all callers share this
          /// object and its handler list.
          /// </summary>
          private static UIManager m_um = null;

        /// <summary>
        /// Stays null until the first AddActionHandler call; NotifyHandler treats null as no
        /// listeners.
        /// </summary>
        private ArrayList m_alHandler = null;

        /// <summary>
        /// 存放一些工作中的会话窗口，以防止重复启动对象。
        /// Key:指出窗口对应工作的对象
        /// Value:窗口对象
        /// </summary>
        private Hashtable m_htWorkingDialogList = null;


        public static UIManager getInstance()
        {
            if (m_um == null)
                m_um = new UIManager();
            return m_um;
        }

        /// <summary>
        /// 是否以query方式打开
        /// 0表示否
        /// 1表示是
        /// </summary>
        int onlyQuery = 0;

        private UIManager()
        {
            m_htWorkingDialogList = new Hashtable();
        }


        public void LauchClientUI(User user)
        {
            MainUI.LaunchClientUI();
        }

        public void LauchComponentManagerUI()
        {
            return;


        }

        public void LauchDBConfigManagerUI()
        {
            return;
        }

        public void LauchLiceseManagerUI()
        {
            return;
        }

        public User LauchLoginUI()
        {
            frmLogin fr = new UI.Framework.frmLogin();
            // Application.Run starts a message loop on this thread and blocks until the login form
            // closes, so LoginUser is read only after the user has finished with the form.
            Application.Run(fr);

            return fr.LoginUser;
        }

        public string LauchPasswordUI()
        {
            return "newpassword";
        }

        public void LauchServerUI()
        {
            return;
        }

        public void LauchUpdateUI()
        {
            return;
        }

        public void LaunchAuthUI()
        {
        }

        #region "处理通知"
        /// <summary>
        /// 当Action发生时，或窗体发生Action时，通过本函数通知各类监听者进行响应
        /// </summary>
        /// <param name="strEventName"></param>
        /// <param name="oEvent"></param>
        /// <returns></returns>
        public bool NotifyHandler(string strEventName, object oEvent)
        {
            // With no handlers registered this stays true.
            bool bSuccess = true;
            // oEvent is tested first, so a null event name only throws when an event object is
            // given; a non-int event object here throws InvalidCastException outside the try, and
            // the flag keeps its value until the next such event.
            if (oEvent != null && strEventName.Equals("Event_CreateData"))
                onlyQuery = (int)oEvent;

            if (m_alHandler != null)
            {
                foreach (ICommonEventHandler ceh in m_alHandler)
                {
                    try
                    {
                        // Each handler's result overwrites the previous one, so the return value
                        // is the last handler's: results false then true give true.
                        bSuccess = ceh.HandleEvent(strEventName, oEvent);
                    }
                    catch (ApplicationException ae)
                    {
                        // An ApplicationException ends the loop, so later handlers are not called
                        // and the exception reaches the caller.
                        throw ae;
                    }
                    catch (Exception e)
                    {
                        Utilities.Log.SingletonLogger.Instance.Info(e.Message);
                        Utilities.Log.SingletonLogger.Instance.Debug(e.StackTrace);
                        // Other exceptions are logged, with the message at Info and the stack
                        // trace at Debug, then counted as failure while remaining handlers still
                        // run.
                        bSuccess = false;
                    }
                }
            }

            return bSuccess;
          
        }

        public void AddActionHandler(ICommonEventHandler eh)
        {
            if (m_alHandler == null)
                m_alHandler = new ArrayList();

            // No duplicate check: a handler added twice is called twice per notification, in
            // insertion order.
            m_alHandler.Add(eh);
          
        }
        #endregion

        #region "UI服务方法"

        /// <summary>
        /// Compares strInputName against each ConstantString key in turn; most matched branches
        /// return null after starting a dialog, and only the new-template and select-template
        /// branches return a dialog result. Any exception raised on this thread is logged at Debug
        /// and null is returned, so callers cannot tell a failure from a dialog that yields
        /// nothing; exceptions inside started threads are not caught here.
        /// </summary>
        public object GetInput(string strInputName, object oTarget, object oEventPara)
        {
            #region "获取模板基础数据"
            try
            {
                //多种Template属性的维护操作
                TemplateCreateDialog tcd;
                if (strInputName.Equals(ConstantString.Input_NewExcelTemplate))
                {
                    tcd = new TemplateCreateDialog();

                    // The dialog's return value is passed straight back to the caller.
                    return tcd.showCreateTemplateDialog();
                  
                }
                if (strInputName.Equals(ConstantString.Input_NewExcelTempDefItem))
                {
                    TemplateDefItemDialog tddd = new TemplateDefItemDialog();

                    // This starts an STA thread and returns at once, so null here does not mean
                    // the items were created.
                    tddd.ShowCreateItemDialog(oTarget, oEventPara);

                   return null;
                }
                if (strInputName.Equals(ConstantString.Input_SelectTemplate))
                {
                    TemplateApplicationDialog tad = new TemplateApplicationDialog();

                    return tad.ShowSelectTemplateDialog();

                    
                }
                // onlyQuery selects the argument: 0 opens the browser with 0, 1 with 1; any other
                // value matches neither branch and nothing opens. These branches fall through to
                // the final return null.
                if (strInputName.Equals(ConstantString.Input_SelectTemplateForData) && onlyQuery == 0)
                {
                    TemplateApplicationDialog tad = new TemplateApplicationDialog();
                    tad.ShowSelectTemplateForDataDialog(0);
                }

                if (strInputName.Equals(ConstantString.Input_SelectTemplateForData) && onlyQuery == 1)
                {
                    TemplateApplicationDialog tad = new TemplateApplicationDialog();
                    tad.ShowSelectTemplateForDataDialog(1);
                }

                if (strInputName.Equals(ConstantString.Input_ManageDefItemDialog))
                {
                    TemplateDefItemDialog tddd = new TemplateDefItemDialog();

                    tddd.ShowEditItemDialog(oTarget);

                    return null;

                }
                if (strInputName.Equals(ConstantString.Input_ManageCalculatorDialog))
                {
                    TemplateCalculatorDialog tcd1 = new TemplateCalculatorDialog();

                    tcd1.ShowBrowserDialog(oTarget);

                    return null;

                }
                #endregion
                #region "数据输入界面"
                //数据可视化输入
                if (strInputName.Equals(ConstantString.Input_SaveTemplateDialog))
                {
                    tcd = new TemplateCreateDialog();

                     tcd.showSaveTemplateDialog(oTarget);

                     return null;
                    
                }
                if (strInputName.Equals(ConstantString.Input_SaveTemplateDataDialog))
                {
                    tcd = new TemplateCreateDialog();

                    tcd.showSaveTemplateDataDialog(oTarget);

                    return null;
                }
                if (strInputName.Equals(ConstantString.Input_CloseTemplateDataDialog))
                {
                    tcd = new TemplateCreateDialog();

                    tcd.showCloseTemplateDataDialog(oTarget);

                    return null;   
                }

                if (strInputName.Equals(ConstantString.Event_ShowMessage))
                {
                    // A non-string parameter throws InvalidCastException, which the outer catch
                    // logs.
                    string strMessage = (string)oEventPara;
                    // Without a window owner no message is shown.
                    if (oTarget is IWin32Window)
                    {
                        IWin32Window owner = (IWin32Window)oTarget;
                        ShowMessage(owner, strMessage);
                    }
                }

                if (strInputName.Equals(ConstantString.Event_ShowTemplateProperties))
                {
                    tcd = new UI.Template.TemplateCreateDialog();

                     tcd.showTemplatePropertiesDialog(oTarget);

                     return null;
                }

                //数据比较输入
                if (strInputName.Equals(ConstantString.Input_Data_CompareDataDialog))
                {
                    tcd = new TemplateCreateDialog();

                    tcd.showCompareDataDialog(oTarget, oEventPara);
                    return null;
                }
                #endregion

                #region "处理工作进度条"
                if(strInputName.Equals(ConstantString.Event_ShowWorkingDialog))
                {
                    // The target must implement both interfaces: one is handed to the dialog, the
                    // other supplies Excel's native window as the owner; otherwise nothing is
                    // shown.
                    if(oTarget is IWorkingItem&&oTarget is ITemplateStrategy_Excel)
                    {
                        IWorkingItem tse=(IWorkingItem)oTarget;
                        ITemplateStrategy_Excel tse1=(ITemplateStrategy_Excel)oTarget;
                        ShowWorkingDialogNewThread(tse,tse1.getExcelAppWrapper().getNativeWindow(),oEventPara);
                    }
                }
                #endregion

                #region "处理计算会话筛选界面"
                if (strInputName.Equals(ConstantString.Input_Data_ShowTreeConstrintDialog))
                {
                    // Non-Excel targets fall through to the remaining checks and the final null.
                    if (oTarget is ITemplateStrategy_Excel)
                    {
                        tcd = new UI.Template.TemplateCreateDialog();
                        tcd.showTreeConstraintDialog(oTarget, oEventPara);
                        return null; ;
                    }
                }


                if (strInputName.Equals(ConstantString.Input_Data_ShowCalendarConstringDialog))
                {
                    if (oTarget is ITemplateStrategy_Excel)
                    {
                        tcd = new UI.Template.TemplateCreateDialog();
                        tcd.showCalendarConstraintDialog(oTarget, oEventPara);
                        return null; ;
                    }
                }


                if (strInputName.Equals(ConstantString.Input_Data_ExecuteCalculatorByHand))
                {
                    if (oTarget is ITemplateStrategy_Excel)
                    {
                        tcd = new UI.Template.TemplateCreateDialog();
                        tcd.showExecuteCalculatorByHandDialog(oTarget, oEventPara);
                        return null; 
                    }
                }


	#endregion

                #region "工作流程设计器"

                if (strInputName.Equals(ConstantString.Input_WorkFlow_ShowDesignDialog))
                {
                    // STA is set because the designer is a Windows Forms dialog shown on this new
                    // thread.
                    Thread re = new Thread(new ParameterizedThreadStart(ShowWorkflowDesigner));
                    re.SetApartmentState(ApartmentState.STA);

                    System.Collections.ArrayList list = new System.Collections.ArrayList();
                  // The cast happens before Start, so a wrong target type is caught and logged by
                  // the catch below and the thread never starts.
                  ITemplateStrategy_Excel te=(ITemplateStrategy_Excel)oTarget;
                    list.Add(te);

                    re.Start(list);

                }

                #endregion
            }
            catch (Exception e)
            {
                Utilities.Log.SingletonLogger.Instance.Debug(e.Message + e.StackTrace);
            }
            return null;
        }

        private void ShowWorkflowDesigner(object obj)
        {
            ArrayList list = obj as ArrayList;
            ITemplateStrategy_Excel te = list[0] as ITemplateStrategy_Excel;
            ExcelTemplate tt = te.getCurrentExcelTemplate();
            // An empty or null TemplateID means the template has not been saved, so the designer
            // is refused and a notice is shown instead.
            if (!string.IsNullOrEmpty(tt.TemplateID))
            {
                // The using block disposes the form after the modal dialog, owned by Excel's
                // native window, closes.
                using (FrmWorkflow frmwf = new FrmWorkflow())
                {
                    frmwf.LoadWorkflow(tt);
                    frmwf.ShowDialog((IWin32Window)te.getExcelAppWrapper().getNativeWindow());
                }
            }
            else
            {
                MessageBox.Show((IWin32Window)te.getExcelAppWrapper().getNativeWindow(), "必须先保存模板才能设计工作流", "提示消息");
            }
        }

        #endregion

        #region "处理消息"
        internal void ShowException(Exception ex)
        {
            MessageBox.Show(ex.Message);
        }

        

        /// <summary>
        /// Chosen over the Exception overload whenever the static argument type is
        /// ApplicationException.
        /// </summary>
        internal void ShowException(ApplicationException ae)
        {
            MessageBox.Show(ae.Message);          
        }
        internal void ShowMessage(IWin32Window owner ,string strMessage)
        {
            // The box runs on its own thread so the caller returns without waiting for it to be
            // dismissed.
            Thread msgboxThread = new Thread(new ParameterizedThreadStart(ShowMessageinNewThread));
            ArrayList alPara = new ArrayList();
            alPara.Add(owner);
            alPara.Add(strMessage);
            msgboxThread.Start(alPara);
        }

        private void ShowMessageinNewThread(Object alParas)
        {
            if (alParas is ArrayList)
            {
                ArrayList alInPara = (ArrayList)alParas;
                IWin32Window owner = (IWin32Window)alInPara[0];
                string strMessage = (string)alInPara[1];
                try
                {
                    // Any exception from showing the box is discarded and not logged.
                    MessageBox.Show(owner, strMessage, "提示");
                }
                catch
                { }
            }
        }
        #endregion

        #region "数据收集和计算"
        /// <summary>
        /// The three parameters are packed as owner, message, work item; ShowWorkingDialog reads
        /// them back by indices 0, 1 and 2, so the order must match.
        /// </summary>
        internal void ShowWorkingDialogNewThread(IWorkingItem tse, IWin32Window owner,object oPara)
        {
            Thread diaThread = new Thread(new ParameterizedThreadStart(ShowWorkingDialog));

            ArrayList alPara = new ArrayList();
            alPara.Add(owner);
            alPara.Add(oPara);
            alPara.Add(tse);

            diaThread.Start(alPara);
        }

        private void ShowWorkingDialog(object alParas)
        {
            if (alParas is ArrayList)
            {
                ArrayList alInPara = (ArrayList)alParas;
                IWin32Window owner = (IWin32Window)alInPara[0];
                // The parameter from GetInput's oEventPara is cast to string here, on the new
                // thread, so a non-string value throws outside GetInput's catch.
                string strMessage = (string)alInPara[1];
                IWorkingItem tse = (IWorkingItem)alInPara[2];
                frmWorkingDialog diaWorking = new frmWorkingDialog(tse, strMessage);
                // ShowDialog blocks only this thread until the working dialog closes.
                diaWorking.ShowDialog(owner);
            }
        }
	#endregion

      
    }
}
