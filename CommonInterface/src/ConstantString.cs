/*
 * Holds the string names used to ask for user input and to raise events, and every constant's
 * value is identical to its own identifier. Input_ names select a dialog through the input service
 * and Event_ names are passed to event handlers. Both sides match on these exact strings, so
 * changing a value here without changing the receivers breaks dispatch at run time, not at compile
 * time.
 */
namespace CommonInterface
{
    /// <summary>
    /// 界面输入(Input_)与事件(Event_)的名称，UIManager.GetInput和ICommonEventHandler.HandleEvent按名称分派
    /// </summary>
    public class ConstantString
    {
        #region 输入
        /// <summary>
        /// Because these are const, each value is compiled into the assemblies that use it, so
        /// changing one means rebuilding those assemblies too.
        /// </summary>
        public const string Input_NewExcelTemplate = "Input_NewExcelTemplate";
        public const string Input_NewExcelTempDefItem = "Input_NewExcelTempDefItem";
        public const string Input_SelectTemplate = "Input_SelectTemplate";
        public const string Input_SelectTemplateForData = "Input_SelectTemplateForData";
        public const string Input_ManageDefItemDialog = "Input_ManageDefItemDialog";
        public const string Input_ManageCalculatorDialog = "Input_ManageCalculatorDialog";
        public const string Input_SaveTemplateDialog = "Input_SaveTemplateDialog";
        public const string Input_SaveTemplateDataDialog = "Input_SaveTemplateDataDialog";
        public const string Input_CloseTemplateDataDialog = "Input_CloseTemplateDataDialog";
        public const string Input_Data_CompareDataDialog = "Input_Data_CompareDataDialog";
        public const string Input_Data_ShowTreeConstrintDialog = "Input_Data_ShowTreeConstrintDialog";
        public const string Input_Data_ShowCalendarConstringDialog = "Input_Data_ShowCalendarConstringDialog";
        public const string Input_Data_ExecuteCalculatorByHand = "Input_Data_ExecuteCalculatorByHand";
        public const string Input_WorkFlow_ShowDesignDialog = "Input_WorkFlow_ShowDesignDialog";
        #endregion

        #region 事件
        public const string Event_Template_Create = "Event_Template_Create";
        public const string Event_DeleteTemplate = "Event_DeleteTemplate";
        public const string Event_ShowTemplateProperties = "Event_ShowTemplateProperties";
        public const string Event_CreateDefItem = "Event_CreateDefItem";
        public const string Event_CancelCreateDefItem = "Event_CancelCreateDefItem";
        public const string Event_Data_CreateByTemplateID = "Event_Data_CreateByTemplateID";
        public const string Event_Data_CreateByTemplateIDAndFile = "Event_Data_CreateByTemplateIDAndFile";
        public const string Event_ShowMessage = "Event_ShowMessage";
        public const string Event_ShowWorkingDialog = "Event_ShowWorkingDialog";
        #endregion
    }
}
