using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using BO.Template;
using DAL;
using DAL.Entity;
using Utilities;

namespace UI.Template
{
    /// <summary>
    /// frmCreateTemplateDialog 窗体的摘要说明
    /// </summary>
    public class frmCreateTemplateDialog : System.Windows.Forms.Form
    {
        #region 变量
        private string m_strExcelFile = "";

        /// <summary>
        /// 实体工具类对象
        /// </summary>
        private EntityUtilites m_oEntityUtilitesObject;

        /// <summary>
        ///  部门对象列表
        /// </summary>
        private IList m_oDepatements = null;
        //基本情报------------------------------

        /// <summary>
        /// 岗位对象列表
        /// </summary>
        private IList m_oJob = null;

        /// <summary>
        /// 已存在模板列表
        /// </summary>
        private IList m_oReports = null;

        /// <summary>
        /// 被选中编辑模板
        /// </summary>
        private ExcelTemplate m_oCurrentEditTemplate = null;

        /// <summary>
        /// 选中的部门集合
        /// </summary>
        private ArrayList m_alCheckdDept = new ArrayList();

        /// <summary>
        ///一个模板对应所有报表权限
        /// </summary>
        private ArrayList m_oRepAcls = new ArrayList();

        private bool rightType = false;
        private bool m_isCreate = false;
        private TabControl tabCl;
        private TabPage tabPageBasic;
        private GroupBox grpTime;
        private GroupBox grpType;
        private TextBox txtTemplateName;
        private TextBox txtTemplateNo;
        private Label lblType;
        private Label lblName;
        private Label lblId;
        private TabPage tabPageFillPriority;
        private Button btnOk;
        private Button btnCancle;
        private Button btnHelp;
        private CheckBox chkOnlyQuery;
        private ComboBox cboTime;
        private RadioButton radStat;
        private RadioButton radDebt;
        private RadioButton radCard;
        private TabPage tabPageViewPriority;
        private TabPage tabPageVersion;
        private TabPage tabPageAdvance;
        private TabPage tabPageIndex;
        private GroupBox grpPwd;
        private GroupBox grpArea;
        private Label lblNum;
        private CheckBox chkVersionUsed;
        private TextBox txtVersionName;
        private CheckBox chkCalculatorResult;
        private CheckBox chkTitle;
        private CheckBox chkExpression;
        private Button btnExpre;
        private CheckBox chkLockExpression;
        private TextBox txtExcelPwd;
        private CheckBox chkLockedCell;
        private ComboBox cmbTemplateDirectory;
        private Button btnPreview;
        private CheckedListBox clstFillRoles;
        private TreeView tvwFillDepartMent;
        private CheckBox chkFillRoles;
        private Label lblPart;
        private CheckBox chkFillDepartMent;
        private Label lblUnits;
        private Button btnAd;
        private CheckBox chkViewRoles;
        private Label lblSe;
        private CheckBox chkViewDepartMent;
        private Label lblSele;
        private ListView lvwExpression;
        private TreeView tvwViewDepartment;
        private CheckedListBox clstViewRoles;
        private GroupBox grpDeviser;
        private GroupBox grpSave;
        private GroupBox grpLength;
        private GroupBox grpAspect;
        private GroupBox grpHf;
        private GroupBox grpIE;
        private TextBox txtLeft;
        private TextBox txtPageFoot;
        private TextBox txtPangHead;
        private CheckBox chkSaveData;
        private CheckBox chkWeb;
        private CheckBox chkSaveXls;
        private RadioButton radCustom;
        private RadioButton radDefault;
        private Label lblDown;
        private Label lblRight;
        private Label lblUp;
        private Label lblLeft;
        private TextBox txtDown;
        private TextBox txtRight;
        private TextBox txtUp;
        private RadioButton radLce;
        private RadioButton radPortrait;
        private Label lblHander;
        private Label lblFooter;
        private Button btnVsop;
        private GroupBox grpIndex;
        private RadioButton radGut;
        private RadioButton radInput;
        private RadioButton radIndexDefault;
        private CheckBox chkAmend;
        private CheckBox chkConfirm;
        private CheckBox chkProtectWorkSheet;
        private DataGridView dataGridViewIndex;
        private ListBox lstBoard;
        private RadioButton rbFinancialMonth;
        private RadioButton rbNatureMonth;
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private Button btnt_Choose;
        private TextBox txtAssortReport;
        private CheckBox chk_fillerCanDelete;
        private CheckBox chk_fillerCanModify;
        private Hashtable tableCheck = new Hashtable();
        private Hashtable tableWrite = new Hashtable();

        #endregion
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public frmCreateTemplateDialog()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // A new template starts on the first period, which ShowTemplateInfo replaces when editing.
            cboTime.SelectedIndex = 0;
        }

        /// <summary>
        /// isCreate turns on the name and number check in ValidateTemplateInfo2.
        /// </summary>
        public frmCreateTemplateDialog(bool isCreate)
            : this()
        {
            m_isCreate = isCreate;
        }
        /// <summary>
        /// strExcelFile is the workbook path: its bytes go into a new template, and its file name
        /// becomes the default template name.
        /// </summary>
        public frmCreateTemplateDialog(bool isCreate, string strExcelFile)
            : this()
        {
            m_isCreate = isCreate;
            m_strExcelFile = strExcelFile;
        }

        public frmCreateTemplateDialog(string strExcelFile)
            : this()
        {
            m_strExcelFile = strExcelFile;
        }

        private void checkBox4_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            Hashtable temtableWrite = tableWrite;
            Hashtable tempTableCheck = tableCheck;
            // The empty and per-user duplicate checks run first. ValidateTemplateInfo2 builds a
            // template, so it runs only after they pass.
            ArrayList alreports = getReports();

            bool validateTemplateInfo = ValidateTemplateInfo(alreports);

            if (!validateTemplateInfo) return;

            if (!ValidateTemplateInfo2()) return;

            ExcelTemplate nTemplate = CreateTempalte();

            nTemplate.FillerCanModify = Convert.ToInt32(chk_fillerCanModify.Checked);
            nTemplate.FillerCanDelete = Convert.ToInt32(chk_fillerCanDelete.Checked);

            // Both tables are filled only by the advanced-rights dialogs. When they are empty,
            // createRepacl gives fill roles Dbc, Dbu and Dbd of 1 and view roles Dbr1 = 0.
            m_oRepAcls = GenPriorityInfo(temtableWrite, tempTableCheck);
            if (m_oRepAcls != null)
            {
                // The ACL list is rebuilt from the ticked roles each time, so a role unticked in
                // the dialog loses its rights.
                nTemplate.RepACLList.Clear();
                foreach (RepACL repacl in m_oRepAcls)
                {
                    nTemplate.RepACLList.Add(repacl);
                }
            }

            // Only an edited template is saved here. A new one is kept in m_oCurrentEditTemplate
            // for getExcelTemplate to return to the caller.
            if (m_oCurrentEditTemplate != null)
            {
                m_oCurrentEditTemplate = nTemplate;

                m_oCurrentEditTemplate.SaveToDatabase();
            }
            else
            {
                m_oCurrentEditTemplate = nTemplate;
            }

