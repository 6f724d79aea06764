/*
 * Runs a modal dialog that defines a new auto-numbering rule (IdRule) or edits an existing one,
 * and offers a static helper that builds a first number from a rule. The constructor picks the
 * mode, and the caller then calls ShowAutoInfo (new) or showAutoInfo (edit); each blocks on
 * ShowDialog and returns m_oidrule. While the dialog is open, the radio buttons and the prefix and
 * digit-count boxes keep a live sample number in txt_example. OK checks the name's characters and
 * that no other stored rule uses it, builds the rule, and saves or updates it through
 * EntityUtilites. It can also write the sample into the idRec table as the current maximum for
 * today.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using BO;
using DAL;
using DAL.Entity;
using BO.Template;
using BO.Template.DatatransferObject;
using System.Text.RegularExpressions;

namespace UI.Template
{
    public partial class frmDefineAutoNo : Form
    {
        /// <summary>
        /// The rule being edited or created, and the value handed back to the caller. It stays null
        /// for a new rule until createIdRule runs, and is set back to null when saving fails.
        /// </summary>
        private IdRule m_oidrule;
        /// <summary>
        /// Data-access helper. It is fetched through getInstance on first use in checkStringError
        /// and fetched again in btn_ok_Click.
        /// </summary>
        private DAL.EntityUtilites m_oEntityUtilitesObject;

        /// <summary>
        /// New-rule mode. Defaults are YYMMDD, three sequence digits and start 1.
        /// </summary>
        public frmDefineAutoNo()
        {
            InitializeComponent();
            // Tells createIdRule to allocate a fresh IdRule and tells btn_ok_Click to insert
            // rather than update.
            isLoadAutoNo = false;
            // Setting Checked in code does not raise the Click handlers, so the sample is built by
            // the txt_size change below instead.
            rbtn_yymmdd.Checked = true;
            // This raises txt_size_TextChanged, which fills txt_example for the YYMMDD format
            // checked just above; with prefix "" this gives the two-digit year, month and day
            // followed by "001".
            txt_size.Text = "3";
            txt_start.Text = "1";
        }
        /// <summary>
        /// Edit mode: keeps the caller's rule object, which createIdRule later overwrites in place.
        /// </summary>
        public frmDefineAutoNo(IdRule idrule)
        {
            InitializeComponent();
            m_oidrule = idrule;
            isLoadAutoNo = true;
        }
        /// <summary>
        /// Copies the rule's fields into the controls, shows the dialog and returns the (possibly
        /// modified) rule. The rule passed in is displayed, but the one returned is the one given
        /// to the constructor.
        /// </summary>
        internal IdRule showAutoInfo(IdRule idrule)
        {
            this.txt_number.Text = idrule.DbidName;
            // Changing the prefix raises txt_prefix_TextChanged; the date-style branches below
            // then replace the sample it produced.
            this.txt_prefix.Text = idrule.Dbprefix;
            if (idrule.DbymdStyle == (short)enumDateTimeStyle.None)
            {
                this.rbtn_none.Checked = true;
                DateTime now = DateTime.Now;
                // flag true makes the sample use a fixed width of 3 digits instead of txt_size.
                this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.None, now, true );
            }
            if (idrule.DbymdStyle == (short)enumDateTimeStyle.YYMM)
            {
                this.rbtn_yymm.Checked = true;
                DateTime now = DateTime.Now;
                this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YYMM, now, true);
            }
            if (idrule.DbymdStyle == (short)enumDateTimeStyle.YYYYMM)
            {
                this.rbtn_yyyymm.Checked = true;
                DateTime now = DateTime.Now;
                this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YYYYMM, now, true);
            }
            if (idrule.DbymdStyle == (short)enumDateTimeStyle.YYMMDD)
            {
                this.rbtn_yymmdd.Checked = true;
                DateTime now = DateTime.Now;
                this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YYMMDD, now, true);

            }
            if (idrule.DbymdStyle == (short)enumDateTimeStyle.YYYYMMDD)
            {
                this.rbtn_yyyymmdd.Checked = true;
                DateTime now = DateTime.Now;
                this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YYYYMMDD, now, true);
            }
            if (idrule.DbymdStyle == (short)enumDateTimeStyle.YY)
            {
                this.rbtn_yy.Checked = true;
                DateTime now = DateTime.Now;
                this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YY, now, true);
            }
            if (idrule.DbymdStyle == (short)enumDateTimeStyle.YYYY)
            {
                this.rbtn_yyyy.Checked = true;
                DateTime now = DateTime.Now;
                this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YYYY, now, true);
            }
            // In edit mode txt_size starts empty, so this assignment changes the text and raises
            // txt_size_TextChanged, which rebuilds the sample with the rule's own digit count. For
            // example, a DbnoStyle of 5 ends the sample in "00001".
            this.txt_size.Text = Convert.ToString(idrule.DbnoStyle);
            this.txt_start.Text = " 1";
            if (idrule.Dbnws == (short)1)
                this.chk_save.Checked = true;
            // The list holds four entries, so DbreuseStyle must be 0 to 3 or ComboBox throws
            // ArgumentOutOfRangeException.
            this.cmb_use.SelectedIndex =(int )idrule.DbreuseStyle ;
            ShowDialog();
            return m_oidrule;
        }
        /// <summary>
        /// New-rule entry point: defaults the reuse list to its first entry. It returns null if the
        /// dialog closes before a successful save.
        /// </summary>
        internal IdRule ShowAutoInfo()
        {
            cmb_use.SelectedIndex = 0;
            ShowDialog();
            return m_oidrule;
        }
        private void rbtn_none_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.None, now, false);
        }

        /// <summary>
        /// Copies the controls into m_oidrule, which is a new object in new mode and the caller's
        /// object in edit mode. At most one date radio is checked because they share groupBox1, so
        /// at most one of the assignments below takes effect.
        /// </summary>
        private IdRule createIdRule()
        {
            if (!this.isLoadAutoNo)
                m_oidrule = new IdRule();
            m_oidrule.DbidName = this.txt_number.Text.Trim();
            m_oidrule.Dbprefix = this.txt_prefix.Text.Trim();
            if (this.rbtn_none.Checked)
                m_oidrule.DbymdStyle = (short)enumDateTimeStyle.None;
            if (this.rbtn_yymm.Checked)
                m_oidrule.DbymdStyle = (short)enumDateTimeStyle.YYMM;
            if (this.rbtn_yyyymm.Checked)
                m_oidrule.DbymdStyle = (short)enumDateTimeStyle.YYYYMM;
            if (this.rbtn_yymmdd.Checked)
                m_oidrule.DbymdStyle = (short)enumDateTimeStyle.YYMMDD;
            if (this.rbtn_yyyymmdd.Checked)
                m_oidrule.DbymdStyle = (short)enumDateTimeStyle.YYYYMMDD;
            if (this.rbtn_yy.Checked)
                m_oidrule.DbymdStyle = (short)enumDateTimeStyle.YY;
            if (this.rbtn_yyyy.Checked)
                m_oidrule.DbymdStyle = (short)enumDateTimeStyle.YYYY;
            if (this.chk_save.Checked)
                m_oidrule.Dbnws = (short)1;
            else
                m_oidrule.Dbnws = (short)0;
            // Throws on non-numeric text; btn_ok_Click checks txt_size with short.TryParse before
            // calling here.
            m_oidrule.DbnoStyle = Convert .ToInt16 (this.txt_size.Text) ;
            // The list position is stored as is, so the order of the cmb_use items is the stored
            // value.
            m_oidrule.DbreuseStyle = Convert.ToInt16(this.cmb_use.SelectedIndex);
            return m_oidrule;
        }
        /// <summary>
        /// Returns 2 if the first character is not an ASCII letter, an underscore or a character in
        /// the 一–龥 range. It returns 0 if the start is allowed but a later character is outside
        /// letters, digits, underscore and that range, and 1 otherwise. For example, "_a1" gives 1,
        /// "1ab" gives 2 and "ab-c" gives 0.
        /// </summary>
        private int vadit(string name)
        {
            Regex CheckBegin = new Regex("^[a-zA-Z]");
            Regex CheckBegin1 = new Regex("^[_]+");
            Regex CheckBegin2 = new Regex("^[一-龥]");
            Regex CheckStr = new Regex("^[a-zA-Z0-9_一-龥]+$");
            if (CheckBegin.IsMatch(name) || CheckBegin1.IsMatch(name) || CheckBegin2.IsMatch(name))
            {
                if (!CheckStr.IsMatch(name))
                {

                    return 0;

                }
            } 
            else
            {
                return 2;
            }
            return 1;

        }
        /// <summary>
        /// Validates the rule name and shows a message for the first problem found. In order it
        /// checks for an empty name, then character rules (via vadit on the trimmed text), then a
        /// duplicate among all stored rules.
        /// </summary>
        private bool checkStringError(String context)
        {
            if (context.Trim().Equals(""))
            {
                MessageBox.Show(this, "请在流水号名文本框输入类型名称", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            switch (vadit(context.Trim()))
            {
                case 0:
                    MessageBox.Show(this, "流水号名只能由中英文、数字、下划线组成", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                case 2:
                    MessageBox.Show(this, "流水号名只能由中英文、下划线开始", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
            }
            if (m_oEntityUtilitesObject == null)
                m_oEntityUtilitesObject = DAL.EntityUtilites.getInstance();
            IList idrule = m_oEntityUtilitesObject.getIdRule(null);
            if (idrule != null)
            {
                foreach (IdRule temp in idrule)
                {
                    // With no current rule, any stored rule with this name is a clash. When
                    // editing, the rule with the same Id is skipped so a rule can keep its own
                    // name.
                    if (this.m_oidrule == null)
                    {
                        if (temp.DbidName.Equals(context))
                        {
                            MessageBox.Show(this, "名称为" + context + "的流水号已经存在！","提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                    else{
                    if (temp.Id != m_oidrule.Id)
                    {
                        if (temp.DbidName.Equals(context))
                        {
                            MessageBox.Show(this, "名称为" + context + "的流水号已经存在！","提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                    }

                }
            }
            return true;

        }

        /// <summary>
        /// Builds the first number for a rule: trimmed prefix, then the date part, then the
        /// sequence 1 padded to DbnoStyle digits. For example, prefix "AB", style None and
        /// DbnoStyle 3 give "AB001". It returns null for a null rule, for the three reusable styles
        /// and for any value outside the enum.
        /// </summary>
        public static string genNewRuleID(IdRule ir)
        {
            if (ir != null)
            {
                switch ((enumReuseStyle)ir.DbreuseStyle)
                {
                    case enumReuseStyle.AvailableAll:
                    case enumReuseStyle.AvailableToday:
                    case enumReuseStyle.AvailableThisMonth:
                        break;
                    case enumReuseStyle.None:
                        {
                            DateTime now = DateTime.Now;
                            string str = getRuleProfix(ir, now);
                            string newid = "";
                            int rightriverno = 1;
                            newid = str + rightriverno.ToString("D" + ir.DbnoStyle);
                            return newid;
                        }

                }
            }

            return null;
        }
        /// <summary>
        /// Date-part builder from a stored rule. Substring(2, 2) keeps the last two digits of a
        /// four-digit year, and "D2" pads month and day, so month 3 becomes "03".
        /// </summary>
        private static string getRuleProfix(IdRule ir, DateTime now)
        {
            string strYear = "";
            string strMonth = "";
            string strDate = "";
            switch ((enumDateTimeStyle)ir.DbymdStyle)
            {

                case enumDateTimeStyle.None:
                    break;
                 case enumDateTimeStyle.YY:
                    strYear = now.Year.ToString().Substring(2, 2);
                    break;
                case enumDateTimeStyle.YYMM:
                    strYear = now.Year.ToString().Substring(2, 2);
                    strMonth = now.Month.ToString("D2");
                    break;
                case enumDateTimeStyle.YYMMDD:
                    strYear = now.Year.ToString().Substring(2, 2);
                    strMonth = now.Month.ToString("D2");
                    strDate = now.Day.ToString("D2");
                    break;
                case enumDateTimeStyle.YYYY:
                    strYear = now.Year.ToString();
                    break;
                case enumDateTimeStyle.YYYYMM:
                    strYear = now.Year.ToString();
                    strMonth = now.Month.ToString("D2");
                    break;
                case enumDateTimeStyle.YYYYMMDD:
                    strYear = now.Year.ToString();
                    strMonth = now.Month.ToString("D2");
                    strDate = now.Day.ToString("D2");
                    break;

            }
            return ir.Dbprefix.Trim() + strYear + strMonth + strDate;
        }

        /// <summary>
        /// Sample builder from the form's controls. The prefix is read from txt_prefix, not from a
        /// rule. With flag false the sequence width comes from txt_size; with flag true it is fixed
        /// at 3.
        /// </summary>
        private string getRuleProfix(int dateStytle, DateTime now,bool flag)
        {
            int tempNo = 1;
            string strYear = "";
            string strMonth = "";
            string strDate = "";
            switch ((enumDateTimeStyle)dateStytle)
            {
                case enumDateTimeStyle.None:
                    break;
                case enumDateTimeStyle.YY:
                   strYear = now.Year.ToString().Substring(2,2);
                    break;
                case enumDateTimeStyle.YYMM:
                    strYear = now.Year.ToString().Substring(2, 2);
                    strMonth = now.Month.ToString ("D2");
                    break;
                case enumDateTimeStyle.YYMMDD:
                    strYear = now.Year.ToString().Substring(2, 2);
                    strMonth = now.Month.ToString("D2" );
                    strDate =now.Day.ToString("D2");
                    break;
                case enumDateTimeStyle.YYYY:
                     strYear = now.Year.ToString();
                    break;
                case enumDateTimeStyle.YYYYMM:
                     strYear = now.Year.ToString();
                    strMonth = now.Month.ToString("D2");
                    break;
                case enumDateTimeStyle.YYYYMMDD:
                    strYear = now.Year.ToString();
                    strMonth = now.Month.ToString("D2");
                    strDate = now.Day.ToString("D2");
                    break;

            }
            string profix2 = "";
            short size;
            // If the digit count is not a valid short, the current sample is returned unchanged,
            // so typing a non-number into txt_size leaves the sample as it was.
            if (!flag && !short.TryParse(this.txt_size.Text, out size))
                return this.txt_example.Text;
            if (!flag)
                profix2 =txt_prefix.Text.Trim ()+strYear+strMonth+strDate+tempNo.ToString("D" + Convert.ToInt16(this.txt_size.Text));
            else
                profix2 = txt_prefix.Text.Trim() + strYear + strMonth + strDate + tempNo.ToString("D" + Convert.ToInt16(3));
            
            return profix2;
        }
        /// <summary>
        /// True when the form was opened with an existing rule.
        /// </summary>
        private bool isLoadAutoNo = false;

        /// <summary>
        /// OK: validate the name and digit count, build the rule, insert or update it, optionally
        /// reset today's idRec maximum, then close. Any failure returns early and leaves the dialog
        /// open.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            string context = this.txt_number.Text;
            if (!checkStringError(context))
                return;
            short noStyle;
            if (!short.TryParse(this.txt_size.Text, out noStyle))
            {
                MessageBox.Show(this, "请在位数文本框输入数字", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            IdRule ir = createIdRule();
            m_oEntityUtilitesObject = EntityUtilites.getInstance();
            if (!this.isLoadAutoNo)
            {
                try
                {
                    m_oEntityUtilitesObject.saveIdrule(ir);
                }
                catch (Exception ee)
                {
                    MessageBox.Show("保存自动定义编号错误！错误信息：" + ee.Message, "提示信息", MessageBoxButtons.OK);
                    // Nulls the rule so a later cancel hands the caller null instead of an unsaved
                    // object.
                    m_oidrule = null;
                    return;
                }
            }
            if (this.isLoadAutoNo)
            {
                try
                {
                    m_oEntityUtilitesObject.updateIdrule(ir);
                }
                catch (Exception ee)
                {
                    MessageBox.Show("修改自动定义编号错误！错误信息：" + ee.Message, "提示信息", MessageBoxButtons.OK);
                    return;
                }
            }
            if (this.chk_reset.Checked)
            {
                // Single quotes are doubled so the sample and name stay inside their SQL string
                // literals. DateTime.Today is turned into text by string concatenation.
                string sql = "update idRec set db_maxId='" + this.txt_example.Text.Replace("'", "''") + "' where db_idName='" + ir.DbidName.Replace("'", "''") + "' and db_ymd='" + DateTime.Today + "'";
                m_oEntityUtilitesObject.updateOrInsertIdRec(sql);
            }
            Close();
        }
        private void rbtn_yymm_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YYMM, now, false);
        }
        private void rbtn_yyyymm_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YYYYMM, now, false);
        }
        private void rbtn_yymmdd_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YYMMDD, now, false);
        }
        private void rbtn_yyyymmdd_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YYYYMMDD, now, false);
        }
        private void rbtn_yy_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YY, now, false);
        }

        private void rbtn_yyyy_Click(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            this.txt_example.Text = getRuleProfix((int)enumDateTimeStyle.YYYY, now, false);
        }

        /// <summary>
        /// Closes only after the user confirms. m_oidrule is then returned as it stands: null for a
        /// new rule that was never saved, or the rule passed to the constructor.
        /// </summary>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "您确实要取消", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
            {
                Close();
            }
        }

        /// <summary>
        /// Removes every non-digit from the current sample and puts the new prefix in front. For
        /// example, "AB001" becomes "ABC001" when the prefix changes to "ABC".
        /// </summary>
        private void txt_prefix_TextChanged(object sender, EventArgs e)
        {
            Regex rge = new Regex("[^\\d]*");
          this.txt_example.Text=  this.txt_prefix.Text + rge.Replace(this.txt_example.Text.Trim(),"");
        }

        /// <summary>
        /// Rebuilds the sample for whichever date radio is checked, using the new digit count.
        /// </summary>
        private void txt_size_TextChanged(object sender, EventArgs e)
        {
            int stye=3;
            if (this.rbtn_yymmdd.Checked)
                stye = (int)enumDateTimeStyle.YYMMDD;
            if (this.rbtn_yymm.Checked)
                stye = (int)enumDateTimeStyle.YYMM;
            if (this.rbtn_yy.Checked)
                stye = (int)enumDateTimeStyle.YY;
            if (this.rbtn_none.Checked)
                stye = (int)enumDateTimeStyle.None;
            if (this.rbtn_yyyy.Checked)
                stye = (int)enumDateTimeStyle.YYYY;
            if (this.rbtn_yyyymm.Checked)
                stye = (int)enumDateTimeStyle.YYYYMM;
            if (this.rbtn_yyyymmdd.Checked)
                stye = (int)enumDateTimeStyle.YYYYMMDD;
            DateTime now = DateTime.Now;
            this.txt_example.Text = getRuleProfix(stye, now, false);
        }

        /// <summary>
        /// Accepts only the characters '0' to '9'. Every other key character, control characters
        /// included, is marked handled and never reaches the box.
        /// </summary>
        private void txt_start_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ('9' >= e.KeyChar && e.KeyChar >= '0')
            { }
            else
            {
                e.Handled = true;
            }
            
        }
        /// <summary>
        /// 帮助
        /// </summary>
        private void btn_help_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, Utilities.GlobalVariable.ExcelSightHelp, Utilities.GlobalVariable.getHelpAdd("自动编号"));
        }
}
}
