/*
 * Lets the user create a new user-defined data type or edit an existing one, and builds a
 * DataDomain from the form fields. The caller constructs the form in create or edit mode, then
 * calls CreateDataTypeInfo or showDataTypeInfo, which fill the combos and block on ShowDialog. On
 * OK, btn_ok_Click validates the name with checkStringError and vadit, builds the domain with
 * createDataDomain, and saves or updates it through EntityUtilites. The show method then returns
 * m_oDataDomain. One of the show methods must run first, because getDataDomains loads both the
 * existing domains and the EntityUtilites instance that OK relies on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions ;

using UI;
using DAL;
using DAL.Entity;
using Utilities;

namespace UI.Template
{
	/// <summary>
	/// 自定义数据类型
	/// </summary>
	public class frmDefineDataType : System.Windows.Forms.Form
	{
        /// <summary>
        /// In edit mode this is the object passed to the constructor, edited in place; in create
        /// mode it stays null until OK builds one. Both show methods return it, so a cancelled
        /// creation returns null.
        /// </summary>
        DataDomain m_oDataDomain ;	//数据类型对象
        /// <summary>
        /// Filled once by getDataDomains and reused by checkStringError for the duplicate-name
        /// check.
        /// </summary>
        System.Collections.IList m_oDataDomains ;  //数据类型集合
        /// <summary>
        /// Assigned only in getDataDomains, so the save and update calls in btn_ok_Click depend on
        /// a show method having run first.
        /// </summary>
        EntityUtilites   m_oEntityUtilitesObject ; //数据类型相关的操作
		
		#region 窗体设计变量
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txt_typeName;
		private System.Windows.Forms.TextBox txt_maxLength;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txt_nameList;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txt_describe;
		private System.Windows.Forms.Button btn_ok;
		private System.Windows.Forms.Button btn_cancel;
		private System.Windows.Forms.Button btn_help;
		private System.Windows.Forms.ComboBox cmb_typeList;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txt_point;
		private System.Windows.Forms.ComboBox cmb_defaultVaule;
		#endregion
    
      /// <summary>
      /// Set by the constructor that was used; it decides whether OK saves a new domain or updates
      /// the loaded one.
      /// </summary>
      bool isLoadDataType=false; //判断是加载数据类型还是创建
        private System.ComponentModel.IContainer components = null;
      //创建自定义类型
      public frmDefineDataType()
      {
        InitializeComponent();
        isLoadDataType=false;
      }

      //加载自定义类型
      public frmDefineDataType(DataDomain dataDomain)
      {
        InitializeComponent();
        m_oDataDomain=dataDomain;
        isLoadDataType=true;
      }
       
      /// <summary>
      /// 创建一个数据类型
      /// </summary>
      /// <returns></returns>
      internal DataDomain CreateDataTypeInfo()
      {
        // Index 0 fires cmb_typeList_SelectedIndexChanged, which loads the number defaults (10
        // integer digits, 3 decimals).
        cmb_typeList.SelectedIndex = 0;
        cmb_defaultVaule.DataSource = getDataDomains();    
        ShowDialog();
        return m_oDataDomain;
      }
       
      private void cmb_typeList_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         // Every control is first reset to the text-type layout, then the checks below adjust it
         // for the chosen index, so switching between types leaves no stale state.
         txt_maxLength.Visible = true;
         txt_maxLength.Enabled = true;
         cmb_typeList.Visible = true;
         txt_point.Visible =false;
         label3.Text ="限定长度";
         label3.Visible =true;
         label7.Visible =false;
        if(cmb_typeList.SelectedIndex==4 || cmb_typeList.SelectedIndex==3)
        {
          txt_maxLength.Visible= false;
          label3.Visible =false;
        }
         if(cmb_typeList.SelectedIndex == 2)
          txt_maxLength.Enabled = false;
         if(cmb_typeList.SelectedIndex == 0)
         {
           label3.Text = "整数位数";
           txt_maxLength.Text="10";
           label7.Text = "小数位数";
           txt_point.Text = "3";
           txt_point.Visible =true;
           label7.Visible =true;
        }
         if(cmb_typeList.SelectedIndex == 1)
         {
          txt_maxLength.Text="20";
          label7.Text = "(注:每个汉字长度为2)";
          label7.Visible = true;
         }      
      }
 
			/// <summary>
			///  取消按钮
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void btn_cancel_Click(object sender, System.EventArgs e)
			{
				if(MessageBox.Show(this,"您确实要取消","提示信息",MessageBoxButtons.OKCancel,MessageBoxIcon.Asterisk)== DialogResult.OK)
				{
					this.Close();
				}
 
			}
 
			/// <summary>
			///  确定按钮
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
			private void btn_ok_Click(object sender, System.EventArgs e)
			{
                String name=txt_typeName.Text ;
                // Returns false after showing its own warning, so a failed check just leaves the
                // dialog open.
                bool isOrError=this.checkStringError(name);
                if(isOrError){
                 try
                 {
                   m_oDataDomain= createDataDomain();
                 }
                 catch (Exception ex)
                 {
                   MessageBox.Show("自定义数据类型输入错误！错误信息："+ex.Message, "提示信息", MessageBoxButtons.OK); 
                   return ;
                 }
                 if(isLoadDataType == false){
                   try
                   { 
                     m_oEntityUtilitesObject.saveDataDomain(m_oDataDomain);
                   }
                   catch (Exception ex)
                   {
                     MessageBox.Show("保存自定义数据类型错误！错误信息："+ex.Message, "提示信息", MessageBoxButtons.OK); 
                     // Clearing the domain makes the show method return null if the user then
                     // cancels, since nothing was stored.
                     m_oDataDomain = null;
                     return ;
                   }
                 }
                 if(isLoadDataType == true){
                   try{    
                     // The object was already changed in place by createDataDomain, so it stays
                     // changed even if this update throws.
                     m_oEntityUtilitesObject.updateDateType(m_oDataDomain);
                   }catch (Exception ex){
                     MessageBox.Show("修改自定义数据类型错误！错误信息："+ex.Message, "提示信息", MessageBoxButtons.OK); 
                     return ;
                   }
                 }
                  this.Close() ;
                }        
			}
			private DataDomain createDataDomain(){
			  // In edit mode the loaded object is reused, so its Id is kept for the update.
			  DataDomain dataDomain = m_oDataDomain ; 
			  if(isLoadDataType == false)
			     dataDomain = new DataDomain() ;
			  String maxLength=txt_maxLength.Text;
              String point=txt_point.Text ;
              dataDomain.DbDomainName = txt_typeName.Text; 
              if(cmb_typeList.SelectedIndex==0){
                  // Zero decimals becomes a plain int with a fixed length of 20, ignoring the
                  // digit count; for example, 10 digits with 3 decimals gives "decimal(10,3)", DbL
                  // 10 and DbD 3.
                  if(point.Equals("0")){
                    dataDomain.DbInnerType="int";
                    dataDomain.DbL=20;
                    dataDomain.DbD=0;
                  }else{
                    dataDomain.DbInnerType="decimal("+maxLength+","+point+")";
                    // Empty text, or a value above 32767, throws here; btn_ok_Click catches it and
                    // keeps the dialog open.
                    dataDomain.DbD=Convert.ToInt16(point);
                    dataDomain.DbL=Convert.ToInt16(maxLength);            
                  }  
              }
              if(cmb_typeList.SelectedIndex==1){
                dataDomain.DbInnerType = "nvarchar("+maxLength+")";   
                // Throws on empty text, which btn_ok_Click reports as an input error.
                dataDomain.DbL=Convert.ToInt16(maxLength);  
                dataDomain.DbD = 0;
              }
              if(cmb_typeList.SelectedIndex==2){
                dataDomain.DbL=8 ;
                dataDomain.DbD=0 ;
                dataDomain.DbInnerType = "datetime";
              }
              if(cmb_typeList.SelectedIndex==3 || cmb_typeList.SelectedIndex==4){
                dataDomain.DbInnerType = "nvarchar(20)" ;
                dataDomain.DbL=20 ;
                dataDomain.DbD=0 ;
              }
              dataDomain.DbMatchPattern = txt_nameList.Text ;
              dataDomain.DbDftValue = cmb_defaultVaule.Text ;

              //获得 基础类型
              if(cmb_typeList.SelectedIndex == 0){
                dataDomain.DbBaseType = 1 ;
              }
              if(cmb_typeList.SelectedIndex == 1){
                dataDomain.DbBaseType = 2;  
              }
              if(cmb_typeList.SelectedIndex == 2){
                dataDomain.DbBaseType = 3;
              }
              if(cmb_typeList.SelectedIndex == 3){
                dataDomain.DbBaseType = 6;
              }
              if(cmb_typeList.SelectedIndex ==4){
                dataDomain.DbBaseType = 7;
              }
			  return dataDomain ;
			}

			//检验输入的名字的合法性
			private int vadit(String name){
		     // The first character must be a letter, an underscore or a character in the 一–龥 range
		     // (result 2 otherwise), and every character must come from that set plus digits
		     // (result 0 otherwise). For example, "_abc" gives 1, "9abc" gives 2 and "ab-c" gives
		     // 0.
		     Regex reg1 = new Regex("^[a-zA-Z]") ;
		     Regex reg2 = new Regex("^[_]+") ;
		     Regex reg3 = new Regex("^[一-龥]");
		     Regex reg = new Regex(@"^[a-zA-Z0-9_一-龥]+$");
			 if(reg1.IsMatch(name)||reg2.IsMatch(name)||reg3.IsMatch(name)){
		     	if(reg.IsMatch(name)){
				  return 1;
		     	}else{
		     	  return 0;
		     	}
		     }else{
				//表名第一个字符是非法字符
				return 2;
			 }
		}
		//检验输入的名字的合法性和是否与原有的名称相同
		private bool checkStringError(String context){
			bool tag=false;
			if(context.Trim().Equals("")){
			  MessageBox.Show(this, "请在类型名称文本框输入类型名称",  "提示信息",  MessageBoxButtons.OK,  MessageBoxIcon.Warning) ;
				return tag ;
		    }
			// The name is trimmed for the character checks only; the duplicate comparison below
			// uses the text as typed.
			int v=vadit(context.Trim());
		    switch(v){
			  case 0:
			    MessageBox.Show(this, "类型名称只能由中英文、数字、下划线组成",  "提示信息",  MessageBoxButtons.OK,  MessageBoxIcon.Warning);
				return tag;
			  case 1:
			    break;
			  case 2:
			    MessageBox.Show(this, "类型名称只能由中英文、下划线开始",  "提示信息",  MessageBoxButtons.OK,  MessageBoxIcon.Warning);
				return tag;
			}//end switch
			ArrayList arr = new System.Collections.ArrayList() ;
			for(int i = 0 ; m_oDataDomains != null && i < m_oDataDomains.Count ; i++){
			  arr.Add((DataDomain)m_oDataDomains[i]) ;
			}

			if(arr!=null){
			  foreach(DataDomain dataDomain in arr){
			    // A new type clashes with any existing name. An edited type skips the entry with
			    // its own Id, so keeping its current name passes.
			    if(m_oDataDomain == null){
		     	  if(context.Equals(dataDomain.DbDomainName)){
					 MessageBox.Show(this, "名称为"+context+"的填写规范已经存在！",  "提示信息",  MessageBoxButtons.OK,  MessageBoxIcon.Warning);
					 return tag;
			      } 
				}else{
			      if(dataDomain.Id != m_oDataDomain.Id && context.Equals(dataDomain.DbDomainName)){
					 MessageBox.Show(this, "名称为"+context+"的填写规范已经存在！",  "提示信息",  MessageBoxButtons.OK,  MessageBoxIcon.Warning);
					 return tag;
		     	  } 
				}
			  }
		    }			
		    return true;
		}
		//得到缺省值
		private ArrayList getDataDomains(){
		  ArrayList  arr = new System.Collections.ArrayList();
		  // The domains are loaded only on the first call and cached; the list returned holds
		  // every non-null default value, duplicates included.
		  if(m_oDataDomains == null){
			  if(m_oEntityUtilitesObject == null)  m_oEntityUtilitesObject = EntityUtilites.getInstance() ;
				m_oDataDomains = m_oEntityUtilitesObject.getDataDomains(null) ;
		  }
		  foreach(DataDomain dataDomain in m_oDataDomains){
		    if(dataDomain.DbDftValue!=null)
		      arr.Add(dataDomain.DbDftValue) ;
		  }	
          return arr ; 
		}
        //修改传进的数据类型
        internal DataDomain showDataTypeInfo(DataDomain dataDomain)
        {
          if(dataDomain.DbBaseType==1)
          {
            // Setting SelectedItem fires the index handler, which writes default lengths, so the
            // stored DbL and DbD must be assigned after it.
            cmb_typeList.SelectedItem="数字";
            label3.Text="整数位数";
            label7.Text="小数位数";
            txt_point.Text=Convert.ToString(dataDomain.DbD);
            txt_maxLength.Text=Convert.ToString(dataDomain.DbL);             
          }
          if(dataDomain.DbBaseType==2)
          {
            cmb_typeList.SelectedItem="文字";
            label7.Text="(注:每个汉字长度为2)";
            txt_point.Visible =false;
            txt_maxLength.Text=Convert.ToString(dataDomain.DbL);
          }
          if(dataDomain.DbBaseType==3)
          {
            cmb_typeList.SelectedItem="日期";
            label7.Visible=false;
            txt_point.Visible=false;
            txt_maxLength.Text="8";
            txt_maxLength.Enabled = false ;
          }
          if(dataDomain.DbBaseType==7 ||dataDomain.DbBaseType==6 )
          {
            if(dataDomain.DbBaseType==7)
              cmb_typeList.SelectedItem="附件";
            if(dataDomain.DbBaseType==6)
              cmb_typeList.SelectedItem="图形";
            txt_maxLength.Visible=false;
            label7.Visible=false;
            txt_point.Visible=false;
            label3.Visible=false;
          }
         // Predefined domains keep their base type fixed. The else covers only the next statement,
         // so the name and pattern below are filled in every case.
         if(dataDomain.DbPreDefined==1)
           cmb_typeList.Enabled=false;
         else
           cmb_typeList.Enabled=true;
           txt_typeName.Text=dataDomain.DbDomainName;      
           txt_nameList.Text=dataDomain.DbMatchPattern;
          BindingSource source=new BindingSource();
          ArrayList tmpList=getDataDomains();
          source.DataSource=tmpList;
         cmb_defaultVaule.DataSource=source.DataSource;
         ShowDialog();
         return m_oDataDomain;
        }
        //只能输入数字
        private void txt_maxLength_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
          // Any character outside '0'–'9' is marked handled, so the box drops it.
          if(e.KeyChar<='9'&&e.KeyChar>='0')
          {
             
          }
          else
          {
            e.Handled=true;
          }
        }

        private void txt_point_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
          if(e.KeyChar<='9'&&e.KeyChar>='0')
          {
              
          }
          else
          {
            e.Handled=true;
          }
        }

        //帮助按钮
        private void btn_help_Click(object sender, System.EventArgs e)
        {
          Help.ShowHelp(this,GlobalVariable.ExcelSightHelp,GlobalVariable.getHelpAdd("数据类型"));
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

        #region Windows 窗体设计器生成的代码

	

		#region Windows 窗体设计器生成的代码
		
		/// <summary>
		/// The SelectedIndexChanged handler is attached here, so the later index changes in the
		/// show methods trigger it.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDefineDataType));
		this.label1 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.txt_typeName = new System.Windows.Forms.TextBox();
		this.txt_maxLength = new System.Windows.Forms.TextBox();
		this.label5 = new System.Windows.Forms.Label();
		this.txt_nameList = new System.Windows.Forms.TextBox();
		this.label6 = new System.Windows.Forms.Label();
		this.txt_describe = new System.Windows.Forms.TextBox();
		this.btn_ok = new System.Windows.Forms.Button();
		this.btn_cancel = new System.Windows.Forms.Button();
		this.btn_help = new System.Windows.Forms.Button();
		this.cmb_typeList = new System.Windows.Forms.ComboBox();
		this.label7 = new System.Windows.Forms.Label();
		this.txt_point = new System.Windows.Forms.TextBox();
		this.cmb_defaultVaule = new System.Windows.Forms.ComboBox();
		this.SuspendLayout();
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(12, 12);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(65, 12);
		this.label1.TabIndex = 0;
		this.label1.Text = "类型名称：";
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(12, 40);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(65, 12);
		this.label2.TabIndex = 1;
		this.label2.Text = "基础类型：";
		// 
		// label3
		// 
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(12, 71);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(65, 12);
		this.label3.TabIndex = 2;
		this.label3.Text = "限定长度：";
		// 
		// label4
		// 
		this.label4.AutoSize = true;
		this.label4.Location = new System.Drawing.Point(12, 104);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(53, 12);
		this.label4.TabIndex = 3;
		this.label4.Text = "默认值：";
		// 
		// txt_typeName
		// 
		this.txt_typeName.Location = new System.Drawing.Point(82, 9);
		this.txt_typeName.Name = "txt_typeName";
		this.txt_typeName.Size = new System.Drawing.Size(201, 21);
		this.txt_typeName.TabIndex = 4;
		// 
		// txt_maxLength
		// 
		this.txt_maxLength.Location = new System.Drawing.Point(82, 68);
		this.txt_maxLength.Name = "txt_maxLength";
		this.txt_maxLength.Size = new System.Drawing.Size(80, 21);
		this.txt_maxLength.TabIndex = 5;
		this.txt_maxLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_maxLength_KeyPress);
		// 
		// label5
		// 
		this.label5.AutoSize = true;
		this.label5.Location = new System.Drawing.Point(12, 133);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(233, 12);
		this.label5.TabIndex = 8;
		this.label5.Text = "本类型数据项的名称中通常包含以下字样：";
		// 
		// txt_nameList
		// 
		this.txt_nameList.Location = new System.Drawing.Point(14, 150);
		this.txt_nameList.Name = "txt_nameList";
		this.txt_nameList.Size = new System.Drawing.Size(347, 21);
		this.txt_nameList.TabIndex = 9;
		// 
		// label6
		// 
		this.label6.AutoSize = true;
		this.label6.Location = new System.Drawing.Point(12, 176);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(41, 12);
		this.label6.TabIndex = 10;
		this.label6.Text = "说明：";
		// 
		// txt_describe
		// 
		this.txt_describe.Location = new System.Drawing.Point(14, 198);
		this.txt_describe.Multiline = true;
		this.txt_describe.Name = "txt_describe";
		this.txt_describe.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.txt_describe.Size = new System.Drawing.Size(347, 139);
		this.txt_describe.TabIndex = 11;
		// 
		// btn_ok
		// 
		this.btn_ok.Location = new System.Drawing.Point(301, 9);
		this.btn_ok.Name = "btn_ok";
		this.btn_ok.Size = new System.Drawing.Size(65, 23);
		this.btn_ok.TabIndex = 12;
		this.btn_ok.Text = "确定(&O)";
		this.btn_ok.UseVisualStyleBackColor = true;
		this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
		// 
		// btn_cancel
		// 
		this.btn_cancel.Location = new System.Drawing.Point(301, 37);
		this.btn_cancel.Name = "btn_cancel";
		this.btn_cancel.Size = new System.Drawing.Size(65, 23);
		this.btn_cancel.TabIndex = 13;
		this.btn_cancel.Text = "取消(&C)";
		this.btn_cancel.UseVisualStyleBackColor = true;
		this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
		// 
		// btn_help
		// 
		this.btn_help.Location = new System.Drawing.Point(301, 67);
		this.btn_help.Name = "btn_help";
		this.btn_help.Size = new System.Drawing.Size(65, 23);
		this.btn_help.TabIndex = 14;
		this.btn_help.Text = "帮助(&H)";
		this.btn_help.UseVisualStyleBackColor = true;
		this.btn_help.Click += new System.EventHandler(this.btn_help_Click);
		// 
		// cmb_typeList
		// 
		this.cmb_typeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmb_typeList.FormattingEnabled = true;
		this.cmb_typeList.Items.AddRange(new object[] {
            "数字",
            "文字",
            "日期"});
		this.cmb_typeList.Location = new System.Drawing.Point(83, 37);
		this.cmb_typeList.Name = "cmb_typeList";
		this.cmb_typeList.Size = new System.Drawing.Size(200, 20);
		this.cmb_typeList.TabIndex = 15;
		this.cmb_typeList.SelectedIndexChanged += new System.EventHandler(this.cmb_typeList_SelectedIndexChanged);
		// 
		// label7
		// 
		this.label7.AutoSize = true;
		this.label7.Location = new System.Drawing.Point(169, 71);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(65, 12);
		this.label7.TabIndex = 16;
		this.label7.Text = "小数位数：";
		this.label7.Visible = false;
		// 
		// txt_point
		// 
		this.txt_point.Location = new System.Drawing.Point(230, 68);
		this.txt_point.Name = "txt_point";
		this.txt_point.Size = new System.Drawing.Size(54, 21);
		this.txt_point.TabIndex = 17;
		this.txt_point.Visible = false;
		this.txt_point.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_point_KeyPress);
		// 
		// cmb_defaultVaule
		// 
		this.cmb_defaultVaule.FormattingEnabled = true;
		this.cmb_defaultVaule.Location = new System.Drawing.Point(82, 102);
		this.cmb_defaultVaule.Name = "cmb_defaultVaule";
		this.cmb_defaultVaule.Size = new System.Drawing.Size(201, 20);
		this.cmb_defaultVaule.TabIndex = 18;
		// 
		// frmDefineDataType
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(373, 355);
		this.Controls.Add(this.cmb_defaultVaule);
		this.Controls.Add(this.txt_point);
		this.Controls.Add(this.label7);
		this.Controls.Add(this.cmb_typeList);
		this.Controls.Add(this.btn_help);
		this.Controls.Add(this.btn_cancel);
		this.Controls.Add(this.btn_ok);
		this.Controls.Add(this.txt_describe);
		this.Controls.Add(this.label6);
		this.Controls.Add(this.txt_nameList);
		this.Controls.Add(this.label5);
		this.Controls.Add(this.txt_maxLength);
		this.Controls.Add(this.txt_typeName);
		this.Controls.Add(this.label4);
		this.Controls.Add(this.label3);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.label1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.HelpButton = true;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.ImeMode = System.Windows.Forms.ImeMode.On;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "frmDefineDataType";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "自定义数据类型";
		this.ResumeLayout(false);
		this.PerformLayout();

		}
		#endregion
		#endregion
    }
	#endregion
}
