/*
 * Saves the employee form. The create button checks four required inputs, builds an EEmployee from
 * the controls, converts dates by the global calendar setting and stores any chosen picture on
 * disk. It then either adds a new employee or updates the one held in employeeData, rewriting its
 * shift and weekly-off rows through their services. The numbered shift and weekly-off combos are
 * read through small index-to-control helpers, so row i of a save always comes from the control
 * numbered i+1. Selection-change handlers enable or fill those combos beforehand, the browse
 * button records the picture and the extension that the save later uses, and a search box refills
 * the grid.
 */
using MetroFramework.Controls;
using Pelvavio.AttendanceManagement.Dekstop.Forms.Common;
using Pelvavio.AttendanceManagement.Dekstop.Properties;
using Pelvavio.Company.Configuration.Entries;
using Pelvavio.Globals.Conversion;
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResource.Management.Entries;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Main
{
    public partial class Employee : BaseUserControl, ICrudBaseUserControl
    {
        /// <summary>
        /// Each check stops at the first missing input and shows a message, so nothing is saved
        /// until name, ID card number, grade group and the first shift are all given. Whether a
        /// save adds or updates depends only on employeeData.Id being 0.
        /// </summary>
        private void EmployeeCreateBtn_Click_1(object sender, EventArgs e)
        {
            if (NameTxt.Text == "")
                MessageBox.Show(" Please Enter Employee Name");
            else if (CodeTxt.Text == "")
                MessageBox.Show("Please Enter Employee ID Card No.");
            else if (GradeGroupIdCmb.SelectedIndex == -1)
                MessageBox.Show("Please Select GradeGroup or Create GradeGroup");
            else if (ShiftListFirstCmb.SelectedIndex == -1)
                MessageBox.Show("Please select Sift from Shift/WoManagement");
            else
            {
                // Several fields take the combo's SelectedIndex rather than its value: marital
                // status, gender, shift type, weekly-off type, and blood group as the index in
                // text form. The item order in those combos therefore fixes the stored codes. Id
                // is copied from employeeData, which later decides between Add and Update.
                // ImageUrl starts empty and is replaced only when a picture is saved below.
                EEmployee employee = new EEmployee
                {
                    Id = employeeData.Id,
                    Code = CodeTxt.Text,
                    Name = NameTxt.Text,
                    GradeGroupId = GradeGroupIdCmb.SelectedValue.ToNullableInt(),
                    CategoryId = CategoryIdCmb.SelectedValue.ToNullableInt(),
                    BranchId = BranchIdCmb.SelectedValue.ToNullableInt(),
                    DesignationId = DesignationIdTxt.Text,
                    DeviceCode = EnrollNoTxt.Text.ToInt(),
                    MaritialStatus = MaritialStatusCmb.SelectedIndex,
                    BloodGroup = BloodGroupCmb.SelectedIndex.ToString(),
                    GenderId = GenderIdCmb.SelectedIndex,
                    PermanentAddress = PermanentAddressTxt.Text,
                    TemporaryAddress = TemporaryAddressTxt.Text,
                    Mobile = MobileTxt.Text,
                    Email = EmailTxt.Text,
                    MaxWorkingHour = MaxWorkingHourMtb.Text.ToNullableTimeSpan(),
                    AllowedLateArrival = AllowedLateArrivalMtb.Text.ToNullableTimeSpan(),
                    AllowedEarlyDeparture = AllowedEarlyDepartureMtb.Text.ToNullableTimeSpan(),
                    HalfDayWorkingHour = HalfDayWorkingHourMtb.Text.ToNullableTimeSpan(),
                    MaximumAllowedOverTime = maxOTHourMtb.Text.ToTimeSpan(),
                    MinimumHourForOvertime = minOTHourMtb.Text.ToTimeSpan(),
                    PresentMarkingDuration = PresentMarkingDurationMtb.Text.ToNullableTimeSpan(),
                    AllowOverTime = allowOvertimeChk.Checked,
                    AllowBreakTime = allowBreakChk.Checked,
                    HalfDayMarking = HalfDayMarkingChk.Checked,
                    EnableFixedOvertimeOnHoliday = chkEnableFixedOvetimeInHoliday.Checked,
                    FixedOverTimeLength = txtFixedOTTime.Text.ToTimeSpan(),
                    ShiftTypeId = ShiftTypeIdCmb.SelectedIndex.ToInt(),
                    WOTypeId = WeeklyOffCmb.SelectedIndex.ToInt(),
                    NoPunch = NoPunchRbt.Checked,
                    singelPunch = singelPunchRbt.Checked,
                    TwoPunch = TwoPunchRbt.Checked,
                    fourPunch = fourPunchRbt.Checked,
                    MultiplePunch = MultiplePunchRbt.Checked,
                    ImageUrl = "",
                };
                // Parsing dtp and mtb...
                switch (GlobalParam.OperationDate)
                {
                    // With the E setting both texts go through the generic nullable date parser.
                    case OperationDate.E:
                        employee.DateOfJoin = DateOfJoinDtp.Text.ToNullableDatetime();
                        employee.DateOfBirth = DateOfBirthMtb.Text.ToNullableDatetime();
                        break;
                    case OperationDate.N:
                        // With the N setting the texts are converted by
                        // SDateTable.ConvertToEngDate. A text equal to the blank slash pattern is
                        // skipped, so that date is left unset instead of being converted from an
                        // empty entry.
                        SDateTable nepalidateparser = new SDateTable();
                        if (DateOfJoinDtp.Text != "  /  /")
                        {
                            employee.DateOfJoin = nepalidateparser.ConvertToEngDate(DateOfJoinDtp.Text);
                         
                        }
                        if(DateOfBirthMtb.Text != "  /  /") employee.DateOfBirth = nepalidateparser.ConvertToEngDate(DateOfBirthMtb.Text);
                        break;
                    // Any other setting leaves both dates as the new object holds them.
                    default:
                        break;
                }
                // A picture other than the Manager resource is written to an images folder under
                // currentDirectory, which is created on first use. The file gets a fresh GUID name
                // plus the extension that browsePictureBtn_Click stored, for example a GUID
                // followed by .png, and its full path becomes ImageUrl.
                if (EmployeePictureBox.Image != null && EmployeePictureBox.Image != Resources.Manager) {
                    string imageDir = currentDirectory + "\\images";
                    if (!Directory.Exists(imageDir))
                    {
                        Directory.CreateDirectory(imageDir);
                    }
                    string imageUrl = imageDir + "\\" + Guid.NewGuid().ToString() + "." + imageExt;
                    EmployeePictureBox.Image.Save(imageUrl);
                    employee.ImageUrl = imageUrl;
                }
                employeeServices = new SEmployee();
                var shiftService = new SEmployeeShitList();
                var weeklyOffService = new SEmployeeWOList();
                // Adding: shift and weekly-off rows are written only when the employee row was
                // accepted. On failure the result is shown and the method returns before
                // resetShiftList.
                if (employeeData.Id == 0)
                {
                    var result = employeeServices.Add(employee);
                    if (result.Status == ResultStatus.OK)
                    {
                        // Shift type 0 is a fixed shift. It takes one shift row from the first
                        // combo. In both branches, as on update, weekly-off type 0 takes one row
                        // from the first weekly-off combo and any other type one row per combo.
                        if (employee.ShiftTypeId == (int)ShiftTypes.None)
                        {
                            EEmployeeShitList shift = new EEmployeeShitList { EmployeeId = employee.Id };
                            shift.ShiftId = getShiftId(0);
                            shift.AfterDays = getShiftDays(0);
                            shiftService.Add(shift);
                            for (int i = 0; i < (employee.WOTypeId == 0 ? 1 : 6); i++)
                            {
                                EEmployeeWOList woList = new EEmployeeWOList { EmployeeId = employee.Id, OffDayId = getOffDayId(i), AfterDays = 0 };
                                weeklyOffService.Add(woList);
                            }

                        }
                        else
                        {
                            // Rotating shifts add up to seven rows, one per shift combo, and stop
                            // after the first row whose day count is 0; that row is still saved.
                            // With day counts 5, 3 and 0 in the first three rows, three rows are
                            // added; with no 0, all seven are.
                            for (int i = 0; i < 7; i++)
                            {
                                EEmployeeShitList shift = new EEmployeeShitList { EmployeeId = employee.Id };
                                shift.ShiftId = getShiftId(i);
                                shift.AfterDays = getShiftDays(i);
                                shiftService.Add(shift);
                                if (shift.AfterDays == 0)
                                {
                                    break;
                                }
                            }
                            // Weekly-off rows as above, each with AfterDays 0.
                            for (int i = 0; i < (employee.WOTypeId == 0 ? 1 : 6); i++)
                            {
                                EEmployeeWOList woList = new EEmployeeWOList { EmployeeId = employee.Id, OffDayId = getOffDayId(i), AfterDays = 0 };

                                weeklyOffService.Add(woList);
                            }
                        }
                        
                        processResult(result);

                    }
                    else
                    {
                        processResult(result);
                        return;
                    }
                }
                else
                {
                    // Updating: all shift rows for the employee are removed before Update runs,
                    // and new rows are then written by the same rules as when adding. The
                    // weekly-off rows are removed and rewritten in either branch. These rows are
                    // written whatever Update returns, and processResult reports that result
                    // afterwards.
                    shiftService.RemoveByEmployee(employeeData.Id);
                    var result = employeeServices.Update(employee);
                  
                    if (employee.ShiftTypeId == (int)ShiftTypes.None)
                    {
                        EEmployeeShitList shift = new EEmployeeShitList { EmployeeId = employee.Id };
                        shift.ShiftId = getShiftId(0);
                        shift.AfterDays = getShiftDays(0);
                        shiftService.Add(shift);

                    }
                    else
                    {
                        for (int i = 0; i < 7; i++)
                        {
                            EEmployeeShitList shift = new EEmployeeShitList { EmployeeId = employee.Id };
                            shift.ShiftId = getShiftId(i);
                            shift.AfterDays = getShiftDays(i);
                            shiftService.Add(shift);
                            if (shift.AfterDays == 0)
                            {
                                break;
                            }
                        }
                    }
                    if (employee.WOTypeId == 0)
                    {
                        weeklyOffService.Remove(employee.Id);
                        EEmployeeWOList woList = new EEmployeeWOList { EmployeeId = employee.Id, OffDayId = getOffDayId(0), AfterDays = 0 };
                        weeklyOffService.Add(woList);

                        
                    }
                    else
                    {
                        weeklyOffService.Remove(employee.Id);
                        for (int i = 0; i < 6; i++)
                        {
                            EEmployeeWOList woList = new EEmployeeWOList { EmployeeId = employee.Id, OffDayId = getOffDayId(i), AfterDays = 0 };
                            weeklyOffService.Add(woList);
                        }
                    }
                    processResult(result);
                }
                // Reached after every update and after a successful add; it clears only the seven
                // day-count boxes.
                resetShiftList();

            }
        }
        /// <summary>
        /// Maps a zero-based row index to the matching shift combo, so getShiftId(2) reads
        /// ShiftListThirdCmb. Indexes outside 0 to 6 give 0. SelectedValue is used, so for combos
        /// two to seven the stored id is the Id member bound by BindDynamicShift.
        /// </summary>
        int getShiftId(int i)
        {
            switch (i + 1)
            {
                case 1:
                    return ShiftListFirstCmb.SelectedValue.ToInt();
                case 2:
                    return ShiftListSecondCmb.SelectedValue.ToInt();
                case 3:
                    return ShiftListThirdCmb.SelectedValue.ToInt();
                case 4:
                    return ShiftListFourthCmb.SelectedValue.ToInt();
                case 5:
                    return ShiftListFifthCmb.SelectedValue.ToInt();
                case 6:
                    return ShiftListSixthCmb.SelectedValue.ToInt();
                case 7:
                    return ShiftListSeventhCmb.SelectedValue.ToInt();
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Same mapping for the six weekly-off combos, but it returns the combo's SelectedIndex, so
        /// the stored off-day id is the item's position in that combo's list. Indexes outside 0 to
        /// 5 give 0.
        /// </summary>
        int getOffDayId(int i)
        {
            switch (i + 1)
            {
                case 1:
                    return WeeklyOffFirstCmb.SelectedIndex.ToInt();
                case 2:
                    return WeeklyOffSecondCmb.SelectedIndex.ToInt();
                case 3:
                    return WeeklyOffThirdCmb.SelectedIndex.ToInt();
                case 4:
                    return WeeklyOffFourthCmb.SelectedIndex.ToInt();
                case 5:
                    return WeeklyOffFifthCmb.SelectedIndex.ToInt();
                case 6:
                    return WeeklyOffSixthCmb.SelectedIndex.ToInt();
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reads the day count typed beside shift row i+1; for example, getShiftDays(0) reads
        /// ShiftFirstDaysTxt. The save loops stop after the row where this is 0. Indexes outside 0
        /// to 6 give 0.
        /// </summary>
        int getShiftDays(int i)
        {
            switch (i + 1)
            {
                case 1:
                    return ShiftFirstDaysTxt.Text.ToInt();
                case 2:
                    return ShiftSecondTxt.Text.ToInt();
                case 3:
                    return ShiftThirdTxt.Text.ToInt();
                case 4:
                    return ShiftFourthTxt.Text.ToInt();
                case 5:
                    return ShiftFifthTxt.Text.ToInt();
                case 6:
                    return ShiftSixthTxt.Text.ToInt();
                case 7:
                    return ShiftSeventhTxt.Text.ToInt();
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Selecting a company refills the departments, a department refills the sections, and a
        /// section refills the grade groups, so each choice cascades down to the grade group that
        /// the save requires.
        /// </summary>
        void CompanyIdCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            populateDepartment();
        }
        void DepartmentIdCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            populateSection();
        }
        void SectionIdCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateGradeGroup();
        }
        private void SetUpDataGridView()
        {
            // Header BackColor only takes effect when header visual styles are turned off.
            EmployeeGridView.EnableHeadersVisualStyles = false;
            foreach (DataGridViewColumn col in EmployeeGridView.Columns)
            {
                col.HeaderCell.Style.BackColor = GlobalParam.darkColor;
            }
        }
        /// <summary>
        /// Runs on each repaint of panel1, so the header colour is reapplied every time.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            SetUpDataGridView();
        }
        /// <summary>
        /// On each key release, loads every employee through SEmployee.List, keeps those whose name
        /// starts with the typed text and rebinds the grid. The department is reached through
        /// GradeGroup, then Section, then Department.
        /// </summary>
        public void Searchtxt_KeyUp(object sender, KeyEventArgs e)
        {
            SEmployee employee = new SEmployee();
            EmployeeGridView.DataSource = employee.List().Data.Where(x => x.Name.StartsWith(Searchtxt.Text)).Select(c => new EmployeeGridModel { Id = c.Id, Name = c.Name, IDCardNo = c.Code, DateOfJoin = c.DateOfJoin.ToString(),
            Department = c.GradeGroup.Section.Department.Name, Mobile = c.Mobile, Email = c.Email}).ToList() ;
        }
        /// <summary>
        /// Loads the chosen file as a Bitmap and keeps the text after the last dot of the file name
        /// as imageExt; for example, photo.final.png gives png. The save uses it as the extension
        /// of the stored copy.
        /// </summary>
        private void browsePictureBtn_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter =
                                    "Image Files(*.jpg;*.png, *.jpeg; *.gif; *.bmp)|*.JPG;*.PNG; *.JPEG; *.GIF; *.BMP";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                EmployeePictureBox.Image = new Bitmap(openFileDialog1.FileName);
                EmployeePictureBox.BackgroundImageLayout = ImageLayout.Stretch;
                imageExt = openFileDialog1.SafeFileName.Split('.').Last();
            }
        }

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {

        }

        private void metroTabPage5_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Index 1 enables the weekly-off list panel and index 0 disables it; any other index
        /// leaves the panel as it is.
        /// </summary>
        private void WeeklyOffCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (WeeklyOffCmb.SelectedIndex == 1)
            {
                woListPanel.Enabled = true;
            }
            else if(WeeklyOffCmb.SelectedIndex == 0)
            {
                woListPanel.Enabled = false;
            }
        }

        /// <summary>
        /// Indexes 1 and 2 enable the shift list, fill combos two to seven with every shift from
        /// SShift, and disable the first shift combo and the weekly-off controls. Index 0 gives
        /// combos two to seven an empty list and re-enables those controls. The first shift combo
        /// keeps its selection either way, and the save always reads it as row 0.
        /// </summary>
        private void ShiftTypeCmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ShiftTypeIdCmb.SelectedIndex == 1 || ShiftTypeIdCmb.SelectedIndex == 2)
            {
                shiftListPanel.Enabled = true;
                SShift shiftService = new SShift();
                var response = shiftService.List();
                var shifts = response.Data;
                BindDynamicShift(shifts);
                showPanelForFixedShift(false);
            }
            else if (ShiftTypeIdCmb.SelectedIndex == 0)
            {
                shiftListPanel.Enabled = false;
                List<EShift> emptyShifts = new List<EShift>();
                BindDynamicShift(emptyShifts);
                showPanelForFixedShift(true);
                    
            }
        }
        /// <summary>
        /// True enables, and false disables, the first shift combo, the weekly-off type combo and
        /// the first weekly-off combo together.
        /// </summary>
        void showPanelForFixedShift(bool value)
        {
            ShiftListFirstCmb.Enabled = value;
            WeeklyOffCmb.Enabled = value;
            WeeklyOffFirstCmb.Enabled = value;
        }
        /// <summary>
        /// Each combo gets its own list from a separate ToList call on the query, with Name as the
        /// display text and Id as the value.
        /// </summary>
        void BindDynamicShift(IQueryable<EShift> shifts)
        {
            ShiftListSecondCmb.BindDataToCombobox(shifts.ToList(), "Name", "Id");
            ShiftListThirdCmb.BindDataToCombobox(shifts.ToList(), "Name", "Id");
            ShiftListFourthCmb.BindDataToCombobox(shifts.ToList(), "Name", "Id");
            ShiftListFifthCmb.BindDataToCombobox(shifts.ToList(), "Name", "Id");
            ShiftListSixthCmb.BindDataToCombobox(shifts.ToList(), "Name", "Id");
            ShiftListSeventhCmb.BindDataToCombobox(shifts.ToList(), "Name", "Id");
        }
        /// <summary>
        /// Passes the same list instance to all six combos; ShiftTypeCmb_SelectedIndexChanged calls
        /// it with an empty list for shift type 0.
        /// </summary>
        void BindDynamicShift(List<EShift> shifts)
        {
            ShiftListSecondCmb.BindDataToCombobox(shifts, "Name", "Id");
            ShiftListThirdCmb.BindDataToCombobox(shifts, "Name", "Id");
            ShiftListFourthCmb.BindDataToCombobox(shifts, "Name", "Id");
            ShiftListFifthCmb.BindDataToCombobox(shifts, "Name", "Id");
            ShiftListSixthCmb.BindDataToCombobox(shifts, "Name", "Id");
            ShiftListSeventhCmb.BindDataToCombobox(shifts, "Name", "Id");
        }

        private void Employee_Load(object sender, EventArgs e)
        {

            // Set the focus on the EnrollNoTxt control.
            EnrollNoTxt.Focus();

            // Retrieve the current date from the GlobalParam class and assign it to the DateOfJoinDtp control.
            DateOfJoinDtp.Text = GlobalParam.GetCurrentDate();

        }

        private void CompanyIdCmb_Enter(object sender, EventArgs e)
        {

        }

        private void WeeklyFourthTxt_TextChanged(object sender, EventArgs e)
        {

        }

        void resetInput()
        {
            // Defalut track time settings.
            MaxWorkingHourMtb.Text = "00:00";
            // Late arrival and early departure start at a fifteen-minute tolerance; every other
            // duration starts at zero.
            AllowedLateArrivalMtb.Text = "00:15";
            AllowedEarlyDepartureMtb.Text = "00:15";
            HalfDayWorkingHourMtb.Text = "00:00";
            maxOTHourMtb.Text = "00:00";
            minOTHourMtb.Text = "00:00";
            PresentMarkingDurationMtb.Text = "00:00";
            txtFixedOTTime.Text = "00:00";
        }
        private void MobileTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Restricts space bar on Mobile input.
            e.Handled = (e.KeyChar == (char)Keys.Space);
        }

        private void EnrollNoTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Restricts space bar on enroll number input.
            e.Handled = (e.KeyChar == (char)Keys.Space);
        }

        private void CodeTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Restricts space bar on ID card number input.
            e.Handled = (e.KeyChar == (char)Keys.Space);
        }
        /// <summary>
        /// The shift combos keep their selections; only the day-count texts are cleared.
        /// </summary>
        void resetShiftList()
        {
            // Clear our all fields.
            ShiftFirstDaysTxt.Text = "";
            ShiftSecondTxt.Text = "";
            ShiftThirdTxt.Text = "";
            ShiftFourthTxt.Text = "";
            ShiftFifthTxt.Text = "";
            ShiftSixthTxt.Text = "";
            ShiftSeventhTxt.Text = "";
        }
    }
}
