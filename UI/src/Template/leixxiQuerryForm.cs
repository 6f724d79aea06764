/*
 * Shows a single ctlQuerrySameTemplate control in a small form that has no logic of its own;
 * getTemplateName on that control is set to null during setup.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace UI.Template
{
    public class leixxiQuerryForm :  System.Windows.Forms.Form
    {
        private ctlQuerrySameTemplate ctlQuerrySameTemplate1;
        private System.ComponentModel.IContainer components = null;

        public leixxiQuerryForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

	

		#region Windows 窗体设计器生成的代码
		
		/// <summary>
		/// Builds the embedded control and places it on the form.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(leixxiQuerryForm));
		this.ctlQuerrySameTemplate1 = new UI.Template.ctlQuerrySameTemplate();
		this.SuspendLayout();
		// 
		// ctlQuerrySameTemplate1
		// 
		this.ctlQuerrySameTemplate1.getTemplateName = null;
		this.ctlQuerrySameTemplate1.Location = new System.Drawing.Point(33, 49);
		this.ctlQuerrySameTemplate1.Name = "ctlQuerrySameTemplate1";
		this.ctlQuerrySameTemplate1.Size = new System.Drawing.Size(307, 157);
		this.ctlQuerrySameTemplate1.TabIndex = 0;
		// 
		// leixxiQuerryForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(352, 265);
		this.Controls.Add(this.ctlQuerrySameTemplate1);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.Name = "leixxiQuerryForm";
		this.Text = "leixxiQuerryForm";
		this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
