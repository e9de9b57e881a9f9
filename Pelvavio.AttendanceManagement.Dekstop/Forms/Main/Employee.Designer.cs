namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Main
{
    partial class Employee
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.createToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AddEditPanel = new MetroFramework.Controls.MetroPanel();
            this.menuStrip2 = new System.Windows.Forms.MenuStrip();
            this.previousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.metroTabControl1 = new MetroFramework.Controls.MetroTabControl();
            this.assistLblTxt = new MetroFramework.Controls.MetroTextBox();
            this.EmployeeCreateBtn = new MetroFramework.Controls.MetroButton();
            this.EmployeeCancelBtn = new MetroFramework.Controls.MetroButton();
            this.metroTabPage1 = new MetroFramework.Controls.MetroTabPage();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.CodeTxt = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.NameTxt = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel13 = new MetroFramework.Controls.MetroLabel();
            this.EnrollNoTxt = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel42 = new MetroFramework.Controls.MetroLabel();
            this.DesignationIdTxt = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel37 = new MetroFramework.Controls.MetroLabel();
            this.CategoryIdCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.CompanyIdCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.DepartmentIdCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel7 = new MetroFramework.Controls.MetroLabel();
            this.SectionIdCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel8 = new MetroFramework.Controls.MetroLabel();
            this.GradeGroupIdCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel38 = new MetroFramework.Controls.MetroLabel();
            this.BranchIdCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroTabPage2 = new MetroFramework.Controls.MetroTabPage();
            this.metroLabel55 = new MetroFramework.Controls.MetroLabel();
            this.DateOfJoinDtp = new System.Windows.Forms.MaskedTextBox();
            this.metroLabel56 = new MetroFramework.Controls.MetroLabel();
            this.DateOfBirthMtb = new System.Windows.Forms.MaskedTextBox();
            this.metroLabel17 = new MetroFramework.Controls.MetroLabel();
            this.MaritialStatusCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel18 = new MetroFramework.Controls.MetroLabel();
            this.GenderIdCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel19 = new MetroFramework.Controls.MetroLabel();
            this.BloodGroupCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel43 = new MetroFramework.Controls.MetroLabel();
            this.MobileTxt = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel45 = new MetroFramework.Controls.MetroLabel();
            this.EmailTxt = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel40 = new MetroFramework.Controls.MetroLabel();
            this.PermanentAddressTxt = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel41 = new MetroFramework.Controls.MetroLabel();
            this.TemporaryAddressTxt = new MetroFramework.Controls.MetroTextBox();
            this.EmployeePictureBox = new System.Windows.Forms.PictureBox();
            this.browsePictureBtn = new System.Windows.Forms.Button();
            this.metroTabPage5 = new MetroFramework.Controls.MetroTabPage();
            this.metroLabel9 = new MetroFramework.Controls.MetroLabel();
            this.MaxWorkingHourMtb = new System.Windows.Forms.DateTimePicker();
            this.metroLabel10 = new MetroFramework.Controls.MetroLabel();
            this.AllowedLateArrivalMtb = new System.Windows.Forms.DateTimePicker();
            this.metroLabel11 = new MetroFramework.Controls.MetroLabel();
            this.AllowedEarlyDepartureMtb = new System.Windows.Forms.DateTimePicker();
            this.metroLabel12 = new MetroFramework.Controls.MetroLabel();
            this.PresentMarkingDurationMtb = new System.Windows.Forms.DateTimePicker();
            this.HalfDayMarkingChk = new MetroFramework.Controls.MetroCheckBox();
            this.halfDayMarkPnl = new System.Windows.Forms.GroupBox();
            this.metroLabel16 = new MetroFramework.Controls.MetroLabel();
            this.HalfDayWorkingHourMtb = new System.Windows.Forms.DateTimePicker();
            this.allowOvertimeChk = new MetroFramework.Controls.MetroCheckBox();
            this.metroLabel14 = new MetroFramework.Controls.MetroLabel();
            this.maxOTHourMtb = new System.Windows.Forms.DateTimePicker();
            this.metroLabel15 = new MetroFramework.Controls.MetroLabel();
            this.minOTHourMtb = new System.Windows.Forms.DateTimePicker();
            this.chkEnableFixedOvetimeInHoliday = new System.Windows.Forms.CheckBox();
            this.metroLabel23 = new MetroFramework.Controls.MetroLabel();
            this.txtFixedOTTime = new System.Windows.Forms.DateTimePicker();
            this.allowBreakChk = new MetroFramework.Controls.MetroCheckBox();
            this.NoPunchRbt = new MetroFramework.Controls.MetroRadioButton();
            this.singelPunchRbt = new MetroFramework.Controls.MetroRadioButton();
            this.TwoPunchRbt = new MetroFramework.Controls.MetroRadioButton();
            this.fourPunchRbt = new MetroFramework.Controls.MetroRadioButton();
            this.MultiplePunchRbt = new MetroFramework.Controls.MetroRadioButton();
            this.metroTabPage6 = new MetroFramework.Controls.MetroTabPage();
            this.metroLabel28 = new MetroFramework.Controls.MetroLabel();
            this.ShiftTypeIdCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel52 = new MetroFramework.Controls.MetroLabel();
            this.ShiftListFirstCmb = new MetroFramework.Controls.MetroComboBox();
            this.ShiftFirstDaysTxt = new System.Windows.Forms.TextBox();
            this.shiftListPanel = new System.Windows.Forms.Panel();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.ShiftListSecondCmb = new MetroFramework.Controls.MetroComboBox();
            this.ShiftSecondTxt = new System.Windows.Forms.TextBox();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.ShiftListThirdCmb = new MetroFramework.Controls.MetroComboBox();
            this.ShiftThirdTxt = new System.Windows.Forms.TextBox();
            this.metroLabel21 = new MetroFramework.Controls.MetroLabel();
            this.ShiftListFourthCmb = new MetroFramework.Controls.MetroComboBox();
            this.ShiftFourthTxt = new System.Windows.Forms.TextBox();
            this.metroLabel22 = new MetroFramework.Controls.MetroLabel();
            this.ShiftListFifthCmb = new MetroFramework.Controls.MetroComboBox();
            this.ShiftFifthTxt = new System.Windows.Forms.TextBox();
            this.metroLabel24 = new MetroFramework.Controls.MetroLabel();
            this.ShiftListSixthCmb = new MetroFramework.Controls.MetroComboBox();
            this.ShiftSixthTxt = new System.Windows.Forms.TextBox();
            this.metroLabel25 = new MetroFramework.Controls.MetroLabel();
            this.ShiftListSeventhCmb = new MetroFramework.Controls.MetroComboBox();
            this.ShiftSeventhTxt = new System.Windows.Forms.TextBox();
            this.metroLabel48 = new MetroFramework.Controls.MetroLabel();
            this.WeeklyOffCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel49 = new MetroFramework.Controls.MetroLabel();
            this.WeeklyOffFirstCmb = new MetroFramework.Controls.MetroComboBox();
            this.woListPanel = new System.Windows.Forms.Panel();
            this.metroLabel51 = new MetroFramework.Controls.MetroLabel();
            this.WeeklyOffSecondCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel47 = new MetroFramework.Controls.MetroLabel();
            this.WeeklyOffThirdCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel46 = new MetroFramework.Controls.MetroLabel();
            this.WeeklyOffFourthCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel44 = new MetroFramework.Controls.MetroLabel();
            this.WeeklyOffFifthCmb = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel31 = new MetroFramework.Controls.MetroLabel();
            this.WeeklyOffSixthCmb = new MetroFramework.Controls.MetroComboBox();
            this.GridPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.Searchtxt = new System.Windows.Forms.TextBox();
            this.selectAllChk = new System.Windows.Forms.CheckBox();
            this.EmployeeGridView = new MetroFramework.Controls.MetroGrid();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iDCardNoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateOfJoinDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.departmentDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobileDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emailDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shiftDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.AddEditPanel.SuspendLayout();
            this.menuStrip2.SuspendLayout();
            this.metroTabControl1.SuspendLayout();
            this.metroTabPage1.SuspendLayout();
            this.metroTabPage2.SuspendLayout();
            this.metroTabPage5.SuspendLayout();
            this.halfDayMarkPnl.SuspendLayout();
            this.metroTabPage6.SuspendLayout();
            this.shiftListPanel.SuspendLayout();
            this.woListPanel.SuspendLayout();
            this.GridPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.uploadToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // createToolStripMenuItem
            // 
            this.createToolStripMenuItem.Name = "createToolStripMenuItem";
            this.createToolStripMenuItem.Text = "Create";
            this.createToolStripMenuItem.Click += new System.EventHandler(this.createToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // uploadToolStripMenuItem
            // 
            this.uploadToolStripMenuItem.Name = "uploadToolStripMenuItem";
            this.uploadToolStripMenuItem.Text = "Upload";
            this.uploadToolStripMenuItem.Click += new System.EventHandler(this.uploadToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            // 
            // AddEditPanel
            // 
            this.AddEditPanel.Controls.Add(this.menuStrip2);
            this.AddEditPanel.Controls.Add(this.metroTabControl1);
            this.AddEditPanel.Controls.Add(this.assistLblTxt);
            this.AddEditPanel.Controls.Add(this.EmployeeCreateBtn);
            this.AddEditPanel.Controls.Add(this.EmployeeCancelBtn);
            this.AddEditPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AddEditPanel.Name = "AddEditPanel";
            this.AddEditPanel.Size = new System.Drawing.Size(900, 380);
            // 
            // menuStrip2
            // 
            this.menuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previousToolStripMenuItem,
            this.nextToolStripMenuItem});
            this.menuStrip2.Name = "menuStrip2";
            // 
            // previousToolStripMenuItem
            // 
            this.previousToolStripMenuItem.Name = "previousToolStripMenuItem";
            this.previousToolStripMenuItem.Text = "< Previous";
            this.previousToolStripMenuItem.Click += new System.EventHandler(this.previousToolStripMenuItem_Click);
            // 
            // nextToolStripMenuItem
            // 
            this.nextToolStripMenuItem.Name = "nextToolStripMenuItem";
            this.nextToolStripMenuItem.Text = "Next >";
            this.nextToolStripMenuItem.Click += new System.EventHandler(this.nextToolStripMenuItem_Click);
            // 
            // metroTabControl1
            // 
            this.metroTabControl1.Controls.Add(this.metroTabPage1);
            this.metroTabControl1.Controls.Add(this.metroTabPage2);
            this.metroTabControl1.Controls.Add(this.metroTabPage5);
            this.metroTabControl1.Controls.Add(this.metroTabPage6);
            this.metroTabControl1.Location = new System.Drawing.Point(3, 27);
            this.metroTabControl1.Name = "metroTabControl1";
            this.metroTabControl1.Size = new System.Drawing.Size(890, 290);
            // 
            // assistLblTxt
            // 
            this.assistLblTxt.Location = new System.Drawing.Point(3, 322);
            this.assistLblTxt.Multiline = true;
            this.assistLblTxt.Name = "assistLblTxt";
            this.assistLblTxt.ReadOnly = true;
            this.assistLblTxt.Size = new System.Drawing.Size(680, 50);
            // 
            // EmployeeCreateBtn
            // 
            this.EmployeeCreateBtn.Location = new System.Drawing.Point(703, 332);
            this.EmployeeCreateBtn.Name = "EmployeeCreateBtn";
            this.EmployeeCreateBtn.Size = new System.Drawing.Size(90, 30);
            this.EmployeeCreateBtn.Text = "Save";
            this.EmployeeCreateBtn.Click += new System.EventHandler(this.EmployeeCreateBtn_Click_1);
            // 
            // EmployeeCancelBtn
            // 
            this.EmployeeCancelBtn.Location = new System.Drawing.Point(803, 332);
            this.EmployeeCancelBtn.Name = "EmployeeCancelBtn";
            this.EmployeeCancelBtn.Size = new System.Drawing.Size(90, 30);
            this.EmployeeCancelBtn.Text = "Cancel";
            this.EmployeeCancelBtn.Click += new System.EventHandler(this.EmployeeCancelBtn_Click);
            // 
            // metroTabPage1
            // 
            this.metroTabPage1.Controls.Add(this.metroLabel2);
            this.metroTabPage1.Controls.Add(this.CodeTxt);
            this.metroTabPage1.Controls.Add(this.metroLabel4);
            this.metroTabPage1.Controls.Add(this.NameTxt);
            this.metroTabPage1.Controls.Add(this.metroLabel13);
            this.metroTabPage1.Controls.Add(this.EnrollNoTxt);
            this.metroTabPage1.Controls.Add(this.metroLabel42);
            this.metroTabPage1.Controls.Add(this.DesignationIdTxt);
            this.metroTabPage1.Controls.Add(this.metroLabel37);
            this.metroTabPage1.Controls.Add(this.CategoryIdCmb);
            this.metroTabPage1.Controls.Add(this.metroLabel1);
            this.metroTabPage1.Controls.Add(this.CompanyIdCmb);
            this.metroTabPage1.Controls.Add(this.metroLabel5);
            this.metroTabPage1.Controls.Add(this.DepartmentIdCmb);
            this.metroTabPage1.Controls.Add(this.metroLabel7);
            this.metroTabPage1.Controls.Add(this.SectionIdCmb);
            this.metroTabPage1.Controls.Add(this.metroLabel8);
            this.metroTabPage1.Controls.Add(this.GradeGroupIdCmb);
            this.metroTabPage1.Controls.Add(this.metroLabel38);
            this.metroTabPage1.Controls.Add(this.BranchIdCmb);
            this.metroTabPage1.Name = "metroTabPage1";
            this.metroTabPage1.Text = "Office";
            // 
            // metroLabel2
            // 
            this.metroLabel2.Location = new System.Drawing.Point(10, 18);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(115, 19);
            this.metroLabel2.Text = "ID Card No";
            // 
            // CodeTxt
            // 
            this.CodeTxt.Location = new System.Drawing.Point(130, 15);
            this.CodeTxt.Name = "CodeTxt";
            this.CodeTxt.Size = new System.Drawing.Size(200, 23);
            this.CodeTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CodeTxt_KeyPress);
            // 
            // metroLabel4
            // 
            this.metroLabel4.Location = new System.Drawing.Point(10, 48);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(115, 19);
            this.metroLabel4.Text = "Name";
            // 
            // NameTxt
            // 
            this.NameTxt.Location = new System.Drawing.Point(130, 45);
            this.NameTxt.Name = "NameTxt";
            this.NameTxt.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel13
            // 
            this.metroLabel13.Location = new System.Drawing.Point(10, 78);
            this.metroLabel13.Name = "metroLabel13";
            this.metroLabel13.Size = new System.Drawing.Size(115, 19);
            this.metroLabel13.Text = "Enroll No";
            // 
            // EnrollNoTxt
            // 
            this.EnrollNoTxt.Location = new System.Drawing.Point(130, 75);
            this.EnrollNoTxt.Name = "EnrollNoTxt";
            this.EnrollNoTxt.Size = new System.Drawing.Size(200, 23);
            this.EnrollNoTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnrollNoTxt_KeyPress);
            // 
            // metroLabel42
            // 
            this.metroLabel42.Location = new System.Drawing.Point(10, 108);
            this.metroLabel42.Name = "metroLabel42";
            this.metroLabel42.Size = new System.Drawing.Size(115, 19);
            this.metroLabel42.Text = "Designation";
            // 
            // DesignationIdTxt
            // 
            this.DesignationIdTxt.Location = new System.Drawing.Point(130, 105);
            this.DesignationIdTxt.Name = "DesignationIdTxt";
            this.DesignationIdTxt.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel37
            // 
            this.metroLabel37.Location = new System.Drawing.Point(10, 138);
            this.metroLabel37.Name = "metroLabel37";
            this.metroLabel37.Size = new System.Drawing.Size(115, 19);
            this.metroLabel37.Text = "Category";
            // 
            // CategoryIdCmb
            // 
            this.CategoryIdCmb.Location = new System.Drawing.Point(130, 135);
            this.CategoryIdCmb.Name = "CategoryIdCmb";
            this.CategoryIdCmb.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel1
            // 
            this.metroLabel1.Location = new System.Drawing.Point(360, 18);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(115, 19);
            this.metroLabel1.Text = "Company";
            // 
            // CompanyIdCmb
            // 
            this.CompanyIdCmb.Location = new System.Drawing.Point(480, 15);
            this.CompanyIdCmb.Name = "CompanyIdCmb";
            this.CompanyIdCmb.Size = new System.Drawing.Size(200, 23);
            this.CompanyIdCmb.SelectedIndexChanged += new System.EventHandler(this.CompanyIdCmb_SelectedIndexChanged);
            this.CompanyIdCmb.Enter += new System.EventHandler(this.CompanyIdCmb_Enter);
            // 
            // metroLabel5
            // 
            this.metroLabel5.Location = new System.Drawing.Point(360, 48);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(115, 19);
            this.metroLabel5.Text = "Department";
            // 
            // DepartmentIdCmb
            // 
            this.DepartmentIdCmb.Location = new System.Drawing.Point(480, 45);
            this.DepartmentIdCmb.Name = "DepartmentIdCmb";
            this.DepartmentIdCmb.Size = new System.Drawing.Size(200, 23);
            this.DepartmentIdCmb.SelectedIndexChanged += new System.EventHandler(this.DepartmentIdCmb_SelectedIndexChanged);
            // 
            // metroLabel7
            // 
            this.metroLabel7.Location = new System.Drawing.Point(360, 78);
            this.metroLabel7.Name = "metroLabel7";
            this.metroLabel7.Size = new System.Drawing.Size(115, 19);
            this.metroLabel7.Text = "Section";
            // 
            // SectionIdCmb
            // 
            this.SectionIdCmb.Location = new System.Drawing.Point(480, 75);
            this.SectionIdCmb.Name = "SectionIdCmb";
            this.SectionIdCmb.Size = new System.Drawing.Size(200, 23);
            this.SectionIdCmb.SelectedIndexChanged += new System.EventHandler(this.SectionIdCmb_SelectedIndexChanged);
            // 
            // metroLabel8
            // 
            this.metroLabel8.Location = new System.Drawing.Point(360, 108);
            this.metroLabel8.Name = "metroLabel8";
            this.metroLabel8.Size = new System.Drawing.Size(115, 19);
            this.metroLabel8.Text = "Grade Group";
            // 
            // GradeGroupIdCmb
            // 
            this.GradeGroupIdCmb.Location = new System.Drawing.Point(480, 105);
            this.GradeGroupIdCmb.Name = "GradeGroupIdCmb";
            this.GradeGroupIdCmb.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel38
            // 
            this.metroLabel38.Location = new System.Drawing.Point(360, 138);
            this.metroLabel38.Name = "metroLabel38";
            this.metroLabel38.Size = new System.Drawing.Size(115, 19);
            this.metroLabel38.Text = "Branch";
            // 
            // BranchIdCmb
            // 
            this.BranchIdCmb.Location = new System.Drawing.Point(480, 135);
            this.BranchIdCmb.Name = "BranchIdCmb";
            this.BranchIdCmb.Size = new System.Drawing.Size(200, 23);
            // 
            // metroTabPage2
            // 
            this.metroTabPage2.Controls.Add(this.metroLabel55);
            this.metroTabPage2.Controls.Add(this.DateOfJoinDtp);
            this.metroTabPage2.Controls.Add(this.metroLabel56);
            this.metroTabPage2.Controls.Add(this.DateOfBirthMtb);
            this.metroTabPage2.Controls.Add(this.metroLabel17);
            this.metroTabPage2.Controls.Add(this.MaritialStatusCmb);
            this.metroTabPage2.Controls.Add(this.metroLabel18);
            this.metroTabPage2.Controls.Add(this.GenderIdCmb);
            this.metroTabPage2.Controls.Add(this.metroLabel19);
            this.metroTabPage2.Controls.Add(this.BloodGroupCmb);
            this.metroTabPage2.Controls.Add(this.metroLabel43);
            this.metroTabPage2.Controls.Add(this.MobileTxt);
            this.metroTabPage2.Controls.Add(this.metroLabel45);
            this.metroTabPage2.Controls.Add(this.EmailTxt);
            this.metroTabPage2.Controls.Add(this.metroLabel40);
            this.metroTabPage2.Controls.Add(this.PermanentAddressTxt);
            this.metroTabPage2.Controls.Add(this.metroLabel41);
            this.metroTabPage2.Controls.Add(this.TemporaryAddressTxt);
            this.metroTabPage2.Controls.Add(this.EmployeePictureBox);
            this.metroTabPage2.Controls.Add(this.browsePictureBtn);
            this.metroTabPage2.Name = "metroTabPage2";
            this.metroTabPage2.Text = "Personal";
            // 
            // metroLabel55
            // 
            this.metroLabel55.Location = new System.Drawing.Point(10, 18);
            this.metroLabel55.Name = "metroLabel55";
            this.metroLabel55.Size = new System.Drawing.Size(115, 19);
            this.metroLabel55.Text = "Date of Join";
            // 
            // DateOfJoinDtp
            // 
            this.DateOfJoinDtp.Location = new System.Drawing.Point(130, 15);
            this.DateOfJoinDtp.Mask = "00/00/0000";
            this.DateOfJoinDtp.Name = "DateOfJoinDtp";
            this.DateOfJoinDtp.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel56
            // 
            this.metroLabel56.Location = new System.Drawing.Point(10, 48);
            this.metroLabel56.Name = "metroLabel56";
            this.metroLabel56.Size = new System.Drawing.Size(115, 19);
            this.metroLabel56.Text = "Date of Birth";
            // 
            // DateOfBirthMtb
            // 
            this.DateOfBirthMtb.Location = new System.Drawing.Point(130, 45);
            this.DateOfBirthMtb.Mask = "00/00/0000";
            this.DateOfBirthMtb.Name = "DateOfBirthMtb";
            this.DateOfBirthMtb.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel17
            // 
            this.metroLabel17.Location = new System.Drawing.Point(10, 78);
            this.metroLabel17.Name = "metroLabel17";
            this.metroLabel17.Size = new System.Drawing.Size(115, 19);
            this.metroLabel17.Text = "Marital Status";
            // 
            // MaritialStatusCmb
            // 
            this.MaritialStatusCmb.Items.AddRange(new object[] {
            "Unmarried",
            "Married",
            "Divorced",
            "Widowed"});
            this.MaritialStatusCmb.Location = new System.Drawing.Point(130, 75);
            this.MaritialStatusCmb.Name = "MaritialStatusCmb";
            this.MaritialStatusCmb.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel18
            // 
            this.metroLabel18.Location = new System.Drawing.Point(10, 108);
            this.metroLabel18.Name = "metroLabel18";
            this.metroLabel18.Size = new System.Drawing.Size(115, 19);
            this.metroLabel18.Text = "Gender";
            // 
            // GenderIdCmb
            // 
            this.GenderIdCmb.Items.AddRange(new object[] {
            "Male",
            "Female",
            "Other"});
            this.GenderIdCmb.Location = new System.Drawing.Point(130, 105);
            this.GenderIdCmb.Name = "GenderIdCmb";
            this.GenderIdCmb.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel19
            // 
            this.metroLabel19.Location = new System.Drawing.Point(10, 138);
            this.metroLabel19.Name = "metroLabel19";
            this.metroLabel19.Size = new System.Drawing.Size(115, 19);
            this.metroLabel19.Text = "Blood Group";
            // 
            // BloodGroupCmb
            // 
            this.BloodGroupCmb.Items.AddRange(new object[] {
            "A+",
            "A-",
            "B+",
            "B-",
            "AB+",
            "AB-",
            "O+",
            "O-"});
            this.BloodGroupCmb.Location = new System.Drawing.Point(130, 135);
            this.BloodGroupCmb.Name = "BloodGroupCmb";
            this.BloodGroupCmb.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel43
            // 
            this.metroLabel43.Location = new System.Drawing.Point(360, 18);
            this.metroLabel43.Name = "metroLabel43";
            this.metroLabel43.Size = new System.Drawing.Size(115, 19);
            this.metroLabel43.Text = "Mobile";
            // 
            // MobileTxt
            // 
            this.MobileTxt.Location = new System.Drawing.Point(480, 15);
            this.MobileTxt.Name = "MobileTxt";
            this.MobileTxt.Size = new System.Drawing.Size(200, 23);
            this.MobileTxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MobileTxt_KeyPress);
            // 
            // metroLabel45
            // 
            this.metroLabel45.Location = new System.Drawing.Point(360, 48);
            this.metroLabel45.Name = "metroLabel45";
            this.metroLabel45.Size = new System.Drawing.Size(115, 19);
            this.metroLabel45.Text = "Email";
            // 
            // EmailTxt
            // 
            this.EmailTxt.Location = new System.Drawing.Point(480, 45);
            this.EmailTxt.Name = "EmailTxt";
            this.EmailTxt.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel40
            // 
            this.metroLabel40.Location = new System.Drawing.Point(360, 78);
            this.metroLabel40.Name = "metroLabel40";
            this.metroLabel40.Size = new System.Drawing.Size(115, 19);
            this.metroLabel40.Text = "Permanent Address";
            // 
            // PermanentAddressTxt
            // 
            this.PermanentAddressTxt.Location = new System.Drawing.Point(480, 75);
            this.PermanentAddressTxt.Name = "PermanentAddressTxt";
            this.PermanentAddressTxt.Size = new System.Drawing.Size(200, 23);
            // 
            // metroLabel41
            // 
            this.metroLabel41.Location = new System.Drawing.Point(360, 108);
            this.metroLabel41.Name = "metroLabel41";
            this.metroLabel41.Size = new System.Drawing.Size(115, 19);
            this.metroLabel41.Text = "Temporary Address";
            // 
            // TemporaryAddressTxt
            // 
            this.TemporaryAddressTxt.Location = new System.Drawing.Point(480, 105);
            this.TemporaryAddressTxt.Name = "TemporaryAddressTxt";
            this.TemporaryAddressTxt.Size = new System.Drawing.Size(200, 23);
            // 
            // EmployeePictureBox
            // 
            this.EmployeePictureBox.Location = new System.Drawing.Point(720, 15);
            this.EmployeePictureBox.Name = "EmployeePictureBox";
            this.EmployeePictureBox.Size = new System.Drawing.Size(120, 120);
            // 
            // browsePictureBtn
            // 
            this.browsePictureBtn.Location = new System.Drawing.Point(720, 140);
            this.browsePictureBtn.Name = "browsePictureBtn";
            this.browsePictureBtn.Size = new System.Drawing.Size(120, 25);
            this.browsePictureBtn.Text = "Browse...";
            this.browsePictureBtn.Click += new System.EventHandler(this.browsePictureBtn_Click);
            // 
            // metroTabPage5
            // 
            this.metroTabPage5.Controls.Add(this.metroLabel9);
            this.metroTabPage5.Controls.Add(this.MaxWorkingHourMtb);
            this.metroTabPage5.Controls.Add(this.metroLabel10);
            this.metroTabPage5.Controls.Add(this.AllowedLateArrivalMtb);
            this.metroTabPage5.Controls.Add(this.metroLabel11);
            this.metroTabPage5.Controls.Add(this.AllowedEarlyDepartureMtb);
            this.metroTabPage5.Controls.Add(this.metroLabel12);
            this.metroTabPage5.Controls.Add(this.PresentMarkingDurationMtb);
            this.metroTabPage5.Controls.Add(this.HalfDayMarkingChk);
            this.metroTabPage5.Controls.Add(this.halfDayMarkPnl);
            this.metroTabPage5.Controls.Add(this.allowOvertimeChk);
            this.metroTabPage5.Controls.Add(this.metroLabel14);
            this.metroTabPage5.Controls.Add(this.maxOTHourMtb);
            this.metroTabPage5.Controls.Add(this.metroLabel15);
            this.metroTabPage5.Controls.Add(this.minOTHourMtb);
            this.metroTabPage5.Controls.Add(this.chkEnableFixedOvetimeInHoliday);
            this.metroTabPage5.Controls.Add(this.metroLabel23);
            this.metroTabPage5.Controls.Add(this.txtFixedOTTime);
            this.metroTabPage5.Controls.Add(this.allowBreakChk);
            this.metroTabPage5.Controls.Add(this.NoPunchRbt);
            this.metroTabPage5.Controls.Add(this.singelPunchRbt);
            this.metroTabPage5.Controls.Add(this.TwoPunchRbt);
            this.metroTabPage5.Controls.Add(this.fourPunchRbt);
            this.metroTabPage5.Controls.Add(this.MultiplePunchRbt);
            this.metroTabPage5.Name = "metroTabPage5";
            this.metroTabPage5.Text = "Time Rules";
            this.metroTabPage5.Click += new System.EventHandler(this.metroTabPage5_Click);
            // 
            // metroLabel9
            // 
            this.metroLabel9.Location = new System.Drawing.Point(10, 18);
            this.metroLabel9.Name = "metroLabel9";
            this.metroLabel9.Size = new System.Drawing.Size(115, 19);
            this.metroLabel9.Text = "Max Working Hour";
            // 
            // MaxWorkingHourMtb
            // 
            this.MaxWorkingHourMtb.CustomFormat = "HH:mm";
            this.MaxWorkingHourMtb.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.MaxWorkingHourMtb.Location = new System.Drawing.Point(130, 15);
            this.MaxWorkingHourMtb.Name = "MaxWorkingHourMtb";
            this.MaxWorkingHourMtb.ShowUpDown = true;
            this.MaxWorkingHourMtb.Size = new System.Drawing.Size(80, 23);
            // 
            // metroLabel10
            // 
            this.metroLabel10.Location = new System.Drawing.Point(10, 48);
            this.metroLabel10.Name = "metroLabel10";
            this.metroLabel10.Size = new System.Drawing.Size(115, 19);
            this.metroLabel10.Text = "Late Arrival Allowed";
            // 
            // AllowedLateArrivalMtb
            // 
            this.AllowedLateArrivalMtb.CustomFormat = "HH:mm";
            this.AllowedLateArrivalMtb.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.AllowedLateArrivalMtb.Location = new System.Drawing.Point(130, 45);
            this.AllowedLateArrivalMtb.Name = "AllowedLateArrivalMtb";
            this.AllowedLateArrivalMtb.ShowUpDown = true;
            this.AllowedLateArrivalMtb.Size = new System.Drawing.Size(80, 23);
            // 
            // metroLabel11
            // 
            this.metroLabel11.Location = new System.Drawing.Point(10, 78);
            this.metroLabel11.Name = "metroLabel11";
            this.metroLabel11.Size = new System.Drawing.Size(115, 19);
            this.metroLabel11.Text = "Early Departure Allowed";
            // 
            // AllowedEarlyDepartureMtb
            // 
            this.AllowedEarlyDepartureMtb.CustomFormat = "HH:mm";
            this.AllowedEarlyDepartureMtb.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.AllowedEarlyDepartureMtb.Location = new System.Drawing.Point(130, 75);
            this.AllowedEarlyDepartureMtb.Name = "AllowedEarlyDepartureMtb";
            this.AllowedEarlyDepartureMtb.ShowUpDown = true;
            this.AllowedEarlyDepartureMtb.Size = new System.Drawing.Size(80, 23);
            // 
            // metroLabel12
            // 
            this.metroLabel12.Location = new System.Drawing.Point(10, 108);
            this.metroLabel12.Name = "metroLabel12";
            this.metroLabel12.Size = new System.Drawing.Size(115, 19);
            this.metroLabel12.Text = "Present Marking";
            // 
            // PresentMarkingDurationMtb
            // 
            this.PresentMarkingDurationMtb.CustomFormat = "HH:mm";
            this.PresentMarkingDurationMtb.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.PresentMarkingDurationMtb.Location = new System.Drawing.Point(130, 105);
            this.PresentMarkingDurationMtb.Name = "PresentMarkingDurationMtb";
            this.PresentMarkingDurationMtb.ShowUpDown = true;
            this.PresentMarkingDurationMtb.Size = new System.Drawing.Size(80, 23);
            // 
            // HalfDayMarkingChk
            // 
            this.HalfDayMarkingChk.Location = new System.Drawing.Point(10, 140);
            this.HalfDayMarkingChk.Name = "HalfDayMarkingChk";
            this.HalfDayMarkingChk.Size = new System.Drawing.Size(200, 19);
            this.HalfDayMarkingChk.Text = "Half Day Marking";
            this.HalfDayMarkingChk.CheckedChanged += new System.EventHandler(this.HalfDayMarkingChk_CheckedChanged);
            // 
            // halfDayMarkPnl
            // 
            this.halfDayMarkPnl.Controls.Add(this.metroLabel16);
            this.halfDayMarkPnl.Controls.Add(this.HalfDayWorkingHourMtb);
            this.halfDayMarkPnl.Enabled = false;
            this.halfDayMarkPnl.Location = new System.Drawing.Point(10, 165);
            this.halfDayMarkPnl.Name = "halfDayMarkPnl";
            this.halfDayMarkPnl.Size = new System.Drawing.Size(330, 55);
            this.halfDayMarkPnl.Text = "Half Day";
            // 
            // metroLabel16
            // 
            this.metroLabel16.Location = new System.Drawing.Point(10, 23);
            this.metroLabel16.Name = "metroLabel16";
            this.metroLabel16.Size = new System.Drawing.Size(115, 19);
            this.metroLabel16.Text = "Half Day Hour";
            // 
            // HalfDayWorkingHourMtb
            // 
            this.HalfDayWorkingHourMtb.CustomFormat = "HH:mm";
            this.HalfDayWorkingHourMtb.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.HalfDayWorkingHourMtb.Location = new System.Drawing.Point(130, 20);
            this.HalfDayWorkingHourMtb.Name = "HalfDayWorkingHourMtb";
            this.HalfDayWorkingHourMtb.ShowUpDown = true;
            this.HalfDayWorkingHourMtb.Size = new System.Drawing.Size(80, 23);
            // 
            // allowOvertimeChk
            // 
            this.allowOvertimeChk.Location = new System.Drawing.Point(360, 18);
            this.allowOvertimeChk.Name = "allowOvertimeChk";
            this.allowOvertimeChk.Size = new System.Drawing.Size(200, 19);
            this.allowOvertimeChk.Text = "Allow Overtime";
            // 
            // metroLabel14
            // 
            this.metroLabel14.Location = new System.Drawing.Point(360, 48);
            this.metroLabel14.Name = "metroLabel14";
            this.metroLabel14.Size = new System.Drawing.Size(115, 19);
            this.metroLabel14.Text = "Max Overtime";
            // 
            // maxOTHourMtb
            // 
            this.maxOTHourMtb.CustomFormat = "HH:mm";
            this.maxOTHourMtb.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.maxOTHourMtb.Location = new System.Drawing.Point(480, 45);
            this.maxOTHourMtb.Name = "maxOTHourMtb";
            this.maxOTHourMtb.ShowUpDown = true;
            this.maxOTHourMtb.Size = new System.Drawing.Size(80, 23);
            // 
            // metroLabel15
            // 
            this.metroLabel15.Location = new System.Drawing.Point(360, 78);
            this.metroLabel15.Name = "metroLabel15";
            this.metroLabel15.Size = new System.Drawing.Size(115, 19);
            this.metroLabel15.Text = "Min Overtime";
            // 
            // minOTHourMtb
            // 
            this.minOTHourMtb.CustomFormat = "HH:mm";
            this.minOTHourMtb.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.minOTHourMtb.Location = new System.Drawing.Point(480, 75);
            this.minOTHourMtb.Name = "minOTHourMtb";
            this.minOTHourMtb.ShowUpDown = true;
            this.minOTHourMtb.Size = new System.Drawing.Size(80, 23);
            // 
            // chkEnableFixedOvetimeInHoliday
            // 
            this.chkEnableFixedOvetimeInHoliday.Location = new System.Drawing.Point(360, 108);
            this.chkEnableFixedOvetimeInHoliday.Name = "chkEnableFixedOvetimeInHoliday";
            this.chkEnableFixedOvetimeInHoliday.Size = new System.Drawing.Size(230, 19);
            this.chkEnableFixedOvetimeInHoliday.Text = "Fixed Overtime on Holiday";
            // 
            // metroLabel23
            // 
            this.metroLabel23.Location = new System.Drawing.Point(360, 138);
            this.metroLabel23.Name = "metroLabel23";
            this.metroLabel23.Size = new System.Drawing.Size(115, 19);
            this.metroLabel23.Text = "Fixed Overtime";
            // 
            // txtFixedOTTime
            // 
            this.txtFixedOTTime.CustomFormat = "HH:mm";
            this.txtFixedOTTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFixedOTTime.Location = new System.Drawing.Point(480, 135);
            this.txtFixedOTTime.Name = "txtFixedOTTime";
            this.txtFixedOTTime.ShowUpDown = true;
            this.txtFixedOTTime.Size = new System.Drawing.Size(80, 23);
            // 
            // allowBreakChk
            // 
            this.allowBreakChk.Location = new System.Drawing.Point(360, 168);
            this.allowBreakChk.Name = "allowBreakChk";
            this.allowBreakChk.Size = new System.Drawing.Size(200, 19);
            this.allowBreakChk.Text = "Allow Break";
            // 
            // NoPunchRbt
            // 
            this.NoPunchRbt.Location = new System.Drawing.Point(640, 18);
            this.NoPunchRbt.Name = "NoPunchRbt";
            this.NoPunchRbt.Size = new System.Drawing.Size(150, 19);
            this.NoPunchRbt.Text = "No Punch";
            // 
            // singelPunchRbt
            // 
            this.singelPunchRbt.Location = new System.Drawing.Point(640, 48);
            this.singelPunchRbt.Name = "singelPunchRbt";
            this.singelPunchRbt.Size = new System.Drawing.Size(150, 19);
            this.singelPunchRbt.Text = "Single Punch";
            // 
            // TwoPunchRbt
            // 
            this.TwoPunchRbt.Location = new System.Drawing.Point(640, 78);
            this.TwoPunchRbt.Name = "TwoPunchRbt";
            this.TwoPunchRbt.Size = new System.Drawing.Size(150, 19);
            this.TwoPunchRbt.Text = "Two Punch";
            // 
            // fourPunchRbt
            // 
            this.fourPunchRbt.Location = new System.Drawing.Point(640, 108);
            this.fourPunchRbt.Name = "fourPunchRbt";
            this.fourPunchRbt.Size = new System.Drawing.Size(150, 19);
            this.fourPunchRbt.Text = "Four Punch";
            // 
            // MultiplePunchRbt
            // 
            this.MultiplePunchRbt.Location = new System.Drawing.Point(640, 138);
            this.MultiplePunchRbt.Name = "MultiplePunchRbt";
            this.MultiplePunchRbt.Size = new System.Drawing.Size(150, 19);
            this.MultiplePunchRbt.Text = "Multiple Punch";
            // 
            // metroTabPage6
            // 
            this.metroTabPage6.Controls.Add(this.metroLabel28);
            this.metroTabPage6.Controls.Add(this.ShiftTypeIdCmb);
            this.metroTabPage6.Controls.Add(this.metroLabel52);
            this.metroTabPage6.Controls.Add(this.ShiftListFirstCmb);
            this.metroTabPage6.Controls.Add(this.ShiftFirstDaysTxt);
            this.metroTabPage6.Controls.Add(this.shiftListPanel);
            this.metroTabPage6.Controls.Add(this.metroLabel48);
            this.metroTabPage6.Controls.Add(this.WeeklyOffCmb);
            this.metroTabPage6.Controls.Add(this.metroLabel49);
            this.metroTabPage6.Controls.Add(this.WeeklyOffFirstCmb);
            this.metroTabPage6.Controls.Add(this.woListPanel);
            this.metroTabPage6.Name = "metroTabPage6";
            this.metroTabPage6.Text = "Shift / Weekly Off";
            // 
            // metroLabel28
            // 
            this.metroLabel28.Location = new System.Drawing.Point(10, 13);
            this.metroLabel28.Name = "metroLabel28";
            this.metroLabel28.Size = new System.Drawing.Size(115, 19);
            this.metroLabel28.Text = "Shift Type";
            // 
            // ShiftTypeIdCmb
            // 
            this.ShiftTypeIdCmb.Items.AddRange(new object[] {
            "Fixed",
            "Roster",
            "Weekly Roster"});
            this.ShiftTypeIdCmb.Location = new System.Drawing.Point(130, 10);
            this.ShiftTypeIdCmb.Name = "ShiftTypeIdCmb";
            this.ShiftTypeIdCmb.Size = new System.Drawing.Size(180, 23);
            this.ShiftTypeIdCmb.SelectedIndexChanged += new System.EventHandler(this.ShiftTypeCmb_SelectedIndexChanged);
            // 
            // metroLabel52
            // 
            this.metroLabel52.Location = new System.Drawing.Point(10, 43);
            this.metroLabel52.Name = "metroLabel52";
            this.metroLabel52.Size = new System.Drawing.Size(115, 19);
            this.metroLabel52.Text = "1st Shift / Days";
            // 
            // ShiftListFirstCmb
            // 
            this.ShiftListFirstCmb.Location = new System.Drawing.Point(130, 40);
            this.ShiftListFirstCmb.Name = "ShiftListFirstCmb";
            this.ShiftListFirstCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // ShiftFirstDaysTxt
            // 
            this.ShiftFirstDaysTxt.Location = new System.Drawing.Point(320, 40);
            this.ShiftFirstDaysTxt.Name = "ShiftFirstDaysTxt";
            this.ShiftFirstDaysTxt.Size = new System.Drawing.Size(60, 23);
            // 
            // shiftListPanel
            // 
            this.shiftListPanel.Controls.Add(this.metroLabel3);
            this.shiftListPanel.Controls.Add(this.ShiftListSecondCmb);
            this.shiftListPanel.Controls.Add(this.ShiftSecondTxt);
            this.shiftListPanel.Controls.Add(this.metroLabel6);
            this.shiftListPanel.Controls.Add(this.ShiftListThirdCmb);
            this.shiftListPanel.Controls.Add(this.ShiftThirdTxt);
            this.shiftListPanel.Controls.Add(this.metroLabel21);
            this.shiftListPanel.Controls.Add(this.ShiftListFourthCmb);
            this.shiftListPanel.Controls.Add(this.ShiftFourthTxt);
            this.shiftListPanel.Controls.Add(this.metroLabel22);
            this.shiftListPanel.Controls.Add(this.ShiftListFifthCmb);
            this.shiftListPanel.Controls.Add(this.ShiftFifthTxt);
            this.shiftListPanel.Controls.Add(this.metroLabel24);
            this.shiftListPanel.Controls.Add(this.ShiftListSixthCmb);
            this.shiftListPanel.Controls.Add(this.ShiftSixthTxt);
            this.shiftListPanel.Controls.Add(this.metroLabel25);
            this.shiftListPanel.Controls.Add(this.ShiftListSeventhCmb);
            this.shiftListPanel.Controls.Add(this.ShiftSeventhTxt);
            this.shiftListPanel.Location = new System.Drawing.Point(0, 70);
            this.shiftListPanel.Name = "shiftListPanel";
            this.shiftListPanel.Size = new System.Drawing.Size(400, 175);
            // 
            // metroLabel3
            // 
            this.metroLabel3.Location = new System.Drawing.Point(10, 6);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(115, 19);
            this.metroLabel3.Text = "2nd Shift / Days";
            // 
            // ShiftListSecondCmb
            // 
            this.ShiftListSecondCmb.Location = new System.Drawing.Point(130, 3);
            this.ShiftListSecondCmb.Name = "ShiftListSecondCmb";
            this.ShiftListSecondCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // ShiftSecondTxt
            // 
            this.ShiftSecondTxt.Location = new System.Drawing.Point(320, 3);
            this.ShiftSecondTxt.Name = "ShiftSecondTxt";
            this.ShiftSecondTxt.Size = new System.Drawing.Size(60, 23);
            // 
            // metroLabel6
            // 
            this.metroLabel6.Location = new System.Drawing.Point(10, 34);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(115, 19);
            this.metroLabel6.Text = "3rd Shift / Days";
            // 
            // ShiftListThirdCmb
            // 
            this.ShiftListThirdCmb.Location = new System.Drawing.Point(130, 31);
            this.ShiftListThirdCmb.Name = "ShiftListThirdCmb";
            this.ShiftListThirdCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // ShiftThirdTxt
            // 
            this.ShiftThirdTxt.Location = new System.Drawing.Point(320, 31);
            this.ShiftThirdTxt.Name = "ShiftThirdTxt";
            this.ShiftThirdTxt.Size = new System.Drawing.Size(60, 23);
            // 
            // metroLabel21
            // 
            this.metroLabel21.Location = new System.Drawing.Point(10, 62);
            this.metroLabel21.Name = "metroLabel21";
            this.metroLabel21.Size = new System.Drawing.Size(115, 19);
            this.metroLabel21.Text = "4th Shift / Days";
            // 
            // ShiftListFourthCmb
            // 
            this.ShiftListFourthCmb.Location = new System.Drawing.Point(130, 59);
            this.ShiftListFourthCmb.Name = "ShiftListFourthCmb";
            this.ShiftListFourthCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // ShiftFourthTxt
            // 
            this.ShiftFourthTxt.Location = new System.Drawing.Point(320, 59);
            this.ShiftFourthTxt.Name = "ShiftFourthTxt";
            this.ShiftFourthTxt.Size = new System.Drawing.Size(60, 23);
            // 
            // metroLabel22
            // 
            this.metroLabel22.Location = new System.Drawing.Point(10, 90);
            this.metroLabel22.Name = "metroLabel22";
            this.metroLabel22.Size = new System.Drawing.Size(115, 19);
            this.metroLabel22.Text = "5th Shift / Days";
            // 
            // ShiftListFifthCmb
            // 
            this.ShiftListFifthCmb.Location = new System.Drawing.Point(130, 87);
            this.ShiftListFifthCmb.Name = "ShiftListFifthCmb";
            this.ShiftListFifthCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // ShiftFifthTxt
            // 
            this.ShiftFifthTxt.Location = new System.Drawing.Point(320, 87);
            this.ShiftFifthTxt.Name = "ShiftFifthTxt";
            this.ShiftFifthTxt.Size = new System.Drawing.Size(60, 23);
            // 
            // metroLabel24
            // 
            this.metroLabel24.Location = new System.Drawing.Point(10, 118);
            this.metroLabel24.Name = "metroLabel24";
            this.metroLabel24.Size = new System.Drawing.Size(115, 19);
            this.metroLabel24.Text = "6th Shift / Days";
            // 
            // ShiftListSixthCmb
            // 
            this.ShiftListSixthCmb.Location = new System.Drawing.Point(130, 115);
            this.ShiftListSixthCmb.Name = "ShiftListSixthCmb";
            this.ShiftListSixthCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // ShiftSixthTxt
            // 
            this.ShiftSixthTxt.Location = new System.Drawing.Point(320, 115);
            this.ShiftSixthTxt.Name = "ShiftSixthTxt";
            this.ShiftSixthTxt.Size = new System.Drawing.Size(60, 23);
            // 
            // metroLabel25
            // 
            this.metroLabel25.Location = new System.Drawing.Point(10, 146);
            this.metroLabel25.Name = "metroLabel25";
            this.metroLabel25.Size = new System.Drawing.Size(115, 19);
            this.metroLabel25.Text = "7th Shift / Days";
            // 
            // ShiftListSeventhCmb
            // 
            this.ShiftListSeventhCmb.Location = new System.Drawing.Point(130, 143);
            this.ShiftListSeventhCmb.Name = "ShiftListSeventhCmb";
            this.ShiftListSeventhCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // ShiftSeventhTxt
            // 
            this.ShiftSeventhTxt.Location = new System.Drawing.Point(320, 143);
            this.ShiftSeventhTxt.Name = "ShiftSeventhTxt";
            this.ShiftSeventhTxt.Size = new System.Drawing.Size(60, 23);
            // 
            // metroLabel48
            // 
            this.metroLabel48.Location = new System.Drawing.Point(450, 13);
            this.metroLabel48.Name = "metroLabel48";
            this.metroLabel48.Size = new System.Drawing.Size(115, 19);
            this.metroLabel48.Text = "Weekly Off Type";
            // 
            // WeeklyOffCmb
            // 
            this.WeeklyOffCmb.Items.AddRange(new object[] {
            "Single",
            "List"});
            this.WeeklyOffCmb.Location = new System.Drawing.Point(570, 10);
            this.WeeklyOffCmb.Name = "WeeklyOffCmb";
            this.WeeklyOffCmb.Size = new System.Drawing.Size(180, 23);
            this.WeeklyOffCmb.SelectedIndexChanged += new System.EventHandler(this.WeeklyOffCmb_SelectedIndexChanged);
            // 
            // metroLabel49
            // 
            this.metroLabel49.Location = new System.Drawing.Point(450, 43);
            this.metroLabel49.Name = "metroLabel49";
            this.metroLabel49.Size = new System.Drawing.Size(115, 19);
            this.metroLabel49.Text = "1st Weekly Off";
            // 
            // WeeklyOffFirstCmb
            // 
            this.WeeklyOffFirstCmb.Items.AddRange(new object[] {
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.WeeklyOffFirstCmb.Location = new System.Drawing.Point(570, 40);
            this.WeeklyOffFirstCmb.Name = "WeeklyOffFirstCmb";
            this.WeeklyOffFirstCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // woListPanel
            // 
            this.woListPanel.Controls.Add(this.metroLabel51);
            this.woListPanel.Controls.Add(this.WeeklyOffSecondCmb);
            this.woListPanel.Controls.Add(this.metroLabel47);
            this.woListPanel.Controls.Add(this.WeeklyOffThirdCmb);
            this.woListPanel.Controls.Add(this.metroLabel46);
            this.woListPanel.Controls.Add(this.WeeklyOffFourthCmb);
            this.woListPanel.Controls.Add(this.metroLabel44);
            this.woListPanel.Controls.Add(this.WeeklyOffFifthCmb);
            this.woListPanel.Controls.Add(this.metroLabel31);
            this.woListPanel.Controls.Add(this.WeeklyOffSixthCmb);
            this.woListPanel.Location = new System.Drawing.Point(440, 70);
            this.woListPanel.Name = "woListPanel";
            this.woListPanel.Size = new System.Drawing.Size(400, 150);
            // 
            // metroLabel51
            // 
            this.metroLabel51.Location = new System.Drawing.Point(10, 6);
            this.metroLabel51.Name = "metroLabel51";
            this.metroLabel51.Size = new System.Drawing.Size(115, 19);
            this.metroLabel51.Text = "2nd Weekly Off";
            // 
            // WeeklyOffSecondCmb
            // 
            this.WeeklyOffSecondCmb.Items.AddRange(new object[] {
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.WeeklyOffSecondCmb.Location = new System.Drawing.Point(130, 3);
            this.WeeklyOffSecondCmb.Name = "WeeklyOffSecondCmb";
            this.WeeklyOffSecondCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // metroLabel47
            // 
            this.metroLabel47.Location = new System.Drawing.Point(10, 34);
            this.metroLabel47.Name = "metroLabel47";
            this.metroLabel47.Size = new System.Drawing.Size(115, 19);
            this.metroLabel47.Text = "3rd Weekly Off";
            // 
            // WeeklyOffThirdCmb
            // 
            this.WeeklyOffThirdCmb.Items.AddRange(new object[] {
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.WeeklyOffThirdCmb.Location = new System.Drawing.Point(130, 31);
            this.WeeklyOffThirdCmb.Name = "WeeklyOffThirdCmb";
            this.WeeklyOffThirdCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // metroLabel46
            // 
            this.metroLabel46.Location = new System.Drawing.Point(10, 62);
            this.metroLabel46.Name = "metroLabel46";
            this.metroLabel46.Size = new System.Drawing.Size(115, 19);
            this.metroLabel46.Text = "4th Weekly Off";
            // 
            // WeeklyOffFourthCmb
            // 
            this.WeeklyOffFourthCmb.Items.AddRange(new object[] {
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.WeeklyOffFourthCmb.Location = new System.Drawing.Point(130, 59);
            this.WeeklyOffFourthCmb.Name = "WeeklyOffFourthCmb";
            this.WeeklyOffFourthCmb.Size = new System.Drawing.Size(180, 23);
            this.WeeklyOffFourthCmb.TextChanged += new System.EventHandler(this.WeeklyFourthTxt_TextChanged);
            // 
            // metroLabel44
            // 
            this.metroLabel44.Location = new System.Drawing.Point(10, 90);
            this.metroLabel44.Name = "metroLabel44";
            this.metroLabel44.Size = new System.Drawing.Size(115, 19);
            this.metroLabel44.Text = "5th Weekly Off";
            // 
            // WeeklyOffFifthCmb
            // 
            this.WeeklyOffFifthCmb.Items.AddRange(new object[] {
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.WeeklyOffFifthCmb.Location = new System.Drawing.Point(130, 87);
            this.WeeklyOffFifthCmb.Name = "WeeklyOffFifthCmb";
            this.WeeklyOffFifthCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // metroLabel31
            // 
            this.metroLabel31.Location = new System.Drawing.Point(10, 118);
            this.metroLabel31.Name = "metroLabel31";
            this.metroLabel31.Size = new System.Drawing.Size(115, 19);
            this.metroLabel31.Text = "6th Weekly Off";
            // 
            // WeeklyOffSixthCmb
            // 
            this.WeeklyOffSixthCmb.Items.AddRange(new object[] {
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.WeeklyOffSixthCmb.Location = new System.Drawing.Point(130, 115);
            this.WeeklyOffSixthCmb.Name = "WeeklyOffSixthCmb";
            this.WeeklyOffSixthCmb.Size = new System.Drawing.Size(180, 23);
            // 
            // GridPanel
            // 
            this.GridPanel.Controls.Add(this.EmployeeGridView);
            this.GridPanel.Controls.Add(this.panel1);
            this.GridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridPanel.Name = "GridPanel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.Searchtxt);
            this.panel1.Controls.Add(this.selectAllChk);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(900, 34);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 19);
            this.label1.Text = "Search by name";
            // 
            // Searchtxt
            // 
            this.Searchtxt.Location = new System.Drawing.Point(115, 6);
            this.Searchtxt.Name = "Searchtxt";
            this.Searchtxt.Size = new System.Drawing.Size(200, 23);
            this.Searchtxt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Searchtxt_KeyUp);
            // 
            // selectAllChk
            // 
            this.selectAllChk.Location = new System.Drawing.Point(340, 8);
            this.selectAllChk.Name = "selectAllChk";
            this.selectAllChk.Size = new System.Drawing.Size(100, 19);
            this.selectAllChk.Text = "Select all";
            this.selectAllChk.CheckedChanged += new System.EventHandler(this.selectAllChk_CheckedChanged);
            // 
            // EmployeeGridView
            // 
            this.EmployeeGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.Check,
            this.nameDataGridViewTextBoxColumn,
            this.iDCardNoDataGridViewTextBoxColumn,
            this.dateOfJoinDataGridViewTextBoxColumn,
            this.departmentDataGridViewTextBoxColumn,
            this.mobileDataGridViewTextBoxColumn,
            this.emailDataGridViewTextBoxColumn,
            this.shiftDataGridViewTextBoxColumn});
            this.EmployeeGridView.AllowUserToAddRows = false;
            this.EmployeeGridView.AutoGenerateColumns = false;
            this.EmployeeGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmployeeGridView.Name = "EmployeeGridView";
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            // 
            // Check
            // 
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            // 
            // iDCardNoDataGridViewTextBoxColumn
            // 
            this.iDCardNoDataGridViewTextBoxColumn.DataPropertyName = "IDCardNo";
            this.iDCardNoDataGridViewTextBoxColumn.HeaderText = "ID Card No";
            this.iDCardNoDataGridViewTextBoxColumn.Name = "iDCardNoDataGridViewTextBoxColumn";
            // 
            // dateOfJoinDataGridViewTextBoxColumn
            // 
            this.dateOfJoinDataGridViewTextBoxColumn.DataPropertyName = "DateOfJoin";
            this.dateOfJoinDataGridViewTextBoxColumn.HeaderText = "Date of Join";
            this.dateOfJoinDataGridViewTextBoxColumn.Name = "dateOfJoinDataGridViewTextBoxColumn";
            // 
            // departmentDataGridViewTextBoxColumn
            // 
            this.departmentDataGridViewTextBoxColumn.DataPropertyName = "Department";
            this.departmentDataGridViewTextBoxColumn.HeaderText = "Department";
            this.departmentDataGridViewTextBoxColumn.Name = "departmentDataGridViewTextBoxColumn";
            // 
            // mobileDataGridViewTextBoxColumn
            // 
            this.mobileDataGridViewTextBoxColumn.DataPropertyName = "Mobile";
            this.mobileDataGridViewTextBoxColumn.HeaderText = "Mobile";
            this.mobileDataGridViewTextBoxColumn.Name = "mobileDataGridViewTextBoxColumn";
            // 
            // emailDataGridViewTextBoxColumn
            // 
            this.emailDataGridViewTextBoxColumn.DataPropertyName = "Email";
            this.emailDataGridViewTextBoxColumn.HeaderText = "Email";
            this.emailDataGridViewTextBoxColumn.Name = "emailDataGridViewTextBoxColumn";
            // 
            // shiftDataGridViewTextBoxColumn
            // 
            this.shiftDataGridViewTextBoxColumn.DataPropertyName = "Shift";
            this.shiftDataGridViewTextBoxColumn.HeaderText = "Shift";
            this.shiftDataGridViewTextBoxColumn.Name = "shiftDataGridViewTextBoxColumn";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.Filter = "Excel Files (*.xlsx)|*.xlsx";
            this.openFileDialog2.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog2_FileOk);
            // 
            // Employee
            // 
            this.Controls.Add(this.GridPanel);
            this.Controls.Add(this.AddEditPanel);
            this.Controls.Add(this.menuStrip1);
            this.Name = "Employee";
            this.Size = new System.Drawing.Size(900, 640);
            this.Load += new System.EventHandler(this.Employee_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.AddEditPanel.ResumeLayout(false);
            this.AddEditPanel.PerformLayout();
            this.menuStrip2.ResumeLayout(false);
            this.menuStrip2.PerformLayout();
            this.metroTabControl1.ResumeLayout(false);
            this.metroTabPage1.ResumeLayout(false);
            this.metroTabPage1.PerformLayout();
            this.metroTabPage2.ResumeLayout(false);
            this.metroTabPage2.PerformLayout();
            this.metroTabPage5.ResumeLayout(false);
            this.metroTabPage5.PerformLayout();
            this.halfDayMarkPnl.ResumeLayout(false);
            this.halfDayMarkPnl.PerformLayout();
            this.metroTabPage6.ResumeLayout(false);
            this.metroTabPage6.PerformLayout();
            this.shiftListPanel.ResumeLayout(false);
            this.shiftListPanel.PerformLayout();
            this.woListPanel.ResumeLayout(false);
            this.woListPanel.PerformLayout();
            this.GridPanel.ResumeLayout(false);
            this.GridPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmployeeGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
