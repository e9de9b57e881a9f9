/*
 * A Windows Forms user control for maintaining employee records, with a grid panel and a tabbed
 * entry panel. Both constructors follow the same path: build the controls, create the employee
 * service and record, fill the grid, then load company, category, branch and shift lookups into
 * their combo boxes before setting defaults and help bindings. Department, section and grade-group
 * combos form a chain. Each is filtered by the SelectedValue of the combo above it (company, then
 * department, then section), so they must be filled in that order. The populate methods create a
 * new service object on every call and reload the full list each time.
 */
using MetroFramework.Controls;
using Pelvavio.AttendanceManagement.Dekstop.Forms.Common;
using Pelvavio.Company.Configuration.Entries;
using Pelvavio.DB;
using Pelvavio.Globals.Conversion;
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResource.Management.Entries;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Main
{
    public partial class Employee : BaseUserControl, ICrudBaseUserControl

    {
        /// <summary>
        /// Both constructors create this service and the matching employee record right after
        /// InitializeComponent and before populateEmployeeDatatoGrid runs.
        /// </summary>
        private SEmployee employeeServices;
        private EEmployee employeeData;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem createToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private FlowLayoutPanel EmployeeflowLayout;
        private MetroPanel AddEditPanel;
        private MenuStrip menuStrip2;
        private ToolStripMenuItem nextToolStripMenuItem;
        private ToolStripMenuItem previousToolStripMenuItem;
        private Panel GridPanel;
        private Panel panel1;
        private Button button1;
        private TextBox Searchtxt;
        private MetroGrid EmployeeGridView;
        private DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn codeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn companyNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn departmentNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn sectionNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn gradeGroupNameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn gradeGroupIdDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn categoryIdDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn branchIdDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn designationIdDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dateOfJoinDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn gradeGroupDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dateOfBirthDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn maritialStatusDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn bloodGroupDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn genderIdDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn districtDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn isMunicipalityDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn localAddressDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn wardNoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn permanentAddressDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn temporaryAddressDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn mobileDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn emailDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn maxWorkingHourDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn allowedLateArrivalDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn allowedEarlyDepartureDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn considerTimeLossDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn halfDayMarkingDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn shortLeavemarkingDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn presentMarkingDurationDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn halfDayWorkingHourDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn shortDayWorkingHourDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn noPunchDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn singelPunchDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn twoPunchDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn fourPunchDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn multiplePunchDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn shiftTypeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewCheckBoxColumn runAutoShiftDataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn authrosiedShiftDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn shiftDataGridViewTextBoxColumn;
        private OpenFileDialog openFileDialog1;
        private MetroTabControl metroTabControl1;
        private MetroTabPage metroTabPage1;
        private MetroTextBox DesignationIdTxt;
        private MetroLabel metroLabel42;
        private MetroComboBox CompanyIdCmb;
        private MetroComboBox SectionIdCmb;
        private MetroComboBox CategoryIdCmb;
        private MetroComboBox DepartmentIdCmb;
        private MetroLabel metroLabel39;
        private MetroLabel metroLabel38;
        private MetroLabel metroLabel37;
        private MetroLabel metroLabel1;
        private MetroComboBox BranchIdCmb;
        private MetroComboBox GradeGroupIdCmb;
        private MetroTextBox NameTxt;
        private MetroTextBox CodeTxt;
        private MetroLabel metroLabel8;
        private MetroLabel metroLabel7;
        private MetroLabel metroLabel5;
        private MetroLabel metroLabel4;
        private MetroLabel metroLabel2;
        private MetroTabPage metroTabPage2;
        private Button browsePictureBtn;
        private PictureBox EmployeePictureBox;
        private MetroTextBox EmailTxt;
        private MetroLabel metroLabel45;
        private MetroTextBox MobileTxt;
        private MetroLabel metroLabel43;
        private MetroTextBox PermanentAddressTxt;
        private MetroTextBox TemporaryAddressTxt;
        private MetroLabel metroLabel41;
        private MetroLabel metroLabel40;
        private MetroComboBox MaritialStatusCmb;
        private MetroComboBox GenderIdCmb;
        private MetroLabel metroLabel20;
        private MetroComboBox BloodGroupCmb;
        private MetroLabel metroLabel19;
        private MetroLabel metroLabel18;
        private MetroLabel metroLabel17;
        private MetroTabPage metroTabPage5;
        private DateTimePicker PresentMarkingDurationMtb;
        private MetroCheckBox allowOvertimeChk;
        private DateTimePicker maxOTHourMtb;
        private DateTimePicker HalfDayWorkingHourMtb;
        private DateTimePicker AllowedEarlyDepartureMtb;
        private DateTimePicker AllowedLateArrivalMtb;
        private DateTimePicker MaxWorkingHourMtb;
        private MetroLabel metroLabel23;
        private MetroCheckBox HalfDayMarkingChk;
        private MetroLabel metroLabel16;
        private MetroLabel metroLabel15;
        private MetroLabel metroLabel14;
        private MetroLabel metroLabel12;
        private MetroLabel metroLabel11;
        private MetroLabel metroLabel10;
        private MetroLabel metroLabel9;
        private MetroTabPage metroTabPage6;
        private TextBox ShiftFirstDaysTxt;
        private MetroComboBox ShiftListFirstCmb;
        private MetroComboBox ShiftTypeIdCmb;
        private MetroLabel metroLabel28;
        private MetroComboBox WeeklyOffFirstCmb;
        private MetroLabel metroLabel52;
        private MetroLabel metroLabel50;
        private MetroLabel metroLabel49;
        private MetroComboBox WeeklyOffCmb;
        private MetroLabel metroLabel48;
        private MetroRadioButton MultiplePunchRbt;
        private MetroRadioButton fourPunchRbt;
        private MetroRadioButton TwoPunchRbt;
        private MetroRadioButton singelPunchRbt;
        private MetroRadioButton NoPunchRbt;
        private MetroLabel metroLabel36;
        private MetroLabel metroLabel35;
        private MetroLabel metroLabel34;
        private MetroLabel metroLabel33;
        private MetroLabel metroLabel32;
        private Panel woListPanel;
        private MetroComboBox WeeklyOffSixthCmb;
        private MetroComboBox WeeklyOffFifthCmb;
        private MetroLabel metroLabel44;
        private MetroComboBox WeeklyOffFourthCmb;
        private MetroLabel metroLabel46;
        private MetroComboBox WeeklyOffThirdCmb;
        private MetroLabel metroLabel47;
        private MetroComboBox WeeklyOffSecondCmb;
        private MetroLabel metroLabel51;
        private Panel shiftListPanel;
        private TextBox ShiftSeventhTxt;
        private MetroComboBox ShiftListSeventhCmb;
        private MetroLabel metroLabel25;
        private TextBox ShiftSixthTxt;
        private MetroComboBox ShiftListSixthCmb;
        private MetroLabel metroLabel24;
        private TextBox ShiftFifthTxt;
        private MetroComboBox ShiftListFifthCmb;
        private MetroLabel metroLabel22;
        private TextBox ShiftFourthTxt;
        private MetroComboBox ShiftListFourthCmb;
        private MetroLabel metroLabel21;
        private TextBox ShiftThirdTxt;
        private MetroComboBox ShiftListThirdCmb;
        private MetroLabel metroLabel6;
        private TextBox ShiftSecondTxt;
        private MetroComboBox ShiftListSecondCmb;
        private MetroLabel metroLabel3;
        private Label label2;
        private Label label3;
        private Label label6;
        private Label label7;
        private MetroButton EmployeeCancelBtn;
        private MetroButton EmployeeCreateBtn;
        private MetroTextBox assistLblTxt;
        private MetroTextBox EnrollNoTxt;
        private MetroLabel metroLabel13;
        private MetroLabel metroLabel54;
        private MetroLabel metroLabel53;
        private MaskedTextBox DateOfJoinDtp;
        private MaskedTextBox DateOfBirthMtb;
        private MetroLabel metroLabel58;
        private MetroLabel metroLabel57;
        private MetroLabel metroLabel56;
        private MetroLabel metroLabel55;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Panel panel3;
        private Label label4;
        private Panel panel2;
        private BindingSource employeeGridModelBindingSource;
        private Label label5;
        private Label label1;
        private MetroLabel metroLabel31;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem uploadToolStripMenuItem;
        private OpenFileDialog openFileDialog2;
        private CheckBox selectAllChk;
        private GroupBox halfDayMarkPnl;
        private MetroLabel metroLabel26;
        private GroupBox groupBox3;
        private CheckBox chkEnableFixedOvetimeInHoliday;
        private DateTimePicker txtFixedOTTime;
        private Label label9;
        private Label label8;
        private MetroLabel metroLabel27;
        private DateTimePicker minOTHourMtb;
        private MetroCheckBox allowBreakChk;
        private MetroLabel metroLabel29;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewCheckBoxColumn Check;
        private DataGridViewTextBoxColumn iDCardNoDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn departmentDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        public EmployeeGridModel employeeGridData { get; set; }
        string imageExt = "";
        /// <summary>
        /// C# runs field initializers before the base constructor, so this is read once, when the
        /// control is built. Later changes to the process working directory, such as those a file
        /// dialog can cause, do not change it.
        /// </summary>
        string currentDirectory = Directory.GetCurrentDirectory();
        /// <summary>
        /// Starts at zero for each new control instance.
        /// </summary>
        int UploadErrorCount = 0;
        private IContainer components = null;

        /// <summary>
        /// The exit menu item gets no Click handler in this constructor and is hidden, and both the
        /// entry and grid panels are made visible.
        /// </summary>
        public Employee() : base("EEmployee")
        {

            // InitializeComponent must run first. Every later line reads controls it creates, and
            // they are null until then, which would throw NullReferenceException.
            InitializeComponent();
            employeeServices = new SEmployee();
            employeeData = new EEmployee();
            populateEmployeeDatatoGrid();
            // Only company, category, branch and shift are loaded here. The department, section
            // and grade-group combos are filtered by selections above them, so they are not filled
            // at this point.
            populateCompany();
            PopulateCategory();
            PopulateBranch();

            PopulateShift();
            setEntryMode(true);
            Enable(false);
            this.exitToolStripMenuItem.Visible = false;
            this.EmployeeGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            this.metroTabControl1.SelectedIndex = 0;
            // Runs after the shift list is bound and the tab is chosen. It needs the weekly-off
            // and shift-type combos to already hold their items, or the index assignments throw.
            this.setInitialComboSelect();
            // The shared OutputLabel is pointed at assistLblTxt before the help bindings are
            // attached to each tab.
            this.OutputLabel = this.assistLblTxt;
            // Bindings are attached per tab and per control type, and a type not listed for a tab
            // gets none here. For example, MaskedTextBox is bound only on the second tab, and
            // DateTimePicker only on metroTabPage5.
            this.BindHelpEvent<MetroTextBox>(metroTabPage1);
            this.BindHelpEvent<MetroComboBox>(metroTabPage1);
            this.BindHelpEvent<MetroDateTime>(metroTabPage1);
            this.BindHelpEvent<MetroTextBox>(metroTabPage2);
            this.BindHelpEvent<MetroComboBox>(metroTabPage2);
            this.BindHelpEvent<MaskedTextBox>(metroTabPage2);
            this.BindHelpEvent<DateTimePicker>(metroTabPage5);
            this.BindHelpEvent<MetroCheckBox>(metroTabPage5);
            this.BindHelpEvent<MetroRadioButton>(metroTabPage5);
            this.BindHelpEvent<MetroComboBox>(metroTabPage6);
            this.BindHelpEvent<TextBox>(metroTabPage6);
            this.resetInput();
            // Set after resetInput, so whatever resetInput does to the punch radio buttons,
            // two-punch ends up checked.
            TwoPunchRbt.Checked = true;
        }
        /// <summary>
        /// Wires the caller's exit_Action to the exit menu item's Click, which stays visible. The
        /// tab index defaults to 0, the first tab. Unlike the parameterless constructor, this one
        /// does not call setEntryMode or Enable.
        /// </summary>
        public Employee(EventHandler exit_Action, int tabSelectedIndex = 0) : base("EEmployee")
        {
            InitializeComponent();
            exitToolStripMenuItem.Click += exit_Action;
            employeeServices = new SEmployee();
            employeeData = new EEmployee();
            populateEmployeeDatatoGrid();
            populateCompany();
            PopulateCategory();
            PopulateBranch();
            PopulateShift();
            this.EmployeeGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Beige;
            // setInitialComboSelect runs both before and after the tab is selected. The second
            // call reapplies the same default indexes once the chosen tab is active.
            setInitialComboSelect();
            this.metroTabControl1.SelectedIndex = tabSelectedIndex;
            setInitialComboSelect();
            this.OutputLabel = this.assistLblTxt;
            this.BindHelpEvent<MetroTextBox>(metroTabPage1);
            this.BindHelpEvent<MetroComboBox>(metroTabPage1);
            this.BindHelpEvent<MetroDateTime>(metroTabPage1);
            this.BindHelpEvent<MetroTextBox>(metroTabPage2);
            this.BindHelpEvent<MetroComboBox>(metroTabPage2);
            this.BindHelpEvent<MaskedTextBox>(metroTabPage2);
            this.BindHelpEvent<DateTimePicker>(metroTabPage5);
            this.BindHelpEvent<MetroCheckBox>(metroTabPage5);
            this.BindHelpEvent<MetroRadioButton>(metroTabPage5);
            this.BindHelpEvent<MetroComboBox>(metroTabPage6);
            this.BindHelpEvent<TextBox>(metroTabPage6);
            resetInput();
            TwoPunchRbt.Checked = true;
        }
        /// <summary>
        /// Sets fixed default indexes. ComboBox.SelectedIndex throws ArgumentOutOfRangeException
        /// when the index is not below the item count. So ShiftTypeIdCmb and WeeklyOffCmb need at
        /// least one item, and each numbered weekly-off combo needs at least seven.
        /// </summary>
        void setInitialComboSelect()
        {
            ShiftTypeIdCmb.SelectedIndex = 0;
            WeeklyOffCmb.SelectedIndex = 0;
            // All six numbered weekly-off slots start on the same entry, Saturday. They stay in
            // step until the user changes one.
            WeeklyOffFirstCmb.SelectedIndex = (int)DayOfWeek.Saturday;
            WeeklyOffSecondCmb.SelectedIndex = (int)DayOfWeek.Saturday;
            WeeklyOffThirdCmb.SelectedIndex = (int)DayOfWeek.Saturday;
            WeeklyOffFourthCmb.SelectedIndex = (int)DayOfWeek.Saturday;
            WeeklyOffFifthCmb.SelectedIndex = (int)DayOfWeek.Saturday;
            WeeklyOffSixthCmb.SelectedIndex = (int)DayOfWeek.Saturday;
        }
        void Enable(bool vale)
        {
        }
        /// <summary>
        /// The add/edit panel and the grid panel are always shown or hidden together, with the same
        /// value.
        /// </summary>
        void setEntryMode(bool value)
        {
            AddEditPanel.Visible = value;
            GridPanel.Visible = value;
        }
        /// <summary>
        /// Companies are not filtered. DisplayMember and ValueMember are set before DataSource, so
        /// the combo shows Name and SelectedValue returns Id as soon as the list is bound.
        /// </summary>
        public void populateCompany()
        {
            SCompany _services = new SCompany();
            var sr = _services.List();
            List<ECompany> _companyModelData = sr.Data.ToList();
            CompanyIdCmb.DisplayMember = "Name";
            CompanyIdCmb.ValueMember = "Id";

            // Binding a non-empty list selects its first item. That gives populateDepartment a
            // company SelectedValue to filter on. An empty list leaves SelectedValue null.
            CompanyIdCmb.DataSource = _companyModelData;
        }
        public void populateDepartment()
        {
            SDepartment deptServices = new SDepartment();
            var serviceResult = deptServices.List();
            // Trace: with no company selected, SelectedValue is null and the filter uses 0, so
            // only departments whose CompanyId equals 0 are kept. With a company whose Id is 3,
            // the value goes through ToString as "3" and then ToNullableInt before comparison.
            var companyId = CompanyIdCmb.SelectedValue == null ? 0 : CompanyIdCmb.SelectedValue.ToString().ToNullableInt();
            // The full department list from List() is fetched on every call and narrowed here to
            // the selected company.
            List<EDepartment> departmentModelData = serviceResult.Data.Where(x => x.CompanyId == companyId).ToList();
            DepartmentIdCmb.DisplayMember = "Name";
            DepartmentIdCmb.ValueMember = "Id";
            DepartmentIdCmb.DataSource = departmentModelData;
        }
        /// <summary>
        /// Filters sections by the department combo's SelectedValue, so it gives current results
        /// only after populateDepartment has rebound that combo. A null department selection
        /// filters on DepartmentId 0.
        /// </summary>
        public void populateSection()
        {
            SSection _services = new SSection();
            var sr = _services.List();
            var departmentId = DepartmentIdCmb.SelectedValue == null ? 0 : DepartmentIdCmb.SelectedValue.ToString().ToNullableInt();
            // Like the department filter, this keeps only rows matching the converted value. If
            // the department combo is empty, the section combo is bound to whatever sections carry
            // DepartmentId 0.
            List<ESection> sectionModelData = sr.Data.Where(x => x.DepartmentId == departmentId).ToList();
            SectionIdCmb.DisplayMember = "Name";
            SectionIdCmb.ValueMember = "Id";
            SectionIdCmb.DataSource = sectionModelData;
        }
        /// <summary>
        /// The last link in the chain: grade groups are filtered by the section combo's
        /// SelectedValue. Call it after populateSection, or it filters by a stale or null section,
        /// which becomes 0.
        /// </summary>
        public void PopulateGradeGroup()
        {
            var _services = new SGradeGroup();
            var sr = _services.List();
            var SectionId = SectionIdCmb.SelectedValue == null ? 0 : SectionIdCmb.SelectedValue.ToString().ToNullableInt();
            List<EGradeGroup> _GradeGroupModelData = sr.Data.Where(x => x.SectionId == SectionId).ToList();
            GradeGroupIdCmb.DisplayMember = "Name";
            GradeGroupIdCmb.ValueMember = "Id";
            GradeGroupIdCmb.DataSource = _GradeGroupModelData;
        }
        /// <summary>
        /// Categories are loaded unfiltered. Display and value members are set before the data
        /// source, as in populateCompany.
        /// </summary>
        public void PopulateCategory()
        {
            var _services = new SCategory();
            var sr = _services.List();
            List<ECategory> _CategoryModelData = sr.Data.ToList();
            CategoryIdCmb.DisplayMember = "Name";
            CategoryIdCmb.ValueMember = "Id";

            CategoryIdCmb.DataSource = _CategoryModelData;
        }
        /// <summary>
        /// Branches are loaded unfiltered, in the same order of steps as populateCompany and
        /// PopulateCategory.
        /// </summary>
        public void PopulateBranch()
        {
            var _services = new SBranch();
            var sr = _services.List();
            List<EBranch> branchModelData = sr.Data.ToList();
            BranchIdCmb.DisplayMember = "Name";
            BranchIdCmb.ValueMember = "Id";

            BranchIdCmb.DataSource = branchModelData;
        }
        /// <summary>
        /// Only ShiftListFirstCmb is bound with the shift list here. It is bound through the
        /// BindDataToCombobox extension with Name as display text and Id as value.
        /// </summary>
        public void PopulateShift()
        {

            var _services = new SShift();
            var sr = _services.List();
            List<EShift> shiftModelData = sr.Data.ToList();
            ShiftListFirstCmb.BindDataToCombobox(shiftModelData, "Name", "Id");
            // The count check keeps First() from running on an empty list, where it would throw
            // InvalidOperationException. With zero shifts the combo is bound empty and no value is
            // selected.
            if (shiftModelData.Count > 0)
            {
                // Explicitly selects the first shift's Id. Three shifts with Ids 5, 8 and 9 would
                // leave SelectedValue at 5.
                ShiftListFirstCmb.SelectedValue = shiftModelData.First().Id;
            }
        }

        private void populateEmployee()
        {
        }
    }
}
