/*
 * Runs one opened template inside an ExcelWindow, in design or data-entry mode as chosen at
 * construction. Open starts a separate STA thread that owns the window and its message loop, and
 * waits until the window has loaded before wrapping it and doing mode-specific setup. Open must
 * therefore come before any member that uses the window. In design mode the template holds a
 * reference back to this object and define items are painted with a highlight colour. In data
 * mode, opening, saving and cell edits run the template's calculators in list order. Menu commands
 * pass this object to IUserInput, whose dialogs act on the template through
 * ITemplateStrategy_Excel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CommonInterface;
using DAL.Entity;
using ExcelStandIn;

namespace BO.Template
{
    /// <summary>
    /// 在Excel窗口中打开一个模板：设计模式下定义数据项、管理定义项和公式、保存模板，
    /// 填报模式下填写、保存和比较数据；命令放在窗口的菜单上，经IUserInput打开相应的对话框
    /// </summary>
    public class TemplateStrategy_Excel : ITemplateStrategy_Excel, ICommonEventHandler, IWorkingItem
    {
        /// <summary>
        /// 定义区域的标示颜色
        /// </summary>
        private static readonly Color HighLightColor = Color.LightYellow;

        private ExcelTemplate m_oTemplate;
        /// <summary>
        /// true为填报模式，false为设计模式
        /// </summary>
        private bool m_bDataMode;
        private IUserInput m_oUserInput;
        /// <summary>
        /// Created on the thread started in Open. BeginSave and CloseTemplate reach it from other
        /// threads through Invoke and BeginInvoke.
        /// </summary>
        private ExcelWindow m_oWindow;
        private ExcelAppWrapper m_oAppWrapper;
        /// <summary>
        /// 已标示的区域
        /// </summary>
        private List<ExcelPositionInfo> m_ilHighLighted = new List<ExcelPositionInfo>();
        /// <summary>
        /// 填报模式下的填报记录，尚未保存时为null
        /// </summary>
        private RepCas m_oTemplateData;

        internal TemplateStrategy_Excel(ExcelTemplate oTemplate, bool bDataMode, IUserInput oUserInput)
        {
            m_oTemplate = oTemplate;
            m_bDataMode = bDataMode;
            m_oUserInput = oUserInput;
        }

        /// <summary>
        /// 窗口标题：模板名称和模式
        /// </summary>
        private string WindowTitle
        {
            get { return m_oTemplate.TemplateName + (m_bDataMode ? " - 数据填报" : " - 模板设计"); }
        }

        /// <summary>
        /// 在新的STA线程上打开Excel窗口并载入工作簿，窗口显示后返回
        /// </summary>
        internal void Open(byte[] baWorkbook)
        {
            // Signalled from the window's Load event, so Open does not continue until m_oWindow is
            // assigned and the window is showing.
            ManualResetEvent evLoaded = new ManualResetEvent(false);
            Thread thread = new Thread(delegate()
            {
                m_oWindow = new ExcelWindow();
                m_oWindow.Text = WindowTitle;
                m_oWindow.LoadWorkbook(baWorkbook);
                // Commands are added before Application.Run, so the menu is already in place when
                // the window first appears.
                AddCommands();
                m_oWindow.Load += delegate { evLoaded.Set(); };
                Application.Run(m_oWindow);
            });
            // Windows Forms expects its UI thread to be a single-threaded apartment. The setting
            // must be made before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Waits with no timeout until the Load handler sets the event.
            evLoaded.WaitOne();
            m_oAppWrapper = new ExcelAppWrapper(m_oWindow);
            if (!m_bDataMode)
            {
                // Only in design mode does the template get a reference back to this strategy.
                m_oTemplate.Strategy = this;
                HighLightOrNotDefItem();
            }
            else
            {
                // Cell edits run calculators only in data mode. In design mode no handler is
                // attached.
                m_oWindow.CellValueChanged += OnCellValueChanged;
                //查询模板打开即查看数据，其他模板打开即初始填报
                ExecuteCalculators(enumCalculateTrigger.OpenTemplateFile, null);
                // A null item name means every calculator with the trigger runs, with no filter on
                // data items.
                ExecuteCalculators(m_oTemplate.TemplateType.QueryTypeOnly ? enumCalculateTrigger.FillingAgain : enumCalculateTrigger.FirstFilling, null);
            }
        }

        /// <summary>
        /// 按顺序执行在eTrigger时执行的公式（strItemName不为null时只执行筛选条件用到该数据项的），出错的记入日志并在窗口上提示
        /// </summary>
        private void ExecuteCalculators(enumCalculateTrigger eTrigger, string strItemName)
        {
            foreach (ExcelDataCalculator calculator in m_oTemplate.TemplateCalculatorList)
            {
                // A calculator runs only if its trigger list has eTrigger. When strItemName is
                // given, its filter string must also contain that name as a substring, so a name
                // that is part of a longer name in the filter also matches.
                if (!calculator.CalculateTriggerList.Contains(eTrigger)
                    || strItemName != null && (calculator.FilterString == null || !calculator.FilterString.Contains(strItemName)))
                    continue;
                // Failures are caught per calculator, so the remaining calculators still run. The
                // message shows the calculator name, then the exception text.
                try
                {
                    calculator.Execute(m_oTemplate, m_oWindow);
                }
                catch (Exception e)
                {
                    Utilities.Log.SingletonLogger.Instance.Info(e.Message);
                    m_oUserInput.GetInput(ConstantString.Event_ShowMessage, getExcelAppWrapper().getNativeWindow(), calculator.CalculatorName + "：" + e.Message);
                }
            }
        }

        /// <summary>
        /// 用户改变了单元格的值
        /// </summary>
        private void OnCellValueChanged(object sender, CellChangedEventArgs e)
        {
            // Builds the address by joining convertToLetter's text for the column with the row
            // number.
            CellChanged(new ExcelPositionInfo(e.SheetName, ExcelPositionInfo.convertToLetter(e.Column) + e.Row));
        }

        /// <summary>
        /// 执行筛选条件用到该单元格所在数据项的公式
        /// </summary>
        private void CellChanged(ExcelPositionInfo oPosition)
        {
            // A cell outside every define item runs no calculators.
            ExcelTempDefItem item = m_oTemplate.getDefItemByPosition(oPosition);
            if (item != null)
                ExecuteCalculators(enumCalculateTrigger.Condition, ExcelDataCalculator.ItemName(item));
        }

        private void AddCommands()
        {
            if (m_bDataMode)
            {
                m_oWindow.AddCommand("数据", "保存数据", delegate { m_oUserInput.GetInput(ConstantString.Input_SaveTemplateDataDialog, this, null); });
                m_oWindow.AddCommand("数据", "关闭", delegate { m_oUserInput.GetInput(ConstantString.Input_CloseTemplateDataDialog, this, null); });
                // The dialog receives the window's sheet names copied into an ArrayList.
                m_oWindow.AddCommand("数据", "数据比较", delegate { m_oUserInput.GetInput(ConstantString.Input_Data_CompareDataDialog, this, new ArrayList((ICollection)m_oWindow.SheetNames)); });
                m_oWindow.AddCommand("数据", "树形约束", delegate { InputWithSelection(ConstantString.Input_Data_ShowTreeConstrintDialog); });
                m_oWindow.AddCommand("数据", "日历约束", delegate { InputWithSelection(ConstantString.Input_Data_ShowCalendarConstringDialog); });
                m_oWindow.AddCommand("数据", "手工计算", delegate { InputWithSelection(ConstantString.Input_Data_ExecuteCalculatorByHand); });
            }
            else
            {
                m_oWindow.AddCommand("模板", "定义数据项", OnDefineItem);
                m_oWindow.AddCommand("模板", "管理数据项", delegate { m_oUserInput.GetInput(ConstantString.Input_ManageDefItemDialog, this, null); });
                m_oWindow.AddCommand("模板", "计算公式", delegate { m_oUserInput.GetInput(ConstantString.Input_ManageCalculatorDialog, this, null); });
                m_oWindow.AddCommand("模板", "保存模板", delegate { m_oUserInput.GetInput(ConstantString.Input_SaveTemplateDialog, this, null); });
                m_oWindow.AddCommand("模板", "模板属性", delegate { m_oUserInput.GetInput(ConstantString.Event_ShowTemplateProperties, this, null); });
                m_oWindow.AddCommand("模板", "工作流程", delegate { m_oUserInput.GetInput(ConstantString.Input_WorkFlow_ShowDesignDialog, this, null); });
            }
        }

        /// <summary>
        /// 以选中的各区域定义数据项
        /// </summary>
        private void OnDefineItem(object sender, EventArgs e)
        {
            // Assigns a static shared by all ExcelPositionInfo instances before the positions are
            // built.
            ExcelPositionInfo.ExcelWindow = m_oWindow;
            ArrayList alPosition = new ArrayList();
            foreach (string strAddress in m_oWindow.GetSelectedAddresses())
                alPosition.Add(new ExcelPositionInfo(m_oWindow.ActiveSheetName, strAddress));
            // Each selected area on the active sheet becomes one position. An empty selection
            // opens no dialog.
            if (alPosition.Count != 0)
                m_oUserInput.GetInput(ConstantString.Input_NewExcelTempDefItem, this, alPosition);
        }

        /// <summary>
        /// 以选中的第一个区域为参数打开对话框
        /// </summary>
        private void InputWithSelection(string strInputName)
        {
            IList<string> ilAddress = m_oWindow.GetSelectedAddresses();
            // Only the first selected area is passed. With nothing selected, no dialog opens.
            if (ilAddress.Count != 0)
                m_oUserInput.GetInput(strInputName, this, new ExcelPositionInfo(m_oWindow.ActiveSheetName, ilAddress[0]));
        }

        /// <summary>
        /// 模板开始保存：取回工作簿，窗口标题随模板名称，并显示工作进度对话框
        /// </summary>
        internal void BeginSave()
        {
            m_oTemplate.ExcelFile = m_oWindow.SaveWorkbook();
            // Invoke runs the title change on the window's thread and waits for it to finish.
            m_oWindow.Invoke((MethodInvoker)delegate { m_oWindow.Text = WindowTitle; });
            m_oUserInput.GetInput(ConstantString.Event_ShowWorkingDialog, this, "正在保存模板，请稍候……");
        }

        #region ITemplateStrategy_Excel
        public ExcelTemplate getCurrentExcelTemplate()
        {
            return m_oTemplate;
        }

        public ExcelAppWrapper getExcelAppWrapper()
        {
            return m_oAppWrapper;
        }

        /// <summary>
        /// Event_CreateDefItem：把新定义项（IList&lt;ExcelTempDefItem&gt;）加入模板并标示；其余事件不处理
        /// </summary>
        public bool HandleEvent(string strEventName, object oEvent)
        {
            if (strEventName.Equals(ConstantString.Event_CreateDefItem))
            {
                // The event must be an IList<ExcelTempDefItem>, or the cast throws. Items are
                // appended in order, then the whole highlight is redrawn.
                foreach (ExcelTempDefItem item in (IList<ExcelTempDefItem>)oEvent)
                    m_oTemplate.DefItemList.Add(item);
                HighLightOrNotDefItem();
            }
            // Returns true for every event name, whether handled or not.
            return true;
        }

        public RepCas getCurrentTemplateData()
        {
            return m_oTemplateData;
        }

        /// <summary>
        /// 先执行保存报表时的公式，再保存数据；第一次保存时新建填报记录，此后更新同一记录
        /// </summary>
        public RepCas SaveTemplateData()
        {
            // These calculators run before reading the data, so their results are saved. A failing
            // calculator is shown but does not stop the save.
            ExecuteCalculators(enumCalculateTrigger.SaveTemplateFile, null);
            // The returned record is kept, so the next save passes its Id and updates the same
            // record.
            m_oTemplateData = ExcelTemplateData.Save(m_oTemplate, m_oWindow, m_oTemplateData == null ? null : m_oTemplateData.Id);
            return m_oTemplateData;
        }

        public IDictionary<string, SortedList<int, Hashtable>> ReadTemplateData()
        {
            return ExcelTemplateData.ReadData(m_oTemplate, m_oWindow);
        }

        /// <summary>
        /// 写入区域左上角的单元格，与用户的输入一样触发筛选条件改变时执行的公式
        /// </summary>
        public void SetCellValue(ExcelPositionInfo oPosition, object oValue)
        {
            m_oWindow.SetValue(oPosition.SheetName, oPosition.getStartRowPostion(), oPosition.getStartColumnPostion(), oValue);
            // CellChanged is called directly, so dependent calculators also run in design mode,
            // where OnCellValueChanged is not attached.
            CellChanged(oPosition);
        }

        public void ExecuteCalculator(ExcelDataCalculator oCalculator)
        {
            // Unlike ExecuteCalculators, this skips the trigger check and lets exceptions reach
            // the caller.
            oCalculator.Execute(m_oTemplate, m_oWindow);
        }

        public void CloseTemplate()
        {
            // BeginInvoke queues Close on the window's thread and returns without waiting.
            m_oWindow.BeginInvoke(new MethodInvoker(m_oWindow.Close));
        }

        public void HighLightOrNotDefItem()
        {
            // Every range painted before is first reset to Color.Empty, and only then is the
            // current list painted. With items at A1 and B2, deleting B2 clears both and repaints
            // only A1.
            foreach (ExcelPositionInfo position in m_ilHighLighted)
                PaintRange(position, Color.Empty);
            m_ilHighLighted.Clear();
            foreach (ExcelTempDefItem item in m_oTemplate.DefItemList)
            {
                PaintRange(item.ExcelPositionInfo, HighLightColor);
                m_ilHighLighted.Add(item.ExcelPositionInfo);
            }
        }

        private void PaintRange(ExcelPositionInfo position, Color color)
        {
            // Paints cell by cell from the start row and column. A range of 3 rows by 2 columns
            // makes 6 SetCellBackColor calls.
            for (int r = 0; r < position.getRowCount(); r++)
            {
                for (int c = 0; c < position.getColumnCount(); c++)
                    m_oWindow.SetCellBackColor(position.SheetName, position.getStartRowPostion() + r, position.getStartColumnPostion() + c, color);
            }
        }
        #endregion

        /// <summary>
        /// 正在保存模板
        /// </summary>
        public bool IsWorking()
        {
            // The working state is read from the template's IsSaving flag.
            return m_oTemplate.IsSaving;
        }
    }
}
