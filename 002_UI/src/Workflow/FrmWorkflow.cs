using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BO.Template;
using DAL;
using DAL.Entity;
using Utilities;

namespace UI.Workflow
{
    /// <summary>
    /// 工作流设计：模板的审批流程是一串依次执行的步骤，每步一个名称和一个岗位（部门+角色）。
    /// 保存为模板的流程模板（Id为模板ID"报表ID.版本号"），步骤按顺序写在流程标记中。
    /// </summary>
    public class FrmWorkflow : Form
    {
        private EntityUtilites m_oEntityUtilites = EntityUtilites.getInstance();
        private string m_strTemplateID;
        private WorkflowTemplate m_oWorkflow;
        private List<Department> m_listDepartment = new List<Department>();
        private List<Role> m_listRole = new List<Role>();
        private TextBox txtName;
        private DataGridView dgvSteps;

        public FrmWorkflow()
        {
            this.Text = "工作流设计";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(560, 340);
            foreach (Department d in m_oEntityUtilites.getDepartment(null))
                m_listDepartment.Add(d);
            foreach (Role r in m_oEntityUtilites.getRoles())
                m_listRole.Add(r);

            txtName = new TextBox { Location = new Point(85, 12), Width = 370 };
            dgvSteps = new DataGridView { Location = new Point(12, 42), Size = new Size(443, 286), AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            dgvSteps.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvSteps.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "步骤名称", MaxInputLength = 50, Width = 160 });
            dgvSteps.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "部门", DataSource = m_listDepartment, DisplayMember = "DbDeptName", ValueMember = "Id", Width = 140 });
            dgvSteps.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "角色", DataSource = m_listRole, DisplayMember = "DbroleName", ValueMember = "Id", Width = 140 });
            dgvSteps.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvSteps_CellFormatting);
            this.Controls.Add(new Label { Text = "流程名称：", Location = new Point(12, 15), AutoSize = true });
            this.Controls.AddRange(new Control[] { txtName, dgvSteps });

            string[] texts = { "添加(&A)", "删除(&D)", "上移(&U)", "下移(&N)", "保存(&S)", "取消(&C)" };
            EventHandler[] handlers = { btnAdd_Click, btnRemove_Click, btnUp_Click, btnDown_Click, btnSave_Click, null };
            for (int i = 0; i < texts.Length; i++)
            {
                Button btn = new Button { Text = texts[i], Location = new Point(470, 42 + i * 32 + (i >= 4 ? 20 : 0)), Anchor = AnchorStyles.Top | AnchorStyles.Right };
                if (handlers[i] != null)
                    btn.Click += handlers[i];
                else
                {
                    btn.DialogResult = DialogResult.Cancel;
                    this.CancelButton = btn;
                }
                this.Controls.Add(btn);
            }
        }

        /// <summary>
        /// 显示模板已有的流程（没有时为空流程，名称取模板名称）
        /// </summary>
        public void LoadWorkflow(ExcelTemplate template)
        {
            m_strTemplateID = template.TemplateID;
            this.Text = "工作流设计 - " + template.TemplateNo + " " + template.TemplateName;
            m_oWorkflow = m_oEntityUtilites.GetWorkflowTemplate(m_strTemplateID);
            if (m_oWorkflow == null)
            {
                txtName.Text = template.TemplateName;
                return;
            }
            txtName.Text = m_oWorkflow.WorkflowName;
            XmlDocument doc = new XmlDocument();
            doc.Load(new MemoryStream(m_oWorkflow.WorkflowMarkup));
            // 步骤的顺序是流程标记中带ActivityGuid属性的元素的顺序
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                XmlElement step = node as XmlElement;
                if (step == null || !step.HasAttribute("ActivityGuid"))
                    continue;
                foreach (ActivityTask task in m_oWorkflow.ActivityTasks)
                {
                    if (task.ActivityGuid != new Guid(step.GetAttribute("ActivityGuid")))
                        continue;
                    int i = dgvSteps.Rows.Add(task.TaskName);
                    dgvSteps.Rows[i].Tag = task;
                    if (task.ActivityJobs.Count > 0)
                    {
                        ActivityJob job = (ActivityJob)task.ActivityJobs[0];
                        dgvSteps.Rows[i].Cells[1].Value = job.Department.Id;
                        dgvSteps.Rows[i].Cells[2].Value = job.Role.Id;
                    }
                }
            }
        }

        /// <summary>
        /// 部门、角色列显示名称（Mono的下拉列不按DisplayMember显示）
        /// </summary>
        private void dgvSteps_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.Value != null)
                e.Value = m_listDepartment.Find(d => d.Id == (string)e.Value).DbDeptName;
            else if (e.ColumnIndex == 2 && e.Value != null)
                e.Value = m_listRole.Find(r => r.Id == (int)e.Value).DbroleName;
            else
                return;
            e.FormattingApplied = true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            int i = dgvSteps.Rows.Add("步骤" + (dgvSteps.Rows.Count + 1));
            dgvSteps.CurrentCell = dgvSteps.Rows[i].Cells[0];
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (dgvSteps.CurrentRow != null)
                dgvSteps.Rows.Remove(dgvSteps.CurrentRow);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveCurrentRow(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveCurrentRow(1);
        }

        private void MoveCurrentRow(int iOffset)
        {
            if (dgvSteps.CurrentRow == null)
                return;
            int i = dgvSteps.CurrentRow.Index + iOffset;
            if (i < 0 || i >= dgvSteps.Rows.Count)
                return;
            DataGridViewRow row = dgvSteps.CurrentRow;
            dgvSteps.Rows.Remove(row);
            dgvSteps.Rows.Insert(i, row);
            dgvSteps.CurrentCell = row.Cells[0];
        }

        /// <summary>
        /// 保存流程模板、各步骤的任务及其岗位；去掉的步骤连同其岗位从库中删除
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvSteps.EndEdit();
            foreach (DataGridViewRow row in dgvSteps.Rows)
            {
                if (string.IsNullOrEmpty(row.Cells[0].Value as string) || row.Cells[1].Value == null || row.Cells[2].Value == null)
                {
                    MessageBox.Show(this, "每个步骤都要填写名称并选择部门和角色", "提示消息");
                    return;
                }
            }
            if (m_oWorkflow == null)
            {
                m_oWorkflow = new WorkflowTemplate();
                m_oWorkflow.Id = m_strTemplateID;
            }
            List<ActivityTask> listTask = new List<ActivityTask>();
            foreach (DataGridViewRow row in dgvSteps.Rows)
                if (row.Tag != null)
                    listTask.Add((ActivityTask)row.Tag);
            // 先从流程模板的任务列表中拿掉，级联保存时才不会把删掉的任务又存回去
            foreach (ActivityTask task in new ArrayList(m_oWorkflow.ActivityTasks))
            {
                if (!listTask.Contains(task))
                {
                    m_oWorkflow.RemoveActivityTask(task);
                    m_oEntityUtilites.RemoveActivityTask(task);
                }
            }

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Workflow"));
            foreach (DataGridViewRow row in dgvSteps.Rows)
            {
                ActivityTask task = row.Tag as ActivityTask;
                if (task == null)
                {
                    task = new ActivityTask();
                    task.ActivityGuid = Guid.NewGuid();
                    m_oWorkflow.AddActivityTask(task);
                    row.Tag = task;
                }
                if (task.ActivityJobs.Count == 0)
                    task.AddActivityJob(new ActivityJob());
                task.TaskName = (string)row.Cells[0].Value;
                ActivityJob job = (ActivityJob)task.ActivityJobs[0];
                job.Department = m_listDepartment.Find(d => d.Id == (string)row.Cells[1].Value);
                job.Role = m_listRole.Find(r => r.Id == (int)row.Cells[2].Value);
                XmlElement step = doc.CreateElement("Step");
                step.SetAttribute("ActivityGuid", task.ActivityGuid.ToString());
                doc.DocumentElement.AppendChild(step);
            }
            m_oWorkflow.WorkflowName = txtName.Text;
            m_oWorkflow.IsValidated = true;
            m_oWorkflow.CreatedBy = (int)GlobalVariable.getVariable(GlobalVariable.CurrentUserID);
            m_oWorkflow.CreatedOn = DateTime.Now;
            m_oWorkflow.WorkflowMarkup = Encoding.UTF8.GetBytes(doc.OuterXml);
            m_oWorkflow.FirstActivityGuid = dgvSteps.Rows.Count > 0 ? ((ActivityTask)dgvSteps.Rows[0].Tag).ActivityGuid : Guid.Empty;
            m_oEntityUtilites.SaveOrUpdateEntity<WorkflowTemplate>(m_oWorkflow);
            this.DialogResult = DialogResult.OK;
        }
    }
}