            // Ends the modal loop even while the working dialog of the save has disabled this
            // form (Mono ignores Close on a disabled form).
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// 产生填报权限信息
        /// </summary>
        /// <param name="htWritePriority"></param>
        /// <param name="htViewPriority"></param>
        /// <returns></returns>
        private ArrayList GenPriorityInfo(Hashtable htWritePriority, Hashtable htViewPriority)
        {
            ArrayList repaclList = new ArrayList();

            ArrayList writeAll = new ArrayList();

            for (int i = 0; i < clstFillRoles.CheckedItems.Count; i++)
            {
                string roleNameAndDeptName = (string)clstFillRoles.CheckedItems[i];

                foreach (DictionaryEntry entry in htWritePriority)
                {
                    // Keys are grid cells whose Value holds the "dept--role" text. The value is a
                    // list of three bools for Dbc, Dbu and Dbd.
                    if (((DataGridViewCell)entry.Key).Value.Equals(roleNameAndDeptName))
                    {
                        writeAll = (ArrayList)entry.Value;
                        break;
                    }
                }

                rightType = true;
                RepACL repacl = createRepacl(roleNameAndDeptName, rightType, null, writeAll);

                repaclList.Add(repacl);
            }

            for (int i = 0; i < clstViewRoles.CheckedItems.Count; i++)
            {
                string roleNameAndDeptName = (string)clstViewRoles.CheckedItems[i];
                rightType = false;
                // Keyed by the role text. A missing entry gives null, which createRepacl maps to
                // Dbr1 = 0.
                string authorizationType = (string)htViewPriority[roleNameAndDeptName];
                RepACL repacl = createRepacl(roleNameAndDeptName, rightType, authorizationType, null);
                repaclList.Add(repacl);
            }

            return repaclList;
        }
        /// <summary>
        /// 验证模板信息2.0
        /// </summary>
        /// <returns>true:没有错误信息 false：表示存在错误信息</returns>
        private bool ValidateTemplateInfo2()
        {
            // In edit mode CreateTempalte hands back m_oCurrentEditTemplate itself. This check
            // therefore already writes the form values onto the template being edited, even when
            // it then fails.
            ExcelTemplate changeToTemp = CreateTempalte();
            changeToTemp.FillerCanModify = Convert.ToInt32(chk_fillerCanModify.Checked);
            changeToTemp.FillerCanDelete = Convert.ToInt32(chk_fillerCanDelete.Checked);
            bool isIn = true;

            string newName = txtTemplateName.Text.ToString().Trim();
            string newNo = txtTemplateNo.Text.ToString().Trim();
            // Runs only when creating. ValidateTemplateInfo compares against the current user's
            // reports, while these calls go through ExcelTemplate. The number is checked only when
            // the name passes, so at most one message appears.
            if ((changeToTemp.isNameExistInRept(newName) == true) && m_isCreate == true)
            {
                MessageBox.Show(this, "系统已存在其他用户建立的同名模板！", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                isIn = false;
            }
            else
            {
                if ((changeToTemp.isNoExistInRept(newNo) == true) && m_isCreate == true)
                {
                    MessageBox.Show(this, "系统已存在其他用户建立的同编号模板！", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    isIn = false;
                }
            }
            return isIn;
        }
        /// <summary>
        /// 验证模板信息
        /// </summary>
        /// <param name="alreports"></param>
        /// <returns>true:没有错误信息 false：表示存在错误信息</returns>
        private bool ValidateTemplateInfo(ArrayList alreports)
        {
            bool result = true;


            if (txtTemplateNo.Text == "")
            {
                MessageBox.Show("模版编号不能为空，请输入模版编号!", " 提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                txtTemplateNo.Focus();
                result = false;
                return result;
            }
            for (int i = 0; i < alreports.Count; i++)
            {
                Report report = (Report)alreports[i];
                // Numbers compare case-insensitively against the trimmed input. Names below
                // compare case-sensitively.
                if (report.DbRepNo.ToLower().Equals(txtTemplateNo.Text.Trim().ToLower()))
                {


                    if (m_oCurrentEditTemplate != null)
                    {
                        // Removing "." + version from the template ID gives the value compared
                        // with report.Id. For example, ID "12.3" with version 3 gives "12". A
                        // match on the edited template's own report is not treated as a duplicate.
                        if (!report.Id.ToString().Equals(m_oCurrentEditTemplate.TemplateID.Replace("." + m_oCurrentEditTemplate.TemplateVersion, "")))
                        {
                            MessageBox.Show("该模版编号已存在，请重新输入模版编号!", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            result = false;
                            return result;
                        }
                    }
                    else
                    {
                        MessageBox.Show("该模版编号已存在，请重新输入模版编号!", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        result = false;
                        return result;
                    }
                }
            }

            if (txtTemplateName.Text == "")
            {
                MessageBox.Show("模版名称不能为空，请输入模版名称!", " 提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                txtTemplateName.Focus();
                result = false;
                return result;
            }
            for (int i = 0; i < alreports.Count; i++)
            {
                Report report = (Report)alreports[i];
                if (report.DbRepName.Equals(txtTemplateName.Text.Trim()))
                {


                    if (m_oCurrentEditTemplate != null)
                    {
                        if (!report.Id.ToString().Equals(m_oCurrentEditTemplate.TemplateID.Replace("." + m_oCurrentEditTemplate.TemplateVersion, "")))
                        {
                            MessageBox.Show("该模版名称已存在，请重新输入模版名称!", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            result = false;
                            return result;
                        }
                    }
                    else
                    {
                        MessageBox.Show("该模版名称已存在，请重新输入模版名称!", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        result = false;
                        return result;
                    }

                }
            }


            if (txtVersionName.Text == "")
            {
                MessageBox.Show("模版版本不能为空，请输入版本!", " 提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                txtVersionName.Focus();
                result = false;
                return result;
            }
            // Runs only in edit mode and only against the edited template's own report. An
            // identical version name passes, but one differing only in case is rejected: with "V1"
            // stored, "v1" fails and "V1" passes.
            for (int i = 0; i < alreports.Count; i++)
            {
                Report report = (Report)alreports[i];
                if (m_oCurrentEditTemplate != null)
                {
                    if (report.Id.ToString().Equals(m_oCurrentEditTemplate.TemplateID.Replace("." + m_oCurrentEditTemplate.TemplateVersion, "")))
                    {
                        for (int j = 0; j < report.RepTmps.Count; j++)
                        {
                            RepTmp reptmp = (RepTmp)report.RepTmps[j];
                            if (!reptmp.DbVerName.Equals(txtVersionName.Text.Trim()))
                            {
                                if (reptmp.DbVerName.ToLower().Equals(txtVersionName.Text.Trim().ToLower()))
                                {
                                    MessageBox.Show("该版本已存在，请重新输入版本!", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    result = false;
                                    return result;
                                }
                            }
                        }
                    }
                }
            }


            //从简化的角度出发，如果条件不满足，则弹出对话框
            if (clstFillRoles.CheckedItems.Count == 0 && chkOnlyQuery.Checked == false)
            {
                // Reached only when no fill role is ticked and the template is not query-only. A
                // query-only template needs neither fill nor view roles.
                MessageBox.Show("您未选择填报角色，请先选择再保存!", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                result = false;
                return result;
            }

            if (clstViewRoles.CheckedItems.Count == 0 && chkOnlyQuery.Checked == false)
            {
                MessageBox.Show("您未选择查阅角色，将没有人能查阅用本模版填写的报表!", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                result = false;
                return result;
            }
            return result;
        }
        /// <summary>
        /// 生成Repacl对象
        /// </summary>
        /// <param name="roleNameAndDeptName"></param>
        /// <param name="rightType"></param>
        /// <param name="authorizationType"></param>
        /// <param name="all"></param>
        /// <returns></returns>
        private RepACL createRepacl(string roleNameAndDeptName, bool rightType, string authorizationType, ArrayList all)
        {
            RepACL repacl = new RepACL();
            ArrayList jobs = new ArrayList();
            // If the department, role or job is not found, the freshly created empty objects stay
            // in place, and the ACL gets the empty Job.
            Department department = new Department();
            Role role = new Role();
            Job job = new Job();

            // Role items are built as dept + "--" + role, so splitting on '-' gives three parts
            // with an empty middle one. For example, "Sales--Clerk" becomes ["Sales", "",
            // "Clerk"], which is why index 0 is the department and index 2 is the role.
            string[] deptNameAndRoleName = roleNameAndDeptName.Split('-');

            //根据部门名称获得部门ID
            for (int j = 0; j < m_oDepatements.Count; j++)
            {
                if (((Department)m_oDepatements[j]).DbDeptName.Equals(deptNameAndRoleName[0]))
                {
                    department = (Department)m_oDepatements[j];
                    break;
                }
            }

            //根据角色名称获得角色对象
            for (int j = 0; j < department.Roles.Count; j++)
            {
                Role rr = (Role)department.Roles[j];
                if (rr.DbroleName.Equals(deptNameAndRoleName[2]))
                {
                    role = rr;
                    break;
                }
            }

            //根据部门id，角色id获得岗位对象
            jobs = getJobs();
            for (int j = 0; j < jobs.Count; j++)
            {
                Job jj = (Job)jobs[j];
                if (jj.DbDeptId.Equals(department.Id) && jj.DbroleId == role.Id)
                {
                    job = jj;
                    break;
                }
            }

            //设置权限对象中相关信息

            repacl.job = job;

            if (rightType == false)
            {
                // View rights are type 2 and fill rights type 1. getAllWriteRight and
                // ShowTemplateInfo rely on these codes.
                repacl.DbauthType = 2;
                if (authorizationType != null)
                {
                    // The labels map to Dbr1 values 0 to 5 in this order. A label not listed
                    // leaves Dbr1 at its default.
                    if (authorizationType.Equals("全部"))
                        repacl.Dbr1 = 0;
                    if (authorizationType.Equals("本部门填报的"))
                        repacl.Dbr1 = 1;
                    if (authorizationType.Equals("本分支机构填报的"))
                        repacl.Dbr1 = 2;
                    if (authorizationType.Equals("本人填报的"))
                        repacl.Dbr1 = 3;
                    if (authorizationType.Equals("本人下属填报的"))
                        repacl.Dbr1 = 4;
                    if (authorizationType.Equals("本人上级填报的"))
                        repacl.Dbr1 = 5;
                }
                else
                {
                    repacl.Dbr1 = 0;
                }

            }
            else if (rightType == true)
            {
                repacl.DbauthType = 1;
                if (all != null && all.Count != 0)
                {
                    // Items 0, 1 and 2 of the list go to Dbc, Dbu and Dbd, so the list must hold
                    // at least three bools.
                    repacl.Dbc = Convert.ToInt16((bool)all[0]);
                    repacl.Dbu = Convert.ToInt16((bool)all[1]);
                    repacl.Dbd = Convert.ToInt16((bool)all[2]);
                }
                else
                {
                    // With no advanced settings, a fill role gets all three flags set.
                    repacl.Dbc = 1;
                    repacl.Dbd = 1;
                    repacl.Dbu = 1;
                }
            }
            return repacl;
        }

        /// <summary>
        /// 创建模板对象
        /// </summary>
        /// <returns>创建成功的模板</returns>
        private ExcelTemplate CreateTempalte()
        {

            // A new template starts at version 1; an edited one keeps its version.
            int iVersion = 1;

            //excel文件地址
            string strExcelFile = txtTemplateName.Text;
            byte[] binaryExcelFile = null;
            //加载文件
            if (!m_strExcelFile.Equals(""))
            {
                // The workbook bytes are read only when a file path was given, and they are used
                // only when building a new template.
                binaryExcelFile = FileUtil.ReadBinaryData(m_strExcelFile);
            }



            ExcelTemplate excelTemplate = null;
            structTemplateType templateType;
            structExcelTemplatePrintSetting printSetting;
            structExcelSetting excelSetting;

            if (m_oCurrentEditTemplate == null)//新建模板
            {
                excelTemplate = new ExcelTemplate(strExcelFile, binaryExcelFile);

                printSetting = new structExcelTemplatePrintSetting();

                templateType = new structTemplateType();

                excelSetting = new structExcelSetting();
            }
            else//修改模板
            {
                // Editing reuses the same object, so every assignment below changes
                // m_oCurrentEditTemplate directly.
                excelTemplate = m_oCurrentEditTemplate;

                templateType = m_oCurrentEditTemplate.TemplateType;

                printSetting = m_oCurrentEditTemplate.PrintSetting;

                iVersion = m_oCurrentEditTemplate.TemplateVersion;
            }

            //模板类型

            templateType.QueryTypeOnly = chkOnlyQuery.Checked;

            if (radCard.Checked)
            {
                // Card templates get a fixed period, and grpTime stays disabled while radCard is
                // checked.
                templateType.StatPeriod = enumStatPeriod.ENUM_STAT_PERIOD_OFFTEN;
            }
            else
            {
                // The cast relies on cboTime's items being in enumStatPeriod order. Reordering the
                // items in the designer changes the stored period.
                templateType.StatPeriod = (enumStatPeriod)cboTime.SelectedIndex;
                // Only these four periods carry a month-method choice; given the order above, they
                // are cboTime indices 1 to 4 (year, half year, quarter, month). Those are the
                // indices where cboTime_SelectedIndexChanged shows the two radio buttons. After
                // both assignments, the method is ACCOUNG only when rbFinancialMonth is checked.
                if (
                    templateType.StatPeriod == enumStatPeriod.ENUM_STAT_PERIOD_MONTH ||
                    templateType.StatPeriod == enumStatPeriod.ENUM_STAT_PERIOD_HALFYEAR ||
                    templateType.StatPeriod == enumStatPeriod.ENUM_STAT_PERIOD_QUARTER ||
                    templateType.StatPeriod == enumStatPeriod.ENUM_STAT_PERIOD_YEAR
                    )
                {
                    templateType.StatMethod = rbNatureMonth.Checked ? enumStatMethod.ENUM_STAT_METHOD_NATURE : enumStatMethod.ENUM_STAT_METHOD_ACCOUNG;
                    templateType.StatMethod = rbFinancialMonth.Checked ? enumStatMethod.ENUM_STAT_METHOD_ACCOUNG : enumStatMethod.ENUM_STAT_METHOD_NATURE;
                }
                else
                {
                    templateType.StatMethod = enumStatMethod.ENUM_STAT_METHOD_NATURE;
                }
            }

            // ShowTemplateInfo uses the same radio-to-type pairing when loading, so the two places
            // must change together.
            if (radCard.Checked) templateType.TemplateType = enumTemplateType.ENUM_TEMPLATE_TYPE_UNIT;
            if (radDebt.Checked) templateType.TemplateType = enumTemplateType.ENUM_TEMPLATE_TYPE_STAT;
            if (radStat.Checked) templateType.TemplateType = enumTemplateType.ENUM_TEMPLATE_TYPE_LEDGER;

            templateType.TemplateDirectory = this.txtAssortReport.Text.Trim();


            //打印相关设置=============================
            if (printSetting.UserDefinedForIEPrinting = radDefault.Checked)
            {
                printSetting.Header = null;
                printSetting.Footer = null;
                printSetting.lSpace = Convert.ToDecimal(null);
                printSetting.rSpace = Convert.ToDecimal(null);
                printSetting.tSpace = Convert.ToDecimal(null);
                printSetting.bSpace = Convert.ToDecimal(null);
                printSetting.PrintDerector = Convert.ToBoolean(null);
            }
            else
            {
                printSetting.Header = txtPangHead.Text;
                printSetting.Footer = txtPageFoot.Text;
                // The margin boxes accept only digit keys (see OnlyNumberEnter), and their text is
                // read as a decimal here.
                printSetting.lSpace = Convert.ToDecimal(txtLeft.Text);
                printSetting.rSpace = Convert.ToDecimal(txtRight.Text);
                printSetting.tSpace = Convert.ToDecimal(txtUp.Text);
                printSetting.bSpace = Convert.ToDecimal(txtDown.Text);
                printSetting.PrintDerector = radPortrait.Checked;
            }
            //==========================================

            excelTemplate.TemplateNo = this.txtTemplateNo.Text;
            excelTemplate.TemplateName = this.txtTemplateName.Text;
            excelTemplate.TemplateType = templateType;
            excelTemplate.TemplateVersion = iVersion;
            excelTemplate.TemplateVersionName = this.txtVersionName.Text;




            //保护设置,
            excelSetting.ExcelCalculatorResultProtected =
                !this.chkCalculatorResult.Checked;
            // The check boxes say what may be changed, so each flag, like the one above, is stored
            // inverted. ShowTemplateInfo inverts them again when loading.
            excelSetting.ExcelFormulasProtected = !this.chkExpression.Checked;
            excelSetting.ExcelPassword = this.txtExcelPwd.Text;
            excelSetting.IsProtected = this.chkProtectWorkSheet.Checked;
            excelSetting.RangeSelectedAble = !this.chkLockedCell.Checked;
            excelSetting.RangeTitleProtected = !this.chkTitle.Checked;
            excelSetting.SaveData = this.chkSaveData.Checked;
            excelSetting.SaveXLSFile = this.chkSaveXls.Checked;
            excelSetting.ShowConfirmDialog = this.chkConfirm.Checked;

            excelTemplate.LockStatus = this.chkLockExpression.Checked;
            excelTemplate.PrintSetting = printSetting;
            excelTemplate.ExcelSetting = excelSetting;
            excelTemplate.UsingStatus = this.chkVersionUsed.Checked;
            // CreateTime is reset on every call, edits included.
            excelTemplate.CreateTime = System.DateTime.Now;
            excelTemplate.RefFileName = m_strExcelFile;
            return excelTemplate;
        }

        private void bTable_FormClosed(object sender,
            System.Windows.Forms.FormClosedEventArgs e)
        {

        }

        private void cbUse_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, GlobalVariable.ExcelSightHelp, GlobalVariable.getHelpAdd("新建模版"));
        }

        private void tbNum_TextChanged(object sender, EventArgs e)
        {

        }

        private void treeView1_AfterSelect(object sender,
                                          System.Windows.Forms.TreeViewEventArgs e)
        {
            tvwViewDepartment.ExpandAll();
        }

        /// <summary>
        /// 在选择查阅和填报时，处理激活的选项卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chkOnlyQuery.Checked)
            {
                if (tabCl.Controls.Contains(tabPageViewPriority))
                {
                    tabCl.Controls.Remove(tabPageViewPriority);
                    tabCl.Refresh();
                }
            }
            else
            {
                if (!tabCl.Controls.Contains(tabPageViewPriority))
                {
                    // The version tab is taken out and put back so the view tab returns ahead of
                    // it. The advanced and index tabs are removed on load, so the order becomes
                    // basic, fill, view, version.
                    tabCl.Controls.Remove(this.tabPageVersion);
                    tabCl.Controls.Add(this.tabPageViewPriority);
                    tabCl.Controls.Add(this.tabPageVersion);
                    tabCl.Refresh();
                }
            }
        }

        private void rad2_CheckedChanged(object sender, EventArgs e)
        {
            grpTime.Enabled = true;

        }

        private void rad3_CheckedChanged(object sender, EventArgs e)
        {
            grpTime.Enabled = true;

        }

        private void rad1_CheckedChanged(object sender, EventArgs e)
        {
            grpTime.Enabled = false;
        }

        private void radCustom_CheckedChanged(object sender, EventArgs e)
        {
            this.grpHf.Enabled = true;
            this.grpLength.Enabled = true;
            this.grpAspect.Enabled = true;
        }

        private void radDefault_CheckedChanged(object sender, EventArgs e)
        {
            this.grpHf.Enabled = false;
            this.grpLength.Enabled = false;
            this.grpAspect.Enabled = false;
        }

        private void cboTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboTime.SelectedIndex == 1 || cboTime.SelectedIndex == 2 || cboTime.SelectedIndex == 3 || cboTime.SelectedIndex == 4)
            {
                this.rbNatureMonth.Visible = true;
                this.rbFinancialMonth.Visible = true;
            }
            else
            {
                this.rbNatureMonth.Visible = false;
                this.rbFinancialMonth.Visible = false;
            }
        }

        /// <summary>
        /// Shows the dialog modally for a new template. Returns null when the dialog closes without
        /// a successful OK; otherwise returns the built template, which is not saved here.
        /// </summary>
        internal ExcelTemplate getExcelTemplate()
        {
            EntityUtilites entityUtilites = EntityUtilites.getInstance();
            IList templateDir = entityUtilites.getExistTemplateDirectory(null);

            m_oDepatements = getDepartments(null);

            fillTreeView(tvwViewDepartment, m_oDepatements);
            fillTreeView(tvwFillDepartMent, m_oDepatements);
            this.ShowDialog();
            return m_oCurrentEditTemplate;
        }

        private void frmCreateTemplateDialog_Load(object sender, EventArgs e)
        {
            // With these tabs removed, their controls keep their designer values unless
            // ShowTemplateInfo sets them; radIndexDefault, for example, stays checked.
            tabCl.TabPages.Remove(tabPageAdvance);
            //创建界面中禁用
            tabCl.TabPages.Remove(tabPageIndex);

            if (m_strExcelFile != null && !m_strExcelFile.Equals(""))
            {
                FileInfo fileInfo = new FileInfo(m_strExcelFile);
                // Strips the extension from the file name. For example, "D:\t\Budget.xls" has Name
                // "Budget.xls" and Extension ".xls", giving "Budget".
                txtTemplateName.Text = fileInfo.Name.Replace(fileInfo.Extension, "");
            }




        }

        /// <summary>
        /// Nodes are appended, not replaced, so each tree is filled once per dialog. Only
        /// departments with a null DbSuperDept become roots, so a department whose parent is
        /// missing from the list never appears.
        /// </summary>
        private void fillTreeView(TreeView treeView, IList oDepatements)
        {
            IList rootDepartmens = getRootDepartment(oDepatements);

            foreach (Department dp in rootDepartmens)
            {
                TreeNode node = new TreeNode();
                node.Text = dp.DbDeptName;
                node.Tag = dp;
                treeView.Nodes.Add(node);
            }

            foreach (TreeNode node in treeView.Nodes)
            {
                FillTreeNode(node, oDepatements);
            }
            treeView.ExpandAll();
        }

        /// <summary>
        /// Recurses once per tree level. Each node's Tag holds its Department for CheckDepartment,
        /// and its text is the name that getDepartmentbyName matches.
        /// </summary>
        private void FillTreeNode(TreeNode tn, IList oDepartments)
        {
            if (tn != null && tn.Tag != null)
            {
                if (tn.Tag is Department)
                {
                    Department dp = (Department)tn.Tag;
                    IList childDepList = getChildDepartment(oDepartments, dp.Id);

                    if (childDepList != null && childDepList.Count != 0)
                    {
                        foreach (Department dpChild in childDepList)
                        {
                            TreeNode node = new TreeNode();
                            node.Text = dpChild.DbDeptName;
                            node.Tag = dpChild;
                            tn.Nodes.Add(node);
                        }

                        foreach (TreeNode node in tn.Nodes)
                        {
                            FillTreeNode(node, oDepartments);
                        }
                    }
                }
            }
        }

        private IList getRootDepartment(IList oDepatements)
        {
            ArrayList oRootDepList = new ArrayList();

            if (oDepatements != null)
            {
                foreach (Department department in oDepatements)
                {
                    if (department.DbSuperDept == null)
                    {
                        oRootDepList.Add(department);
                    }
                }
            }

            return oRootDepList;
        }

        private IList getChildDepartment(IList oDepatements, string strDepartmentID)
        {
            ArrayList oRootDepList = new ArrayList();

            if (oDepatements != null)
            {
                foreach (Department department in oDepatements)
                {
                    if (department.DbSuperDept != null)
                    {
                        if (department.DbSuperDept.Equals(strDepartmentID))
                        {
                            oRootDepList.Add(department);
                        }
                    }
                }
            }

            return oRootDepList;
        }

        /// <summary>
        /// 查询部门根据部门id
        /// 不传入参数时，查询所有部门
        /// 传入参数时查询子部门
        /// </summary>
        /// <param name="departmentId">上级部门编号</param>
        /// <returns>找到的部门列表</returns>
        private ArrayList getDepartments(string departmentId)
        {


            ArrayList depts = new ArrayList();
            // This also leaves the unfiltered list in m_oDepatements until the caller stores the
            // returned list. Departments with DbisOuter == 1 are left out of the result.
            m_oEntityUtilitesObject = EntityUtilites.getInstance();
            m_oDepatements = m_oEntityUtilitesObject.getDepartment(departmentId);
            foreach (Department department in m_oDepatements)
            {
                if (department.DbisOuter != 1)
                    depts.Add(department);
            }

            return depts;


        }

        /// <summary>
        /// Loads the template by ID and shows the dialog only when it is found. Otherwise only an
        /// error message is shown.
        /// </summary>
        internal void ShowTemplateInfo(string SelectedTemplateID)
        {
            TemplateMan templateMan = TemplateMan.getInstance();//从数据库中读取对应模板
            ExcelTemplate oTemplate = templateMan.getTemplate(SelectedTemplateID);
            if (oTemplate != null)
            {
                ShowTemplateInfo(oTemplate);
                this.ShowDialog();
            }
            else
                MessageBox.Show("加载模板出错！", "提示", MessageBoxButtons.OK);
        }


        /// <summary>
        /// 模板属性对话窗口显示模板信息
        /// </summary>
        /// <param name="oTemplate">要显示的模板</param>
        private void ShowTemplateInfo(ExcelTemplate oTemplate)
        {

            m_oCurrentEditTemplate = oTemplate;

            m_oDepatements = getDepartments(null);

            fillTreeView(tvwViewDepartment, m_oDepatements);
            fillTreeView(tvwFillDepartMent, m_oDepatements);

            #region 显示编辑模板基本内容===============
            this.txtTemplateNo.Text = oTemplate.TemplateNo;

            this.txtTemplateName.Text = oTemplate.TemplateName;

            this.txtAssortReport.Text = oTemplate.TemplateType.TemplateDirectory;

            this.chkOnlyQuery.Checked = oTemplate.TemplateType.QueryTypeOnly;



            this.radCard.Checked =
                oTemplate.TemplateType.TemplateType == enumTemplateType.ENUM_TEMPLATE_TYPE_UNIT;
            this.radDebt.Checked =
                oTemplate.TemplateType.TemplateType == enumTemplateType.ENUM_TEMPLATE_TYPE_STAT;
            this.radStat.Checked =
                oTemplate.TemplateType.TemplateType == enumTemplateType.ENUM_TEMPLATE_TYPE_LEDGER;

            this.cboTime.SelectedIndex = Convert.ToInt32(oTemplate.TemplateType.StatPeriod);

            this.rbNatureMonth.Checked =
                oTemplate.TemplateType.StatMethod == enumStatMethod.ENUM_STAT_METHOD_NATURE;
            this.rbFinancialMonth.Checked =
                oTemplate.TemplateType.StatMethod == enumStatMethod.ENUM_STAT_METHOD_ACCOUNG;
            // The flags are stored as 1 or 0 (Convert.ToInt32 of a bool), and any value other than
            // 1 shows unchecked.
            chk_fillerCanDelete.Checked = oTemplate.FillerCanDelete == 1 ? true : false;
            chk_fillerCanModify.Checked = oTemplate.FillerCanModify == 1 ? true : false;
            #endregion


            #region  显示权限设置===================
            //显示填报权限
            if (oTemplate.RepACLList != null)
            {
                // Passing 2 drops the view rights and keeps the fill rights.
                ArrayList alRepaclsList = getAllWriteRight(oTemplate.RepACLList, 2);
                ArrayList alAll = getAllWrite(alRepaclsList);
                foreach (object o in alAll)
                {
                    RepACL oRepacl = (RepACL)o;
                    if (oRepacl.job != null)
                    {
                        // Checking the node fires AfterCheck, which adds that department's
                        // "dept--role" items to clstFillRoles. CheckJob below can only tick an
                        // item once it is in the list, so this call must come first.
                        CheckDepartment(tvwFillDepartMent, oRepacl.job.DbDeptId);//将mRepaclList里的部门前的复选框打上对勾
                        CheckJob(clstFillRoles, oRepacl.job);                    //将mRepaclList里的角色前的复选框打上对勾
                    }
                }
            }

            //显示查阅权限
            if (oTemplate.RepACLList != null)
            {
                // Passing 1 drops the fill rights and keeps the view rights.
                ArrayList alRepaclsList = getAllWriteRight(oTemplate.RepACLList, 1);
                ArrayList alAll = getAllWrite(alRepaclsList);
                foreach (object o in alAll)
                {
                    RepACL oRepacl = (RepACL)o;
                    CheckDepartment(tvwViewDepartment, oRepacl.job.DbDeptId);//将mRepaclList里的部门前的复选框打上对勾
                    CheckJob(clstViewRoles, oRepacl.job);                    //将mRepaclList里的角色前的复选框打上对勾
                }
            }
            #endregion


            #region 显示编辑模板版本设置====================

            this.txtVersionName.Text = oTemplate.TemplateVersionName;

            this.chkVersionUsed.Checked = oTemplate.UsingStatus;

            #endregion

            #region 显示编辑模板保护设置=====================

            // The stored flags say what is protected and the boxes say what may change, hence the
            // negations.
            this.chkExpression.Checked = !oTemplate.ExcelSetting.ExcelFormulasProtected;

            this.chkTitle.Checked = !oTemplate.ExcelSetting.RangeTitleProtected;

            this.chkCalculatorResult.Checked = !oTemplate.ExcelSetting.ExcelCalculatorResultProtected;

            this.chkLockedCell.Checked = !oTemplate.ExcelSetting.RangeSelectedAble;

            this.txtExcelPwd.Text = oTemplate.ExcelSetting.ExcelPassword;

            if (this.chkLockExpression.Checked)
            {
                this.btnExpre.Enabled = true;
            }
            else
                this.btnExpre.Enabled = false;

            #endregion

            #region 显示编辑模板高级设置
            this.radDefault.Checked = oTemplate.PrintSetting.UserDefinedForIEPrinting;

            this.radCustom.Checked = !oTemplate.PrintSetting.UserDefinedForIEPrinting;

            this.txtPangHead.Text = oTemplate.PrintSetting.Header;

            this.txtPageFoot.Text = oTemplate.PrintSetting.Footer;
            this.radPortrait.Checked = oTemplate.PrintSetting.PrintDerector;

            this.radLce.Checked = !oTemplate.PrintSetting.PrintDerector;

            this.txtLeft.Text = Convert.ToString(oTemplate.PrintSetting.lSpace);

            this.txtRight.Text = Convert.ToString(oTemplate.PrintSetting.rSpace);

            this.txtDown.Text = Convert.ToString(oTemplate.PrintSetting.bSpace);

            this.txtUp.Text = Convert.ToString(oTemplate.PrintSetting.tSpace);
            this.chkSaveXls.Checked = oTemplate.ExcelSetting.SaveXLSFile;


            this.chkProtectWorkSheet.Checked = oTemplate.ExcelSetting.IsProtected;


            this.chkSaveData.Checked = oTemplate.ExcelSetting.SaveData;

            this.chkConfirm.Checked = oTemplate.ExcelSetting.ShowConfirmDialog;




            #endregion
            #region 显示编辑模板索引项
            // Grows the grid to at least one row per definition item. Columns 1 and 2 get the
            // table and field names; column 0 is the check box.
            if (oTemplate.DefItemList.Count != 0 && oTemplate.DefItemList != null)
            {
                if (dataGridViewIndex.Rows.Count < oTemplate.DefItemList.Count)
                {
                    dataGridViewIndex.Rows.Add(oTemplate.DefItemList.Count - dataGridViewIndex.Rows.Count);
                }
                for (int i = 0; i < oTemplate.DefItemList.Count; i++)
                {
                    fillRowbyDataFild(dataGridViewIndex.Rows[i], (ExcelTempDefItem)oTemplate.DefItemList[i]);
                }
            }
            #endregion

            if (chkLockExpression.Checked)
            {
                this.dataGridViewIndex.Enabled = true;
            }
            // The grid ends up enabled only when chkLockExpression is checked and neither
            // radIndexDefault nor radInput is.
            if (this.radIndexDefault.Checked || this.radInput.Checked)
            {
                this.dataGridViewIndex.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps the entries whose DbauthType differs from j, so j names the type to drop. Passing
        /// 2 keeps fill rights (type 1); passing 1 keeps view rights (type 2).
        /// </summary>
        private ArrayList getAllWriteRight(IList<RepACL> iList, int j)
        {
            ArrayList alList = new ArrayList();
            for (int i = 0; i < iList.Count; i++)
            {
                RepACL repacl = iList[i];
                if (repacl.DbauthType != j)
                    alList.Add(repacl);
            }
            return alList;
        }

        /// <summary>
        /// Removes an entry when a later one has the same DbauthType and job Id, so the last
        /// occurrence stays. The passed list is changed in place and returned. Every entry needs a
        /// non-null job, since job.Id is read.
        /// </summary>
        private ArrayList getAllWrite(ArrayList alist)
        {
            for (int i = 0; i < alist.Count; i++)
            {
                RepACL temp = (RepACL)alist[i];
                for (int j = i + 1; j < alist.Count; j++)
                {
                    RepACL tempj = (RepACL)alist[j];
                    if (temp.DbauthType == tempj.DbauthType && temp.job.Id == tempj.job.Id)
                    {
                        alist.Remove(temp);
                        break;
                    }
                }
            }

            return alist;
        }

        #region 显示编辑窗体
        /// <summary>
        /// Searches level by level: this level is checked first, and every subtree is searched only
        /// if nothing here matched. Checking a node fires AfterCheck, which fills the role list.
        /// </summary>
        private void CheckDepartment(TreeView tvTarget, string strDepartmentID)
        {
            if (tvTarget.Nodes.Count != 0)
            {
                bool found = false;
                foreach (object o in tvTarget.Nodes)
                {
                    TreeNode tn = (TreeNode)o;
                    if (tn.Tag is Department)
                    {
                        Department oDepartment = (Department)tn.Tag;
                        if (oDepartment.Id.Equals(strDepartmentID))
                        {
                            tn.Checked = true;
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    foreach (object o in tvTarget.Nodes)
                    {
                        TreeNode tn = (TreeNode)o;
                        CheckDepartment(strDepartmentID, tn);
                    }
                }
            }
        }

        private void CheckDepartment(string strDepartmentID, TreeNode tnParent)
        {
            if (tnParent.Nodes.Count != 0)
            {
                bool found = false;
                foreach (object o in tnParent.Nodes)
                {
                    TreeNode tn = (TreeNode)o;
                    if (tn.Tag is Department)
                    {
                        Department oDepartment = (Department)tn.Tag;
                        if (oDepartment.Id.Equals(strDepartmentID))
                        {
                            tn.Checked = true;
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    foreach (object o in tnParent.Nodes)
                    {
                        TreeNode tn = (TreeNode)o;
                        CheckDepartment(strDepartmentID, tn);
                    }
                }
            }
        }

        /// <summary>
        /// Ticks every item whose text equals the job's "dept--role" name. Nothing is ticked if the
        /// department node was not checked first, since the item is absent.
        /// </summary>
        private void CheckJob(CheckedListBox clbTarget, Job job)
        {
            string jobName = getJobName(job);
            for (int i = 0; i < clbTarget.Items.Count; i++)
            {
                string itemName = (string)clbTarget.Items[i];
                if (itemName.Equals(jobName))
                {
                    clbTarget.SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// 根据job得到Jobname
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        private string getJobName(Job job)
        {
            // Returns "" when the department is not found and "dept--" when the role is not found.
            // The text must equal a role list item exactly for CheckJob to tick it.
            string jobName = "";
            // This call goes through getDepartments, which also resets m_oDepatements to the
            // unfiltered list.
            ArrayList departments = getDepartments(null);//获得所有部门
            foreach (Department department in departments)
            {
                if (department.Id.Equals(job.DbDeptId))
                {
                    jobName = department.DbDeptName + "--";
                    foreach (Role role in department.Roles)
                    {
                        if (role.Id == job.DbroleId)
                        {
                            jobName += role.DbroleName;

                        }
                    }
                }
            }
            return jobName;
        }


        /// <summary>
        /// 将数据项填入dataGridViewIndex
        /// </summary>
        /// <param name="row">表格的行</param>
        /// <param name="item">数据项</param>
        private void fillRowbyDataFild(DataGridViewRow row, ExcelTempDefItem item)
        {
            row.Cells[1].Value = item.DBinfo.DataTableName;
            row.Cells[2].Value = item.DBinfo.DataFieldName;
        }
        #endregion

        private void btnExpre_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same as the single-argument overload, but the dialog is shown with nativeWindow as
        /// owner.
        /// </summary>
        internal void ShowTemplateInfo(ExcelTemplate excelTemplate, NativeWindow nativeWindow)
        {
            ShowTemplateInfo(excelTemplate);
            this.ShowDialog(nativeWindow);
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing first and then checking or unchecking every node lets AfterCheck rebuild
            // the fill role list from the ticked departments. Earlier role ticks are lost.
            clstFillRoles.Items.Clear();
            if (chkFillDepartMent.Checked)
            {
                getAllNodesChecked(tvwFillDepartMent.Nodes);
            }
            else
            {
                getallNodesClear(tvwFillDepartMent.Nodes);
            }
        }
        /// <summary>
        /// 清除一个树中所有节点的对勾
        /// </summary>
        /// <param name="tnc">树节点</param>
        private void getallNodesClear(TreeNodeCollection tnc)
        {
            foreach (TreeNode tn in tnc)
            {
                tn.Checked = false;
                if (tn.Nodes.Count != 0)
                {
                    getallNodesClear(tn.Nodes);
                }
            }
        }
        private void chkAlls_CheckedChanged(object sender, EventArgs e)
        {
            // Same as for the fill roles: AfterCheck rebuilds the view role list, and earlier
            // ticks are lost.
            clstViewRoles.Items.Clear();
            if (chkViewDepartMent.Checked)
            {
                getAllNodesChecked(tvwViewDepartment.Nodes);
            }
            else
            {
                getallNodesClear(tvwViewDepartment.Nodes);
            }

        }
        /// <summary>
        /// 得到一个树中所有的节点都被打上对勾
        /// </summary>
        /// <param name="tnc">树节点</param>
        private void getAllNodesChecked(TreeNodeCollection tnc)
        {
            foreach (TreeNode tn in tnc)
            {
                tn.Checked = true;
                if (tn.Nodes.Count != 0)
                {
                    getAllNodesChecked(tn.Nodes);
                }
            }
        }


        /// <summary>
        /// Collects the text of checked nodes, descending only into checked nodes. It appends to
        /// m_alCheckdDept without clearing it.
        /// </summary>
        private void getCheckedDepartment(TreeNodeCollection tnc)
        {

            foreach (TreeNode tn in tnc)
            {
                if (tn.Checked)
                {
                    m_alCheckdDept.Add(tn.Text);

                    if (tn.Nodes.Count != 0)
                    {
                        getCheckedDepartment(tn.Nodes);
                    }
                }
            }

        }

        /// <summary>
        /// 查找与指定名称相同的部门
        /// </summary>
        /// <param name="deptName">指定的部门名</param>
        /// <returns>查到时返回查到的部门，否则返回新建的空部门对象</returns>
        private Department getDepartmentbyName(string deptName)
        {
            // Returns a new empty Department rather than null when nothing matches. The last name
            // match wins.
            Department department = new Department();
            for (int i = 0; i < m_oDepatements.Count; i++)
            {
                if (((Department)m_oDepatements[i]).DbDeptName.Equals(deptName))
                    department = (Department)m_oDepatements[i];
            }

            return department;
        }

        /// <summary>
        /// 得到全部岗位
        /// </summary>
        /// <returns>返回一个全部岗位的列表</returns>
        private ArrayList getJobs()
        {
            ArrayList alJobs = new ArrayList();
            // Jobs are fetched once per dialog and cached. A copy of the list is returned, so
            // callers cannot change the cache.
            if (m_oJob == null)
            {
                if (m_oEntityUtilitesObject == null)
                    m_oEntityUtilitesObject = EntityUtilites.getInstance();
                m_oJob = m_oEntityUtilitesObject.getJobs();
            }

            foreach (Job job in m_oJob)
            {
                alJobs.Add(job);
            }
            return alJobs;
        }

        /// <summary>
        /// 得到当前用于建立的所有模板,用于检查重名
        /// </summary>
        /// <returns>返回一个模板的列表</returns>
        private ArrayList getReports()
        {
            ArrayList alReports = new ArrayList();
            // Cached per dialog. Only the current user's templates are listed, and these are what
            // ValidateTemplateInfo checks duplicates against.
            if (m_oReports == null)
            {
                if (m_oEntityUtilitesObject == null)
                    m_oEntityUtilitesObject = EntityUtilites.getInstance();
                m_oReports = m_oEntityUtilitesObject.getExistTemplateByUserID(null, (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID));
            }

            foreach (Report report in m_oReports)
            {
                alReports.Add(report);
            }
            return alReports;
        }


        private void tvwEnd_AfterCheck(object sender, TreeViewEventArgs e)
        {
            getRoleAfterDeptChecked(e, clstViewRoles);
        }

        private void getRoleAfterDeptChecked(TreeViewEventArgs e, CheckedListBox clb)
        {
            // Checking a tree node does not check its children, so only departments ticked
            // themselves add roles. Items already present are not added twice. Unticking removes
            // the department's items along with their ticks.
            if (e.Node.Checked)
            {
                ArrayList roles = new ArrayList();
                string deptName = e.Node.Text;
                Department department = getDepartmentbyName(deptName);
                string nodeName = "";
                for (int i = 0; i < department.Roles.Count; i++)
                {
                    Role role = (Role)department.Roles[i];
                    // This text format is shared with getJobName and with the split in
                    // createRepacl. Changing it here means changing both.
                    nodeName = deptName + "--" + role.DbroleName;

                    if (!clb.Items.Contains(nodeName))
                        clb.Items.Add(nodeName);
                }

            }
            else
            {
                string deptName = e.Node.Text;//得到选中的部门名称
                Department department = getDepartmentbyName(deptName);//根据部门名称得到部门
                string nodeName = "";
                for (int i = 0; i < department.Roles.Count; i++)
                {
                    Role role = (Role)department.Roles[i];
                    nodeName = deptName + "--" + role.DbroleName;
                    if (clb.Items.Contains(nodeName))
                        clb.Items.Remove(nodeName);
                }
            }
        }


        /// <summary>
        /// 全部查阅选中时,检查所有的查阅角色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAllx_CheckedChanged(object sender, EventArgs e)
        {
            checkAllRole(clstViewRoles, chkViewRoles);
        }

        private void checkAllRole(CheckedListBox clb, CheckBox cb)
        {
            if (cb.Checked)
            {
                for (int i = 0; i < clb.Items.Count; i++)
                {
                    clb.SetItemChecked(i, true);
                }
            }
            if (!cb.Checked)
            {
                for (int i = 0; i < clb.Items.Count; i++)
                {
                    clb.SetItemChecked(i, false);
                }
            }
        }

        private void tvwUnits_AfterCheck(object sender, TreeViewEventArgs e)
        {
            getRoleAfterDeptChecked(e, clstFillRoles);
        }

        /// <summary>
        /// 全部填报行使权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPartall_CheckedChanged(object sender, EventArgs e)
        {
            checkAllRole(clstFillRoles, chkFillRoles);
        }

        /// <summary>
        /// 高级查阅信息设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAd_Click(object sender, EventArgs e)
        {
            // Clearing before the dialog means only the latest advanced settings reach
            // GenPriorityInfo. With no ticked roles, nothing is opened and the table stays empty.
            tableCheck.Clear();
            if (clstViewRoles.CheckedItems.Count != 0)
            {
                frmHighCheckRight frmOprateRight = new frmHighCheckRight();
                frmOprateRight.showHighCheckRight(m_oCurrentEditTemplate.TemplateName, clstViewRoles, tableCheck);
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Same as btnAd_Click, for the fill roles and tableWrite.
            tableWrite.Clear();
            if (clstFillRoles.CheckedItems.Count != 0)
            {
                frmHighWriteRight frmOprateRight = new frmHighWriteRight();
                frmOprateRight.showHighWriteRight(m_oCurrentEditTemplate.TemplateName, clstFillRoles, tableWrite);
            }
        }

        private void chkLockExpression_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLockExpression.Checked)
                btnExpre.Enabled = true;
            else
            {
                btnExpre.Enabled = false;
            }

        }

        private void txtLeft_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnlyNumberEnter(e);
        }

        private void txtRight_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnlyNumberEnter(e);
        }

        private void txtUp_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnlyNumberEnter(e);
        }

        private void txtDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnlyNumberEnter(e);
        }

        private void OnlyNumberEnter(KeyPressEventArgs e)
        {
            // Only '0' to '9' (codes 48 to 57) get through. Every other character is marked
            // handled and discarded, so a decimal point cannot be typed.
            if (e.KeyChar <= 57 && e.KeyChar >= 48)
            {

            }
            else
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// 模板分类设置
        /// </summary>
        private void btnt_Choose_Click(object sender, EventArgs e)
        {
            frmTemplateSort template = new frmTemplateSort();
            this.txtAssortReport.Text=template.templateSortInfo(this.txtAssortReport.Text);
        }
        
        #region Windows 窗体设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateTemplateDialog));
            this.tabCl = new System.Windows.Forms.TabControl();
            this.tabPageBasic = new System.Windows.Forms.TabPage();
            this.btnt_Choose = new System.Windows.Forms.Button();
            this.txtAssortReport = new System.Windows.Forms.TextBox();
            this.cmbTemplateDirectory = new System.Windows.Forms.ComboBox();
            this.chkOnlyQuery = new System.Windows.Forms.CheckBox();
            this.grpTime = new System.Windows.Forms.GroupBox();
            this.rbFinancialMonth = new System.Windows.Forms.RadioButton();
            this.rbNatureMonth = new System.Windows.Forms.RadioButton();
            this.cboTime = new System.Windows.Forms.ComboBox();
            this.grpType = new System.Windows.Forms.GroupBox();
            this.radStat = new System.Windows.Forms.RadioButton();
            this.radDebt = new System.Windows.Forms.RadioButton();
            this.radCard = new System.Windows.Forms.RadioButton();
            this.txtTemplateName = new System.Windows.Forms.TextBox();
            this.txtTemplateNo = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblId = new System.Windows.Forms.Label();
            this.tabPageFillPriority = new System.Windows.Forms.TabPage();
            this.chk_fillerCanDelete = new System.Windows.Forms.CheckBox();
            this.chk_fillerCanModify = new System.Windows.Forms.CheckBox();
            this.btnPreview = new System.Windows.Forms.Button();
            this.clstFillRoles = new System.Windows.Forms.CheckedListBox();
            this.tvwFillDepartMent = new System.Windows.Forms.TreeView();
            this.chkFillRoles = new System.Windows.Forms.CheckBox();
            this.lblPart = new System.Windows.Forms.Label();
            this.chkFillDepartMent = new System.Windows.Forms.CheckBox();
            this.lblUnits = new System.Windows.Forms.Label();
            this.tabPageViewPriority = new System.Windows.Forms.TabPage();
            this.tvwViewDepartment = new System.Windows.Forms.TreeView();
            this.btnAd = new System.Windows.Forms.Button();
            this.chkViewRoles = new System.Windows.Forms.CheckBox();
            this.lblSe = new System.Windows.Forms.Label();
            this.chkViewDepartMent = new System.Windows.Forms.CheckBox();
            this.lblSele = new System.Windows.Forms.Label();
            this.clstViewRoles = new System.Windows.Forms.CheckedListBox();
            this.tabPageVersion = new System.Windows.Forms.TabPage();
            this.chkProtectWorkSheet = new System.Windows.Forms.CheckBox();
            this.lvwExpression = new System.Windows.Forms.ListView();
            this.btnExpre = new System.Windows.Forms.Button();
            this.chkLockExpression = new System.Windows.Forms.CheckBox();
            this.chkVersionUsed = new System.Windows.Forms.CheckBox();
            this.txtVersionName = new System.Windows.Forms.TextBox();
            this.grpPwd = new System.Windows.Forms.GroupBox();
            this.txtExcelPwd = new System.Windows.Forms.TextBox();
            this.grpArea = new System.Windows.Forms.GroupBox();
            this.chkLockedCell = new System.Windows.Forms.CheckBox();
            this.chkCalculatorResult = new System.Windows.Forms.CheckBox();
            this.chkTitle = new System.Windows.Forms.CheckBox();
            this.chkExpression = new System.Windows.Forms.CheckBox();
            this.lblNum = new System.Windows.Forms.Label();
            this.tabPageAdvance = new System.Windows.Forms.TabPage();
            this.grpSave = new System.Windows.Forms.GroupBox();
            this.chkSaveData = new System.Windows.Forms.CheckBox();
            this.chkWeb = new System.Windows.Forms.CheckBox();
            this.chkSaveXls = new System.Windows.Forms.CheckBox();
            this.grpIE = new System.Windows.Forms.GroupBox();
            this.radCustom = new System.Windows.Forms.RadioButton();
            this.radDefault = new System.Windows.Forms.RadioButton();
            this.grpLength = new System.Windows.Forms.GroupBox();
            this.lblDown = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.lblUp = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.txtDown = new System.Windows.Forms.TextBox();
            this.txtRight = new System.Windows.Forms.TextBox();
            this.txtUp = new System.Windows.Forms.TextBox();
            this.txtLeft = new System.Windows.Forms.TextBox();
            this.grpAspect = new System.Windows.Forms.GroupBox();
            this.radLce = new System.Windows.Forms.RadioButton();
            this.radPortrait = new System.Windows.Forms.RadioButton();
            this.grpHf = new System.Windows.Forms.GroupBox();
            this.lblHander = new System.Windows.Forms.Label();
            this.lblFooter = new System.Windows.Forms.Label();
            this.txtPageFoot = new System.Windows.Forms.TextBox();
            this.txtPangHead = new System.Windows.Forms.TextBox();
            this.grpDeviser = new System.Windows.Forms.GroupBox();
            this.lstBoard = new System.Windows.Forms.ListBox();
            this.btnVsop = new System.Windows.Forms.Button();
            this.tabPageIndex = new System.Windows.Forms.TabPage();
            this.grpIndex = new System.Windows.Forms.GroupBox();
            this.dataGridViewIndex = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.radGut = new System.Windows.Forms.RadioButton();
            this.radInput = new System.Windows.Forms.RadioButton();
            this.radIndexDefault = new System.Windows.Forms.RadioButton();
            this.chkAmend = new System.Windows.Forms.CheckBox();
            this.chkConfirm = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tabCl.SuspendLayout();
            this.tabPageBasic.SuspendLayout();
            this.grpTime.SuspendLayout();
            this.grpType.SuspendLayout();
            this.tabPageFillPriority.SuspendLayout();
            this.tabPageViewPriority.SuspendLayout();
            this.tabPageVersion.SuspendLayout();
            this.grpPwd.SuspendLayout();
            this.grpArea.SuspendLayout();
            this.tabPageAdvance.SuspendLayout();
            this.grpSave.SuspendLayout();
            this.grpIE.SuspendLayout();
            this.grpLength.SuspendLayout();
            this.grpAspect.SuspendLayout();
            this.grpHf.SuspendLayout();
            this.grpDeviser.SuspendLayout();
            this.tabPageIndex.SuspendLayout();
            this.grpIndex.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIndex)).BeginInit();
            this.SuspendLayout();
            // 
            // tabCl
            // 
            this.tabCl.Controls.Add(this.tabPageBasic);
            this.tabCl.Controls.Add(this.tabPageFillPriority);
            this.tabCl.Controls.Add(this.tabPageViewPriority);
            this.tabCl.Controls.Add(this.tabPageVersion);
            this.tabCl.Controls.Add(this.tabPageAdvance);
            this.tabCl.Controls.Add(this.tabPageIndex);
            this.tabCl.Location = new System.Drawing.Point(6, 6);
            this.tabCl.Name = "tabCl";
            this.tabCl.SelectedIndex = 0;
            this.tabCl.Size = new System.Drawing.Size(515, 312);
            this.tabCl.TabIndex = 0;
            // 
            // tabPageBasic
            // 
            this.tabPageBasic.Controls.Add(this.btnt_Choose);
            this.tabPageBasic.Controls.Add(this.txtAssortReport);
            this.tabPageBasic.Controls.Add(this.cmbTemplateDirectory);
            this.tabPageBasic.Controls.Add(this.chkOnlyQuery);
            this.tabPageBasic.Controls.Add(this.grpTime);
            this.tabPageBasic.Controls.Add(this.grpType);
            this.tabPageBasic.Controls.Add(this.txtTemplateName);
            this.tabPageBasic.Controls.Add(this.txtTemplateNo);
            this.tabPageBasic.Controls.Add(this.lblType);
            this.tabPageBasic.Controls.Add(this.lblName);
            this.tabPageBasic.Controls.Add(this.lblId);
            this.tabPageBasic.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPageBasic.Location = new System.Drawing.Point(4, 21);
            this.tabPageBasic.Name = "tabPageBasic";
            this.tabPageBasic.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBasic.Size = new System.Drawing.Size(507, 287);
            this.tabPageBasic.TabIndex = 0;
            this.tabPageBasic.Text = "基本信息";
            this.tabPageBasic.UseVisualStyleBackColor = true;
            // 
            // btnt_Choose
            // 
            this.btnt_Choose.Location = new System.Drawing.Point(325, 70);
            this.btnt_Choose.Name = "btnt_Choose";
            this.btnt_Choose.Size = new System.Drawing.Size(66, 23);
            this.btnt_Choose.TabIndex = 9;
            this.btnt_Choose.Text = "选择分类";
            this.btnt_Choose.UseVisualStyleBackColor = true;
            this.btnt_Choose.Click += new System.EventHandler(this.btnt_Choose_Click);
            // 
            // txtAssortReport
            // 
            this.txtAssortReport.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtAssortReport.Enabled = false;
            this.txtAssortReport.Location = new System.Drawing.Point(142, 70);
            this.txtAssortReport.Name = "txtAssortReport";
            this.txtAssortReport.Size = new System.Drawing.Size(177, 21);
            this.txtAssortReport.TabIndex = 8;
            // 
            // cmbTemplateDirectory
            // 
            this.cmbTemplateDirectory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplateDirectory.Location = new System.Drawing.Point(142, 70);
            this.cmbTemplateDirectory.Name = "cmbTemplateDirectory";
            this.cmbTemplateDirectory.Size = new System.Drawing.Size(162, 20);
            this.cmbTemplateDirectory.TabIndex = 4;
            this.cmbTemplateDirectory.Visible = false;
            // 
            // chkOnlyQuery
            // 
            this.chkOnlyQuery.AutoSize = true;
            this.chkOnlyQuery.Location = new System.Drawing.Point(65, 119);
            this.chkOnlyQuery.Name = "chkOnlyQuery";
            this.chkOnlyQuery.Size = new System.Drawing.Size(132, 16);
            this.chkOnlyQuery.TabIndex = 5;
            this.chkOnlyQuery.Text = "本模板为纯查询报表";
            this.chkOnlyQuery.UseVisualStyleBackColor = true;
            this.chkOnlyQuery.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
            // 
            // grpTime
            // 
            this.grpTime.Controls.Add(this.rbFinancialMonth);
            this.grpTime.Controls.Add(this.rbNatureMonth);
            this.grpTime.Controls.Add(this.cboTime);
            this.grpTime.Enabled = false;
            this.grpTime.Location = new System.Drawing.Point(270, 155);
            this.grpTime.Name = "grpTime";
            this.grpTime.Size = new System.Drawing.Size(200, 100);
            this.grpTime.TabIndex = 7;
            this.grpTime.TabStop = false;
            this.grpTime.Text = "统计周期";
            // 
            // rbFinancialMonth
            // 
            this.rbFinancialMonth.AutoSize = true;
            this.rbFinancialMonth.Location = new System.Drawing.Point(25, 63);
            this.rbFinancialMonth.Name = "rbFinancialMonth";
            this.rbFinancialMonth.Size = new System.Drawing.Size(185, 16);
            this.rbFinancialMonth.TabIndex = 4;
            this.rbFinancialMonth.Text = "财务月（从上月结帐日开始） ";
            this.rbFinancialMonth.UseVisualStyleBackColor = true;
            this.rbFinancialMonth.Visible = false;
            // 
            // rbNatureMonth
            // 
            this.rbNatureMonth.AutoSize = true;
            this.rbNatureMonth.Checked = true;
            this.rbNatureMonth.Location = new System.Drawing.Point(25, 46);
            this.rbNatureMonth.Name = "rbNatureMonth";
            this.rbNatureMonth.Size = new System.Drawing.Size(161, 16);
            this.rbNatureMonth.TabIndex = 3;
            this.rbNatureMonth.TabStop = true;
            this.rbNatureMonth.Text = "自然月（从每月1日开始）";
            this.rbNatureMonth.UseVisualStyleBackColor = true;
            this.rbNatureMonth.Visible = false;
            // 
            // cboTime
            // 
            this.cboTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTime.FormattingEnabled = true;
            this.cboTime.Items.AddRange(new object[] {
            "不定期",
            "年报",
            "半年报",
            "季报",
            "月报",
            "半月报",
            "旬报",
            "周报",
            "日报"});
            this.cboTime.Location = new System.Drawing.Point(25, 20);
            this.cboTime.Name = "cboTime";
            this.cboTime.Size = new System.Drawing.Size(161, 20);
            this.cboTime.TabIndex = 2;
            this.cboTime.SelectedIndexChanged += new System.EventHandler(this.cboTime_SelectedIndexChanged);
            // 
            // grpType
            // 
            this.grpType.Controls.Add(this.radStat);
            this.grpType.Controls.Add(this.radDebt);
            this.grpType.Controls.Add(this.radCard);
            this.grpType.Location = new System.Drawing.Point(35, 155);
            this.grpType.Name = "grpType";
            this.grpType.Size = new System.Drawing.Size(200, 100);
            this.grpType.TabIndex = 6;
            this.grpType.TabStop = false;
            this.grpType.Text = "类别";
            // 
            // radStat
            // 
            this.radStat.AutoSize = true;
            this.radStat.Location = new System.Drawing.Point(30, 63);
            this.radStat.Name = "radStat";
            this.radStat.Size = new System.Drawing.Size(71, 16);
            this.radStat.TabIndex = 0;
            this.radStat.Text = "统计报表";
            this.radStat.UseVisualStyleBackColor = true;
            this.radStat.CheckedChanged += new System.EventHandler(this.rad3_CheckedChanged);
            // 
            // radDebt
            // 
            this.radDebt.AutoSize = true;
            this.radDebt.Location = new System.Drawing.Point(30, 41);
            this.radDebt.Name = "radDebt";
            this.radDebt.Size = new System.Drawing.Size(47, 16);
            this.radDebt.TabIndex = 0;
            this.radDebt.Text = "台帐";
            this.radDebt.UseVisualStyleBackColor = true;
            this.radDebt.CheckedChanged += new System.EventHandler(this.rad2_CheckedChanged);
            // 
            // radCard
            // 
            this.radCard.AutoSize = true;
            this.radCard.Checked = true;
            this.radCard.Location = new System.Drawing.Point(30, 19);
            this.radCard.Name = "radCard";
            this.radCard.Size = new System.Drawing.Size(77, 16);
            this.radCard.TabIndex = 0;
            this.radCard.TabStop = true;
            this.radCard.Text = "单据/卡片";
            this.radCard.UseVisualStyleBackColor = true;
            this.radCard.CheckedChanged += new System.EventHandler(this.rad1_CheckedChanged);
            // 
            // txtTemplateName
            // 
            this.txtTemplateName.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtTemplateName.Location = new System.Drawing.Point(142, 43);
            this.txtTemplateName.Name = "txtTemplateName";
            this.txtTemplateName.Size = new System.Drawing.Size(249, 21);
            this.txtTemplateName.TabIndex = 3;
            // 
            // txtTemplateNo
            // 
            this.txtTemplateNo.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.txtTemplateNo.Location = new System.Drawing.Point(142, 18);
            this.txtTemplateNo.Name = "txtTemplateNo";
            this.txtTemplateNo.Size = new System.Drawing.Size(249, 21);
            this.txtTemplateNo.TabIndex = 2;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(34, 75);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(65, 12);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "模板分类：";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(34, 46);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(65, 12);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "模板名称：";
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(34, 21);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(65, 12);
            this.lblId.TabIndex = 0;
            this.lblId.Text = "模板编号：";
            // 
            // tabPageFillPriority
            // 
            this.tabPageFillPriority.Controls.Add(this.chk_fillerCanDelete);
            this.tabPageFillPriority.Controls.Add(this.chk_fillerCanModify);
            this.tabPageFillPriority.Controls.Add(this.btnPreview);
            this.tabPageFillPriority.Controls.Add(this.clstFillRoles);
            this.tabPageFillPriority.Controls.Add(this.tvwFillDepartMent);
            this.tabPageFillPriority.Controls.Add(this.chkFillRoles);
            this.tabPageFillPriority.Controls.Add(this.lblPart);
            this.tabPageFillPriority.Controls.Add(this.chkFillDepartMent);
            this.tabPageFillPriority.Controls.Add(this.lblUnits);
            this.tabPageFillPriority.Location = new System.Drawing.Point(4, 21);
            this.tabPageFillPriority.Name = "tabPageFillPriority";
            this.tabPageFillPriority.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFillPriority.Size = new System.Drawing.Size(507, 287);
            this.tabPageFillPriority.TabIndex = 1;
            this.tabPageFillPriority.Text = "数据填报权限";
            this.tabPageFillPriority.UseVisualStyleBackColor = true;
            // 
            // chk_fillerCanDelete
            // 
            this.chk_fillerCanDelete.AutoSize = true;
            this.chk_fillerCanDelete.Location = new System.Drawing.Point(272, 256);
            this.chk_fillerCanDelete.Name = "chk_fillerCanDelete";
            this.chk_fillerCanDelete.Size = new System.Drawing.Size(132, 16);
            this.chk_fillerCanDelete.TabIndex = 15;
            this.chk_fillerCanDelete.Text = "允许填报人删除数据";
            this.chk_fillerCanDelete.UseVisualStyleBackColor = true;
            // 
            // chk_fillerCanModify
            // 
            this.chk_fillerCanModify.AutoSize = true;
            this.chk_fillerCanModify.Checked = true;
            this.chk_fillerCanModify.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_fillerCanModify.Location = new System.Drawing.Point(51, 256);
            this.chk_fillerCanModify.Name = "chk_fillerCanModify";
            this.chk_fillerCanModify.Size = new System.Drawing.Size(132, 16);
            this.chk_fillerCanModify.TabIndex = 14;
            this.chk_fillerCanModify.Text = "允许填报人修改数据";
            this.chk_fillerCanModify.UseVisualStyleBackColor = true;
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(356, 252);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(114, 23);
            this.btnPreview.TabIndex = 13;
            this.btnPreview.Text = "高级填报权限...";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Visible = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // clstFillRoles
            // 
            this.clstFillRoles.ColumnWidth = 3;
            this.clstFillRoles.FormattingEnabled = true;
            this.clstFillRoles.HorizontalExtent = 7;
            this.clstFillRoles.HorizontalScrollbar = true;
            this.clstFillRoles.ImeMode = System.Windows.Forms.ImeMode.On;
            this.clstFillRoles.Location = new System.Drawing.Point(257, 44);
            this.clstFillRoles.Name = "clstFillRoles";
            this.clstFillRoles.Size = new System.Drawing.Size(240, 196);
            this.clstFillRoles.TabIndex = 12;
            // 
            // tvwFillDepartMent
            // 
            this.tvwFillDepartMent.CheckBoxes = true;
            this.tvwFillDepartMent.HideSelection = false;
            this.tvwFillDepartMent.Location = new System.Drawing.Point(6, 44);
            this.tvwFillDepartMent.Name = "tvwFillDepartMent";
            this.tvwFillDepartMent.Size = new System.Drawing.Size(240, 199);
            this.tvwFillDepartMent.TabIndex = 11;
            this.tvwFillDepartMent.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwUnits_AfterCheck);
            // 
            // chkFillRoles
            // 
            this.chkFillRoles.AutoSize = true;
            this.chkFillRoles.Location = new System.Drawing.Point(449, 17);
            this.chkFillRoles.Name = "chkFillRoles";
            this.chkFillRoles.Size = new System.Drawing.Size(48, 16);
            this.chkFillRoles.TabIndex = 10;
            this.chkFillRoles.Text = "全选";
            this.chkFillRoles.UseVisualStyleBackColor = true;
            this.chkFillRoles.CheckedChanged += new System.EventHandler(this.chkPartall_CheckedChanged);
            // 
            // lblPart
            // 
            this.lblPart.AutoSize = true;
            this.lblPart.Location = new System.Drawing.Point(254, 18);
            this.lblPart.Name = "lblPart";
            this.lblPart.Size = new System.Drawing.Size(107, 12);
            this.lblPart.TabIndex = 9;
            this.lblPart.Text = "打勾选择填报角色:";
            // 
            // chkFillDepartMent
            // 
            this.chkFillDepartMent.AutoSize = true;
            this.chkFillDepartMent.Location = new System.Drawing.Point(203, 18);
            this.chkFillDepartMent.Name = "chkFillDepartMent";
            this.chkFillDepartMent.Size = new System.Drawing.Size(48, 16);
            this.chkFillDepartMent.TabIndex = 8;
            this.chkFillDepartMent.Text = "全选";
            this.chkFillDepartMent.UseVisualStyleBackColor = true;
            this.chkFillDepartMent.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(5, 18);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(107, 12);
            this.lblUnits.TabIndex = 7;
            this.lblUnits.Text = "打勾选择填报单位:";
            // 
            // tabPageViewPriority
            // 
            this.tabPageViewPriority.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tabPageViewPriority.Controls.Add(this.tvwViewDepartment);
            this.tabPageViewPriority.Controls.Add(this.btnAd);
            this.tabPageViewPriority.Controls.Add(this.chkViewRoles);
            this.tabPageViewPriority.Controls.Add(this.lblSe);
            this.tabPageViewPriority.Controls.Add(this.chkViewDepartMent);
            this.tabPageViewPriority.Controls.Add(this.lblSele);
            this.tabPageViewPriority.Controls.Add(this.clstViewRoles);
            this.tabPageViewPriority.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPageViewPriority.Location = new System.Drawing.Point(4, 21);
            this.tabPageViewPriority.Name = "tabPageViewPriority";
            this.tabPageViewPriority.Size = new System.Drawing.Size(507, 287);
            this.tabPageViewPriority.TabIndex = 2;
            this.tabPageViewPriority.Text = "数据查阅权限";
            this.tabPageViewPriority.UseVisualStyleBackColor = true;
            // 
            // tvwViewDepartment
            // 
            this.tvwViewDepartment.CheckBoxes = true;
            this.tvwViewDepartment.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvwViewDepartment.HideSelection = false;
            this.tvwViewDepartment.Location = new System.Drawing.Point(6, 44);
            this.tvwViewDepartment.Name = "tvwViewDepartment";
            this.tvwViewDepartment.Size = new System.Drawing.Size(240, 199);
            this.tvwViewDepartment.TabIndex = 21;
            this.tvwViewDepartment.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwEnd_AfterCheck);
            this.tvwViewDepartment.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // btnAd
            // 
            this.btnAd.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnAd.Location = new System.Drawing.Point(356, 252);
            this.btnAd.Name = "btnAd";
            this.btnAd.Size = new System.Drawing.Size(114, 23);
            this.btnAd.TabIndex = 20;
            this.btnAd.Text = "高级查阅权限...";
            this.btnAd.UseVisualStyleBackColor = true;
            this.btnAd.Visible = false;
            this.btnAd.Click += new System.EventHandler(this.btnAd_Click);
            // 
            // chkViewRoles
            // 
            this.chkViewRoles.AutoSize = true;
            this.chkViewRoles.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkViewRoles.Location = new System.Drawing.Point(449, 17);
            this.chkViewRoles.Name = "chkViewRoles";
            this.chkViewRoles.Size = new System.Drawing.Size(48, 16);
            this.chkViewRoles.TabIndex = 17;
            this.chkViewRoles.Text = "全选";
            this.chkViewRoles.UseVisualStyleBackColor = true;
            this.chkViewRoles.CheckedChanged += new System.EventHandler(this.chkAllx_CheckedChanged);
            // 
            // lblSe
            // 
            this.lblSe.AutoSize = true;
            this.lblSe.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSe.Location = new System.Drawing.Point(254, 18);
            this.lblSe.Name = "lblSe";
            this.lblSe.Size = new System.Drawing.Size(107, 12);
            this.lblSe.TabIndex = 16;
            this.lblSe.Text = "打勾选择查阅角色:";
            // 
            // chkViewDepartMent
            // 
            this.chkViewDepartMent.AutoSize = true;
            this.chkViewDepartMent.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkViewDepartMent.Location = new System.Drawing.Point(203, 18);
            this.chkViewDepartMent.Name = "chkViewDepartMent";
            this.chkViewDepartMent.Size = new System.Drawing.Size(48, 16);
            this.chkViewDepartMent.TabIndex = 15;
            this.chkViewDepartMent.Text = "全选";
            this.chkViewDepartMent.UseVisualStyleBackColor = true;
            this.chkViewDepartMent.CheckedChanged += new System.EventHandler(this.chkAlls_CheckedChanged);
            // 
            // lblSele
            // 
            this.lblSele.AutoSize = true;
            this.lblSele.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSele.Location = new System.Drawing.Point(5, 18);
            this.lblSele.Name = "lblSele";
            this.lblSele.Size = new System.Drawing.Size(107, 12);
            this.lblSele.TabIndex = 14;
            this.lblSele.Text = "打勾选择查阅单位:";
            // 
            // clstViewRoles
            // 
            this.clstViewRoles.ColumnWidth = 3;
            this.clstViewRoles.Cursor = System.Windows.Forms.Cursors.Default;
            this.clstViewRoles.FormattingEnabled = true;
            this.clstViewRoles.HorizontalExtent = 7;
            this.clstViewRoles.HorizontalScrollbar = true;
            this.clstViewRoles.Location = new System.Drawing.Point(257, 44);
            this.clstViewRoles.Name = "clstViewRoles";
            this.clstViewRoles.Size = new System.Drawing.Size(240, 196);
            this.clstViewRoles.TabIndex = 19;
            // 
            // tabPageVersion
            // 
            this.tabPageVersion.Controls.Add(this.chkProtectWorkSheet);
            this.tabPageVersion.Controls.Add(this.lvwExpression);
            this.tabPageVersion.Controls.Add(this.btnExpre);
            this.tabPageVersion.Controls.Add(this.chkLockExpression);
            this.tabPageVersion.Controls.Add(this.chkVersionUsed);
            this.tabPageVersion.Controls.Add(this.txtVersionName);
            this.tabPageVersion.Controls.Add(this.grpPwd);
            this.tabPageVersion.Controls.Add(this.grpArea);
            this.tabPageVersion.Controls.Add(this.lblNum);
            this.tabPageVersion.Location = new System.Drawing.Point(4, 21);
            this.tabPageVersion.Name = "tabPageVersion";
            this.tabPageVersion.Size = new System.Drawing.Size(507, 287);
            this.tabPageVersion.TabIndex = 3;
            this.tabPageVersion.Text = "版本";
            this.tabPageVersion.UseVisualStyleBackColor = true;
            // 
            // chkProtectWorkSheet
            // 
            this.chkProtectWorkSheet.AutoSize = true;
            this.chkProtectWorkSheet.Checked = true;
            this.chkProtectWorkSheet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProtectWorkSheet.Location = new System.Drawing.Point(256, 65);
            this.chkProtectWorkSheet.Name = "chkProtectWorkSheet";
            this.chkProtectWorkSheet.Size = new System.Drawing.Size(120, 16);
            this.chkProtectWorkSheet.TabIndex = 6;
            this.chkProtectWorkSheet.Text = "填报时保护工作簿";
            this.chkProtectWorkSheet.UseVisualStyleBackColor = true;
            // 
            // lvwExpression
            // 
            this.lvwExpression.Location = new System.Drawing.Point(21, 205);
            this.lvwExpression.Name = "lvwExpression";
            this.lvwExpression.Size = new System.Drawing.Size(455, 67);
            this.lvwExpression.TabIndex = 5;
            this.lvwExpression.UseCompatibleStateImageBehavior = false;
            this.lvwExpression.Visible = false;
            // 
            // btnExpre
            // 
            this.btnExpre.Enabled = false;
            this.btnExpre.Location = new System.Drawing.Point(401, 175);
            this.btnExpre.Name = "btnExpre";
            this.btnExpre.Size = new System.Drawing.Size(75, 23);
            this.btnExpre.TabIndex = 4;
            this.btnExpre.Text = "表达式...";
            this.btnExpre.UseVisualStyleBackColor = true;
            this.btnExpre.Visible = false;
            this.btnExpre.Click += new System.EventHandler(this.btnExpre_Click);
            // 
            // chkLockExpression
            // 
            this.chkLockExpression.AutoSize = true;
            this.chkLockExpression.Location = new System.Drawing.Point(47, 179);
            this.chkLockExpression.Name = "chkLockExpression";
            this.chkLockExpression.Size = new System.Drawing.Size(288, 16);
            this.chkLockExpression.TabIndex = 0;
            this.chkLockExpression.Text = "满足下列表达式的报表将被锁定，不可修改和删除";
            this.chkLockExpression.UseVisualStyleBackColor = true;
            this.chkLockExpression.Visible = false;
            this.chkLockExpression.CheckedChanged += new System.EventHandler(this.chkLockExpression_CheckedChanged);
            // 
            // chkVersionUsed
            // 
            this.chkVersionUsed.AutoSize = true;
            this.chkVersionUsed.Checked = true;
            this.chkVersionUsed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVersionUsed.Location = new System.Drawing.Point(334, 24);
            this.chkVersionUsed.Name = "chkVersionUsed";
            this.chkVersionUsed.Size = new System.Drawing.Size(48, 16);
            this.chkVersionUsed.TabIndex = 3;
            this.chkVersionUsed.Text = "启用";
            this.chkVersionUsed.UseVisualStyleBackColor = true;
            this.chkVersionUsed.CheckedChanged += new System.EventHandler(this.cbUse_CheckedChanged);
            // 
            // txtVersionName
            // 
            this.txtVersionName.BackColor = System.Drawing.Color.PaleTurquoise;
            this.txtVersionName.Location = new System.Drawing.Point(91, 19);
            this.txtVersionName.Name = "txtVersionName";
            this.txtVersionName.Size = new System.Drawing.Size(196, 21);
            this.txtVersionName.TabIndex = 2;
            this.txtVersionName.Text = "V1";
            this.txtVersionName.TextChanged += new System.EventHandler(this.tbNum_TextChanged);
            // 
            // grpPwd
            // 
            this.grpPwd.Controls.Add(this.txtExcelPwd);
            this.grpPwd.Location = new System.Drawing.Point(256, 92);
            this.grpPwd.Name = "grpPwd";
            this.grpPwd.Size = new System.Drawing.Size(220, 69);
            this.grpPwd.TabIndex = 1;
            this.grpPwd.TabStop = false;
            this.grpPwd.Text = "工作簿保护密码";
            // 
            // txtExcelPwd
            // 
            this.txtExcelPwd.Location = new System.Drawing.Point(36, 25);
            this.txtExcelPwd.Name = "txtExcelPwd";
            this.txtExcelPwd.PasswordChar = '*';
            this.txtExcelPwd.Size = new System.Drawing.Size(134, 21);
            this.txtExcelPwd.TabIndex = 2;
            this.txtExcelPwd.Text = "******";
            // 
            // grpArea
            // 
            this.grpArea.Controls.Add(this.chkLockedCell);
            this.grpArea.Controls.Add(this.chkCalculatorResult);
            this.grpArea.Controls.Add(this.chkTitle);
            this.grpArea.Controls.Add(this.chkExpression);
            this.grpArea.Location = new System.Drawing.Point(21, 53);
            this.grpArea.Name = "grpArea";
            this.grpArea.Size = new System.Drawing.Size(224, 108);
            this.grpArea.TabIndex = 1;
            this.grpArea.TabStop = false;
            this.grpArea.Text = "有效区域：";
            this.grpArea.Visible = false;
            // 
            // chkLockedCell
            // 
            this.chkLockedCell.AutoSize = true;
            this.chkLockedCell.Location = new System.Drawing.Point(26, 83);
            this.chkLockedCell.Name = "chkLockedCell";
            this.chkLockedCell.Size = new System.Drawing.Size(144, 16);
            this.chkLockedCell.TabIndex = 0;
            this.chkLockedCell.Text = "被锁定单元格也可选择";
            this.chkLockedCell.UseVisualStyleBackColor = true;
            this.chkLockedCell.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // chkCalculatorResult
            // 
            this.chkCalculatorResult.AutoSize = true;
            this.chkCalculatorResult.Location = new System.Drawing.Point(26, 61);
            this.chkCalculatorResult.Name = "chkCalculatorResult";
            this.chkCalculatorResult.Size = new System.Drawing.Size(144, 16);
            this.chkCalculatorResult.TabIndex = 0;
            this.chkCalculatorResult.Text = "表间公式填充结果可改";
            this.chkCalculatorResult.UseVisualStyleBackColor = true;
            this.chkCalculatorResult.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
            // 
            // chkTitle
            // 
            this.chkTitle.AutoSize = true;
            this.chkTitle.Location = new System.Drawing.Point(26, 39);
            this.chkTitle.Name = "chkTitle";
            this.chkTitle.Size = new System.Drawing.Size(96, 16);
            this.chkTitle.TabIndex = 0;
            this.chkTitle.Text = "标题文字可改";
            this.chkTitle.UseVisualStyleBackColor = true;
            // 
            // chkExpression
            // 
            this.chkExpression.AutoSize = true;
            this.chkExpression.Location = new System.Drawing.Point(26, 17);
            this.chkExpression.Name = "chkExpression";
            this.chkExpression.Size = new System.Drawing.Size(120, 16);
            this.chkExpression.TabIndex = 0;
            this.chkExpression.Text = "工作簿内公式可改";
            this.chkExpression.UseVisualStyleBackColor = true;
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point(19, 22);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(53, 12);
            this.lblNum.TabIndex = 0;
            this.lblNum.Text = "版本号：";
            // 
            // tabPageAdvance
            // 
            this.tabPageAdvance.Controls.Add(this.grpSave);
            this.tabPageAdvance.Controls.Add(this.grpIE);
            this.tabPageAdvance.Controls.Add(this.grpDeviser);
            this.tabPageAdvance.Location = new System.Drawing.Point(4, 21);
            this.tabPageAdvance.Name = "tabPageAdvance";
            this.tabPageAdvance.Size = new System.Drawing.Size(507, 287);
            this.tabPageAdvance.TabIndex = 4;
            this.tabPageAdvance.Text = "高级设置";
            this.tabPageAdvance.UseVisualStyleBackColor = true;
            // 
            // grpSave
            // 
            this.grpSave.Controls.Add(this.chkSaveData);
            this.grpSave.Controls.Add(this.chkWeb);
            this.grpSave.Controls.Add(this.chkSaveXls);
            this.grpSave.Location = new System.Drawing.Point(3, 163);
            this.grpSave.Name = "grpSave";
            this.grpSave.Size = new System.Drawing.Size(200, 113);
            this.grpSave.TabIndex = 0;
            this.grpSave.TabStop = false;
            this.grpSave.Text = "保存设置";
            // 
            // chkSaveData
            // 
            this.chkSaveData.AutoSize = true;
            this.chkSaveData.Checked = true;
            this.chkSaveData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaveData.Location = new System.Drawing.Point(21, 44);
            this.chkSaveData.Name = "chkSaveData";
            this.chkSaveData.Size = new System.Drawing.Size(72, 16);
            this.chkSaveData.TabIndex = 2;
            this.chkSaveData.Text = "保存数据";
            this.chkSaveData.UseVisualStyleBackColor = true;
            // 
            // chkWeb
            // 
            this.chkWeb.AutoSize = true;
            this.chkWeb.Checked = true;
            this.chkWeb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWeb.Location = new System.Drawing.Point(21, 88);
            this.chkWeb.Name = "chkWeb";
            this.chkWeb.Size = new System.Drawing.Size(90, 16);
            this.chkWeb.TabIndex = 1;
            this.chkWeb.Text = "Web上可填报";
            this.chkWeb.UseVisualStyleBackColor = true;
            this.chkWeb.Visible = false;
            // 
            // chkSaveXls
            // 
            this.chkSaveXls.AutoSize = true;
            this.chkSaveXls.Location = new System.Drawing.Point(21, 22);
            this.chkSaveXls.Name = "chkSaveXls";
            this.chkSaveXls.Size = new System.Drawing.Size(102, 16);
            this.chkSaveXls.TabIndex = 0;
            this.chkSaveXls.Text = "保存 .xls文件";
            this.chkSaveXls.UseVisualStyleBackColor = true;
            // 
            // grpIE
            // 
            this.grpIE.Controls.Add(this.radCustom);
            this.grpIE.Controls.Add(this.radDefault);
            this.grpIE.Controls.Add(this.grpLength);
            this.grpIE.Controls.Add(this.grpAspect);
            this.grpIE.Controls.Add(this.grpHf);
            this.grpIE.Location = new System.Drawing.Point(214, 13);
            this.grpIE.Name = "grpIE";
            this.grpIE.Size = new System.Drawing.Size(281, 263);
            this.grpIE.TabIndex = 0;
            this.grpIE.TabStop = false;
            this.grpIE.Text = "IE打印设置";
            // 
            // radCustom
            // 
            this.radCustom.AutoSize = true;
            this.radCustom.Location = new System.Drawing.Point(153, 24);
            this.radCustom.Name = "radCustom";
            this.radCustom.Size = new System.Drawing.Size(107, 16);
            this.radCustom.TabIndex = 2;
            this.radCustom.Text = "自定义打印设置";
            this.radCustom.UseVisualStyleBackColor = true;
            this.radCustom.CheckedChanged += new System.EventHandler(this.radCustom_CheckedChanged);
            // 
            // radDefault
            // 
            this.radDefault.AutoSize = true;
            this.radDefault.Checked = true;
            this.radDefault.Location = new System.Drawing.Point(18, 23);
            this.radDefault.Name = "radDefault";
            this.radDefault.Size = new System.Drawing.Size(95, 16);
            this.radDefault.TabIndex = 1;
            this.radDefault.TabStop = true;
            this.radDefault.Text = "默认打印设置";
            this.radDefault.UseVisualStyleBackColor = true;
            this.radDefault.CheckedChanged += new System.EventHandler(this.radDefault_CheckedChanged);
            // 
            // grpLength
            // 
            this.grpLength.Controls.Add(this.lblDown);
            this.grpLength.Controls.Add(this.lblRight);
            this.grpLength.Controls.Add(this.lblUp);
            this.grpLength.Controls.Add(this.lblLeft);
            this.grpLength.Controls.Add(this.txtDown);
            this.grpLength.Controls.Add(this.txtRight);
            this.grpLength.Controls.Add(this.txtUp);
            this.grpLength.Controls.Add(this.txtLeft);
            this.grpLength.Enabled = false;
            this.grpLength.Location = new System.Drawing.Point(91, 156);
            this.grpLength.Name = "grpLength";
            this.grpLength.Size = new System.Drawing.Size(183, 94);
            this.grpLength.TabIndex = 0;
            this.grpLength.TabStop = false;
            this.grpLength.Text = "页边距(毫米)";
            // 
            // lblDown
            // 
            this.lblDown.AutoSize = true;
            this.lblDown.Location = new System.Drawing.Point(94, 64);
            this.lblDown.Name = "lblDown";
            this.lblDown.Size = new System.Drawing.Size(29, 12);
            this.lblDown.TabIndex = 7;
            this.lblDown.Text = "下：";
            // 
            // lblRight
            // 
            this.lblRight.AutoSize = true;
            this.lblRight.Location = new System.Drawing.Point(94, 28);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(29, 12);
            this.lblRight.TabIndex = 6;
            this.lblRight.Text = "右：";
            // 
            // lblUp
            // 
            this.lblUp.AutoSize = true;
            this.lblUp.Location = new System.Drawing.Point(4, 64);
            this.lblUp.Name = "lblUp";
            this.lblUp.Size = new System.Drawing.Size(29, 12);
            this.lblUp.TabIndex = 5;
            this.lblUp.Text = "上：";
            // 
            // lblLeft
            // 
            this.lblLeft.AutoSize = true;
            this.lblLeft.Location = new System.Drawing.Point(4, 28);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(29, 12);
            this.lblLeft.TabIndex = 4;
            this.lblLeft.Text = "左：";
            // 
            // txtDown
            // 
            this.txtDown.Location = new System.Drawing.Point(129, 61);
            this.txtDown.Name = "txtDown";
            this.txtDown.Size = new System.Drawing.Size(40, 21);
            this.txtDown.TabIndex = 3;
            this.txtDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDown_KeyPress);
            // 
            // txtRight
            // 
            this.txtRight.Location = new System.Drawing.Point(129, 25);
            this.txtRight.Name = "txtRight";
            this.txtRight.Size = new System.Drawing.Size(40, 21);
            this.txtRight.TabIndex = 2;
            this.txtRight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRight_KeyPress);
            // 
            // txtUp
            // 
            this.txtUp.Location = new System.Drawing.Point(39, 61);
            this.txtUp.Name = "txtUp";
            this.txtUp.Size = new System.Drawing.Size(40, 21);
            this.txtUp.TabIndex = 1;
            this.txtUp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUp_KeyPress);
            // 
            // txtLeft
            // 
            this.txtLeft.Location = new System.Drawing.Point(39, 25);
            this.txtLeft.Name = "txtLeft";
            this.txtLeft.Size = new System.Drawing.Size(40, 21);
            this.txtLeft.TabIndex = 0;
            this.txtLeft.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLeft_KeyPress);
            // 
            // grpAspect
            // 
            this.grpAspect.Controls.Add(this.radLce);
            this.grpAspect.Controls.Add(this.radPortrait);
            this.grpAspect.Enabled = false;
            this.grpAspect.Location = new System.Drawing.Point(6, 155);
            this.grpAspect.Name = "grpAspect";
            this.grpAspect.Size = new System.Drawing.Size(79, 95);
            this.grpAspect.TabIndex = 0;
            this.grpAspect.TabStop = false;
            this.grpAspect.Text = "方向";
            // 
            // radLce
            // 
            this.radLce.AutoSize = true;
            this.radLce.Location = new System.Drawing.Point(12, 53);
            this.radLce.Name = "radLce";
            this.radLce.Size = new System.Drawing.Size(47, 16);
            this.radLce.TabIndex = 1;
            this.radLce.Text = "横向";
            this.radLce.UseVisualStyleBackColor = true;
            // 
            // radPortrait
            // 
            this.radPortrait.AutoSize = true;
            this.radPortrait.Checked = true;
            this.radPortrait.Location = new System.Drawing.Point(12, 28);
            this.radPortrait.Name = "radPortrait";
            this.radPortrait.Size = new System.Drawing.Size(47, 16);
            this.radPortrait.TabIndex = 0;
            this.radPortrait.TabStop = true;
            this.radPortrait.Text = "纵向";
            this.radPortrait.UseVisualStyleBackColor = true;
            // 
            // grpHf
            // 
            this.grpHf.Controls.Add(this.lblHander);
            this.grpHf.Controls.Add(this.lblFooter);
            this.grpHf.Controls.Add(this.txtPageFoot);
            this.grpHf.Controls.Add(this.txtPangHead);
            this.grpHf.Enabled = false;
            this.grpHf.Location = new System.Drawing.Point(6, 46);
            this.grpHf.Name = "grpHf";
            this.grpHf.Size = new System.Drawing.Size(268, 103);
            this.grpHf.TabIndex = 0;
            this.grpHf.TabStop = false;
            this.grpHf.Text = "页眉和页脚";
            // 
            // lblHander
            // 
            this.lblHander.AutoSize = true;
            this.lblHander.Location = new System.Drawing.Point(10, 17);
            this.lblHander.Name = "lblHander";
            this.lblHander.Size = new System.Drawing.Size(41, 12);
            this.lblHander.TabIndex = 3;
            this.lblHander.Text = "页眉：";
            // 
            // lblFooter
            // 
            this.lblFooter.AutoSize = true;
            this.lblFooter.Location = new System.Drawing.Point(10, 59);
            this.lblFooter.Name = "lblFooter";
            this.lblFooter.Size = new System.Drawing.Size(41, 12);
            this.lblFooter.TabIndex = 2;
            this.lblFooter.Text = "页脚：";
            // 
            // txtPageFoot
            // 
            this.txtPageFoot.Location = new System.Drawing.Point(12, 77);
            this.txtPageFoot.Name = "txtPageFoot";
            this.txtPageFoot.Size = new System.Drawing.Size(242, 21);
            this.txtPageFoot.TabIndex = 1;
            // 
            // txtPangHead
            // 
            this.txtPangHead.Location = new System.Drawing.Point(13, 32);
            this.txtPangHead.Name = "txtPangHead";
            this.txtPangHead.Size = new System.Drawing.Size(241, 21);
            this.txtPangHead.TabIndex = 0;
            // 
            // grpDeviser
            // 
            this.grpDeviser.BackColor = System.Drawing.SystemColors.Control;
            this.grpDeviser.Controls.Add(this.lstBoard);
            this.grpDeviser.Controls.Add(this.btnVsop);
            this.grpDeviser.Location = new System.Drawing.Point(3, 13);
            this.grpDeviser.Name = "grpDeviser";
            this.grpDeviser.Size = new System.Drawing.Size(200, 144);
            this.grpDeviser.TabIndex = 0;
            this.grpDeviser.TabStop = false;
            this.grpDeviser.Text = "模板设计者";
            // 
            // lstBoard
            // 
            this.lstBoard.BackColor = System.Drawing.SystemColors.Control;
            this.lstBoard.FormattingEnabled = true;
            this.lstBoard.ItemHeight = 12;
            this.lstBoard.Items.AddRange(new object[] {
            "    点击下方按钮，进入高级设计",
            "权限设置。包括：设置本模板的设",
            "计权限、设置本模板数据表的使用",
            "权限"});
            this.lstBoard.Location = new System.Drawing.Point(8, 26);
            this.lstBoard.Name = "lstBoard";
            this.lstBoard.Size = new System.Drawing.Size(186, 52);
            this.lstBoard.TabIndex = 1;
            // 
            // btnVsop
            // 
            this.btnVsop.Enabled = false;
            this.btnVsop.Location = new System.Drawing.Point(33, 99);
            this.btnVsop.Name = "btnVsop";
            this.btnVsop.Size = new System.Drawing.Size(133, 33);
            this.btnVsop.TabIndex = 0;
            this.btnVsop.Text = "高级设计权限(&A)...";
            this.btnVsop.UseVisualStyleBackColor = true;
            // 
            // tabPageIndex
            // 
            this.tabPageIndex.Controls.Add(this.grpIndex);
            this.tabPageIndex.Controls.Add(this.chkAmend);
            this.tabPageIndex.Controls.Add(this.chkConfirm);
            this.tabPageIndex.Location = new System.Drawing.Point(4, 21);
            this.tabPageIndex.Name = "tabPageIndex";
            this.tabPageIndex.Size = new System.Drawing.Size(507, 287);
            this.tabPageIndex.TabIndex = 5;
            this.tabPageIndex.Text = "索引信息";
            this.tabPageIndex.UseVisualStyleBackColor = true;
            // 
            // grpIndex
            // 
            this.grpIndex.Controls.Add(this.dataGridViewIndex);
            this.grpIndex.Controls.Add(this.radGut);
            this.grpIndex.Controls.Add(this.radInput);
            this.grpIndex.Controls.Add(this.radIndexDefault);
            this.grpIndex.Location = new System.Drawing.Point(37, 75);
            this.grpIndex.Name = "grpIndex";
            this.grpIndex.Size = new System.Drawing.Size(437, 198);
            this.grpIndex.TabIndex = 2;
            this.grpIndex.TabStop = false;
            this.grpIndex.Text = "模板索引项";
            // 
            // dataGridViewIndex
            // 
            this.dataGridViewIndex.AllowUserToAddRows = false;
            this.dataGridViewIndex.AllowUserToResizeColumns = false;
            this.dataGridViewIndex.AllowUserToResizeRows = false;
            this.dataGridViewIndex.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewIndex.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewIndex.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewIndex.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dataGridViewIndex.Location = new System.Drawing.Point(115, 42);
            this.dataGridViewIndex.Name = "dataGridViewIndex";
            this.dataGridViewIndex.RowHeadersVisible = false;
            this.dataGridViewIndex.RowHeadersWidth = 21;
            this.dataGridViewIndex.RowTemplate.Height = 23;
            this.dataGridViewIndex.Size = new System.Drawing.Size(316, 150);
            this.dataGridViewIndex.TabIndex = 3;
            // 
            // Column1
            // 
            this.Column1.FillWeight = 50F;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.Width = 30;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "数据表";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "数据项";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // radGut
            // 
            this.radGut.AutoSize = true;
            this.radGut.Location = new System.Drawing.Point(15, 64);
            this.radGut.Name = "radGut";
            this.radGut.Size = new System.Drawing.Size(77, 16);
            this.radGut.TabIndex = 2;
            this.radGut.Text = "报表内容:";
            this.radGut.UseVisualStyleBackColor = true;
            // 
            // radInput
            // 
            this.radInput.AutoSize = true;
            this.radInput.Location = new System.Drawing.Point(15, 42);
            this.radInput.Name = "radInput";
            this.radInput.Size = new System.Drawing.Size(53, 16);
            this.radInput.TabIndex = 1;
            this.radInput.Text = "输入:";
            this.radInput.UseVisualStyleBackColor = true;
            // 
            // radIndexDefault
            // 
            this.radIndexDefault.AutoSize = true;
            this.radIndexDefault.Checked = true;
            this.radIndexDefault.Location = new System.Drawing.Point(15, 20);
            this.radIndexDefault.Name = "radIndexDefault";
            this.radIndexDefault.Size = new System.Drawing.Size(47, 16);
            this.radIndexDefault.TabIndex = 0;
            this.radIndexDefault.TabStop = true;
            this.radIndexDefault.Text = "默认";
            this.radIndexDefault.UseVisualStyleBackColor = true;
            // 
            // chkAmend
            // 
            this.chkAmend.AutoSize = true;
            this.chkAmend.Location = new System.Drawing.Point(37, 42);
            this.chkAmend.Name = "chkAmend";
            this.chkAmend.Size = new System.Drawing.Size(180, 16);
            this.chkAmend.TabIndex = 1;
            this.chkAmend.Text = "保存报表时索引选项不可修改";
            this.chkAmend.UseVisualStyleBackColor = true;
            // 
            // chkConfirm
            // 
            this.chkConfirm.AutoSize = true;
            this.chkConfirm.Location = new System.Drawing.Point(37, 20);
            this.chkConfirm.Name = "chkConfirm";
            this.chkConfirm.Size = new System.Drawing.Size(168, 16);
            this.chkConfirm.TabIndex = 0;
            this.chkConfirm.Text = "保存报表时不弹出确认界面";
            this.chkConfirm.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(280, 322);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "确定(&O)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(361, 322);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 9;
            this.btnCancle.Text = "取消(&A)";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(443, 322);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 10;
            this.btnHelp.Text = "帮助(&H)";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // frmCreateTemplateDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 352);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabCl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreateTemplateDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "模板属性";
            this.Load += new System.EventHandler(this.frmCreateTemplateDialog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.bTable_FormClosed);
            this.tabCl.ResumeLayout(false);
            this.tabPageBasic.ResumeLayout(false);
            this.tabPageBasic.PerformLayout();
            this.grpTime.ResumeLayout(false);
            this.grpTime.PerformLayout();
            this.grpType.ResumeLayout(false);
            this.grpType.PerformLayout();
            this.tabPageFillPriority.ResumeLayout(false);
            this.tabPageFillPriority.PerformLayout();
            this.tabPageViewPriority.ResumeLayout(false);
            this.tabPageViewPriority.PerformLayout();
            this.tabPageVersion.ResumeLayout(false);
            this.tabPageVersion.PerformLayout();
            this.grpPwd.ResumeLayout(false);
            this.grpPwd.PerformLayout();
            this.grpArea.ResumeLayout(false);
            this.grpArea.PerformLayout();
            this.tabPageAdvance.ResumeLayout(false);
            this.grpSave.ResumeLayout(false);
            this.grpSave.PerformLayout();
            this.grpIE.ResumeLayout(false);
            this.grpIE.PerformLayout();
            this.grpLength.ResumeLayout(false);
            this.grpLength.PerformLayout();
            this.grpAspect.ResumeLayout(false);
            this.grpAspect.PerformLayout();
            this.grpHf.ResumeLayout(false);
            this.grpHf.PerformLayout();
            this.grpDeviser.ResumeLayout(false);
            this.tabPageIndex.ResumeLayout(false);
            this.tabPageIndex.PerformLayout();
            this.grpIndex.ResumeLayout(false);
            this.grpIndex.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIndex)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

     
    }
}
