/*
 * Provides the menu and button actions of the employee form. It loads employees into the grid,
 * fills the entry controls from the shared employeeData entity, and creates, edits, searches and
 * deletes employees. employeeData, employeeGridData, EmployeeShiftListData and EmployeeWoListData
 * are shared between these methods. setSelectedData loads the current grid row into employeeData,
 * and setInputValue then copies that entity into the controls. After a successful save or a
 * delete, the grid is reloaded and the create action resets the form.
 */
using Pelvavio.AttendanceManagement.Dekstop.Forms;
using Pelvavio.AttendanceManagement.Dekstop.Forms.Common;
using Pelvavio.Company.Configuration.Entries;
using Pelvavio.DB;
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResource.Management.Entries;
using Pelvavio.Services.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelvavio.Globals.Conversion;
using Pelvavio.AttendanceManagement.Dekstop.Properties;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Main
{
    public partial class Employee 
    {

        /// <summary>
        /// Opens a new database context on each call and returns the name of the Shift whose Id
        /// matches. It returns an empty string when ShiftType is null or no Shift row has that Id.
        /// The grid loader calls it once for each employee row.
        /// </summary>
        public string GetShiftName(int? ShiftType)
        {
            using (var objDb = new DalvovanDBContext())
            {
                string ShiftName = string.Empty;

                if (ShiftType != null)
                {
                    var shift = objDb.Shift.Where(x => x.Id == ShiftType).FirstOrDefault();

                    if (shift != null)
                        ShiftName = shift.Name;
                    else ShiftName = string.Empty;
                }
                return ShiftName;
            }
        }

        void populateEmployeeDatatoGrid()
        { 
            // Builds one grid model per employee from the service list. DateOfJoin is first stored
            // as the DateTime's default text and reformatted in the switch below. Department is
            // read through GradeGroup, Section and Department.
            var employeeDataSet = employeeServices.List().Data
                .Select(c => new EmployeeGridModel()
                {
                    Id = c.Id,
                    Name = c.Name,
                    IDCardNo = c.Code,
                    DateOfJoin = c.DateOfJoin.ToString(),
                    Department = c.GradeGroup.Section.Department.Name,
                    Mobile = c.Mobile,
                    Email = c.Email,
                    ShiftType=c.ShiftTypeId,

                }).ToList();
            // The converter is used only by the BS branch.
            SDateTable objDate = new SDateTable();

            // In AD mode the join date is shown in Gregorian form, in BS mode as a Nepali date. In
            // the default branch DateOfJoin keeps its raw text and Shift is left unset.
            switch (GlobalParam.OperationDate)
            {
                case OperationDate.AD:
                    foreach (EmployeeGridModel objModel in employeeDataSet)
                    {
                        // The text is parsed back into a DateTime and then formatted, so a join
                        // date of 5 March 2020 shows as "05/03/2020".
                        objModel.DateOfJoin = objModel.DateOfJoin.ToDateTime().ToString("dd/MM/yyyy");

                        objModel.Shift = GetShiftName(objModel.ShiftType);
                    }
                    break;
                case OperationDate.BS:
                    foreach (EmployeeGridModel objModel in employeeDataSet)
                    {
                        objModel.DateOfJoin = objDate.ConvertToNepDate(objModel.DateOfJoin.ToDateTime(), "dd/MM/yyyy");

                        objModel.Shift = GetShiftName(objModel.ShiftType);

                    }
                    break;
                default:
                    break;
            }
           
            EmployeeGridView.DataSource = employeeDataSet;
        }
        /// <summary>
        /// Acts only on an Ok status. It shows the service message, reloads the grid, and puts the
        /// form back into new-entry mode through the create handler with null arguments. Other
        /// statuses leave the form unchanged.
        /// </summary>
        public void processResult<T>(ServiceResult<T> result)
        {
            if (result.Status == ResultStatus.Ok)
            {
                MessageBox.Show(result.Message);
                populateEmployeeDatatoGrid();
                createToolStripMenuItem_Click(null, null);
            }
        }
        public EEmployee BasicInformationData { get; set; }
        #region Button events
        /// <summary>
        /// Starts a blank entry. setInputValue first writes the defaults of a new EEmployee into
        /// the controls. The lines after it then overwrite the join date with today, select
        /// two-punch, and set both tolerances to 00:15. They must stay after setInputValue, or it
        /// would overwrite them.
        /// </summary>
        public void createToolStripMenuItem_Click(object sender, EventArgs e)
        {
            employeeData = new EEmployee();
            setEntryMode(true);
            setInputValue();
            DateOfJoinDtp.Text = GlobalParam.GetCurrentDate();
            Enable(true);
            TwoPunchRbt.Checked = true;
            AllowedLateArrivalMtb.Text = "00:15";
            AllowedEarlyDepartureMtb.Text = "00:15";
        } 
        /// <summary>
        /// Copies employeeData into every tab of the form: office record, personal data, timing
        /// rules, shift rotation, weekly offs and punch mode. Status, blood group and gender are
        /// used directly as combo indexes.
        /// </summary>
        private void setInputValue()
        {
            setOfficeRecord();
            MaritialStatusCmb.SelectedIndex = employeeData.MaritialStatus.ToInt();
            BloodGroupCmb.SelectedIndex = employeeData.BloodGroup.ToInt();
            GenderIdCmb.SelectedIndex = employeeData.GenderId.ToInt();
            // Shows the stored photo when its file path exists; otherwise it shows the built-in
            // Manager image.
            if (File.Exists(employeeData.ImageUrl))
            {
                FileStream stream = new FileStream(employeeData.ImageUrl, FileMode.Open, FileAccess.Read);
                EmployeePictureBox.Image = Image.FromStream(stream);
            }
            else
            {
                EmployeePictureBox.Image = Resources.Manager;
            }
            EmployeePictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            PermanentAddressTxt.Text = employeeData.PermanentAddress;
            MobileTxt.Text = employeeData.Mobile;
            TemporaryAddressTxt.Text = employeeData.TemporaryAddress;
            EmailTxt.Text = employeeData.Email;

            // Timing values are shown as two-digit hours and minutes separated by a colon, for
            // example "00:15".
            MaxWorkingHourMtb.Text = employeeData.MaxWorkingHour.ToString("hh\\:mm");
            AllowedLateArrivalMtb.Text = employeeData.AllowedLateArrival.ToString("hh\\:mm");
            AllowedEarlyDepartureMtb.Text = employeeData.AllowedEarlyDeparture.ToString("hh\\:mm");
            HalfDayWorkingHourMtb.Text = employeeData.HalfDayWorkingHour.ToString("hh\\:mm");
           
            maxOTHourMtb.Text = employeeData.MaximumAllowedOverTime.ToString("hh\\:mm");

            minOTHourMtb.Text = employeeData.MinimumHourForOvertime.ToString("hh\\:mm");

            PresentMarkingDurationMtb.Text = employeeData.PresentMarkingDuration.ToString("hh\\:mm");
            allowOvertimeChk.Checked = employeeData.AllowOverTime;
            allowBreakChk.Checked = employeeData.AllowBreakTime;
            HalfDayMarkingChk.Checked = employeeData.HalfDayMarking;

            chkEnableFixedOvetimeInHoliday.Checked = employeeData.EnableFixedOvertimeOnHoliday;

            txtFixedOTTime.Text = employeeData.FixedOverTimeLength.ToString("hh\\:mm");

            // Employee Shift Tab

            // Slots the employee has no rows for are left empty or on the default weekly off,
            // not on the values of the employee shown before.
            resetShiftList();
            // Combo defaults are set before the shift type index so that the index below is
            // applied last.
            setInitialComboSelect();
            // ShiftTypeId is used as a list index, not as a value. A null ShiftTypeId makes the
            // comparison false, so index 0 is chosen. For example, ShiftTypeId 2 with 4 items
            // selects index 2, and ShiftTypeId 5 with 4 items selects 0.
            if (employeeData.ShiftTypeId < ShiftTypeIdCmb.Items.Count)
            {
                ShiftTypeIdCmb.SelectedIndex = employeeData.ShiftTypeId.GetValueOrDefault();
            }
            else
            {
                ShiftTypeIdCmb.SelectedIndex = 0;
            }

            if (employeeData.Id > 0)
            {
                 // Only saved employees have rotation rows.
                 EmployeeShiftListData = new SEmployeeShitList().List().Data.Where(x => x.EmployeeId == employeeData.Id).ToList();

                // Each rotation row goes into a slot by its position in the loaded list. The first
                // row fills the first shift combo and its AfterDays box, and so on up to the
                // seventh. Rows past the seventh have no case and are not shown.
                foreach (EEmployeeShitList shift in EmployeeShiftListData)
                {
                    // The position is converted to 1-based so that it matches the case numbers of
                    // the slots.
                    switch (EmployeeShiftListData.IndexOf(shift) + 1)
                    {
                        case 1:
                            ShiftListFirstCmb.SelectedValue = shift.ShiftId;
                            ShiftFirstDaysTxt.Text =shift.AfterDays.ToString();
                            break;
                        case 2:
                            ShiftListSecondCmb.SelectedValue = shift.ShiftId;
                            ShiftSecondTxt.Text = shift.AfterDays.ToString();
                            break;
                        case 3:
                            ShiftListThirdCmb.SelectedValue = shift.ShiftId;
                            ShiftThirdTxt.Text = shift.AfterDays.ToString();
                            break;
                        case 4:
                            ShiftListFourthCmb.SelectedValue = shift.ShiftId;
                            ShiftFourthTxt.Text =shift.AfterDays.ToString();
                            break;
                        case 5:
                            ShiftListFifthCmb.SelectedValue = shift.ShiftId;
                            ShiftFifthTxt.Text = shift.AfterDays.ToString();
                            break;
                        case 6:
                            ShiftListSixthCmb.SelectedValue = shift.ShiftId;
                            ShiftSixthTxt.Text = shift.AfterDays.ToString();
                            break;
                        case 7:
                            ShiftListSeventhCmb.SelectedValue = shift.ShiftId;
                            ShiftSeventhTxt.Text = shift.AfterDays.ToString();
                            break;
                    }
                }
            }

            // The weekly off type is also used directly as an index.
            WeeklyOffCmb.SelectedIndex = employeeData.WOTypeId.ToInt();

            if (employeeData.Id > 0)
            {
                // Weekly off rows fill up to six slots in list order. OffDayId is used as the
                // combo index, so an OffDayId of 0 selects the first entry. Rows past the sixth
                // are not shown.
                EmployeeWoListData = new SEmployeeWOList().List().Data.Where(x => x.EmployeeId == employeeData.Id).ToList();

                foreach (EEmployeeWOList offDays in EmployeeWoListData)
                {
                    switch (EmployeeWoListData.IndexOf(offDays) + 1)
                    {
                        case 1:
                            WeeklyOffFirstCmb.SelectedIndex = offDays.OffDayId;
                            break;
                        case 2:
                            WeeklyOffSecondCmb.SelectedIndex = offDays.OffDayId;
                            break;
                        case 3:
                            WeeklyOffThirdCmb.SelectedIndex = offDays.OffDayId;
                            break;
                        case 4:
                            WeeklyOffFourthCmb.SelectedIndex = offDays.OffDayId;
                            break;
                        case 5:
                            WeeklyOffFifthCmb.SelectedIndex = offDays.OffDayId;
                            break;
                        case 6:
                            WeeklyOffSixthCmb.SelectedIndex = offDays.OffDayId;
                            break;
                    }
                }
            }
            // Each stored punch flag is copied onto its radio button.
            NoPunchRbt.Checked = employeeData.NoPunch;
            singelPunchRbt.Checked = employeeData.singelPunch;
            TwoPunchRbt.Checked = employeeData.TwoPunch;
            fourPunchRbt.Checked = employeeData.fourPunch;
            MultiplePunchRbt.Checked = employeeData.MultiplePunch;
        }

        /// <summary>
        /// Fills the office part of the form: code, name, join and birth dates in the current date
        /// mode, designation, device code, category, branch, and the company-to-grade-group chain.
        /// </summary>
        private void setOfficeRecord()
        {
            CodeTxt.Text = employeeData.Code;
            NameTxt.Text = employeeData.Name;
            switch (GlobalParam.OperationDate)
            {
                case OperationDate.AD:
                    // In AD mode the dates are formatted as day/month/year.
                    DateOfJoinDtp.Text = string.Format("{0:dd/MM/yyyy}", employeeData.DateOfJoin);
                    DateOfBirthMtb.Text = string.Format("{0:dd/MM/yyyy}", employeeData.DateOfBirth);
                    break;
                case OperationDate.BS:
                    SDateTable objDate = new SDateTable();
                    // In BS mode the join date is set only when present; the birth date box is
                    // emptied when the employee has none.
                    if (employeeData.DateOfJoin != null) DateOfJoinDtp.Text = objDate.ConvertToNepDate(DateTime.Parse(employeeData.DateOfJoin.ToString()), "dd/MM/yyyy");
                    DateOfBirthMtb.Text = employeeData.DateOfBirth == null ? "" : objDate.ConvertToNepDate(employeeData.DateOfBirth.Value, "dd/MM/yyyy");
                    break;
                default:
                    break;
            }
            
            DesignationIdTxt.Text = employeeData.DesignationId;
            EnrollNoTxt.Text = employeeData.DeviceCode.ToString();

            // A null category or branch becomes 0 before it is used as the selected value.
            CategoryIdCmb.SelectedValue = employeeData.CategoryId.GetValueOrDefault();
            BranchIdCmb.SelectedValue = employeeData.BranchId.GetValueOrDefault();

            // Selects the company, department, section and grade group, from the outer level to
            // the inner one. When GradeGroup is null, these four combos keep whatever selection
            // they already had.
            if (employeeData.GradeGroup != null)
            {
                CompanyIdCmb.SelectedValue = employeeData.GradeGroup == null ? 0 : employeeData.GradeGroup.Section.Department.Company.Id;
                DepartmentIdCmb.SelectedValue = employeeData.GradeGroup == null ? 0 : employeeData.GradeGroup.Section.Department.Id;
                SectionIdCmb.SelectedValue = employeeData.GradeGroup == null ? 0 : employeeData.GradeGroup.Section.Id;
                GradeGroupIdCmb.SelectedValue = employeeData.GradeGroupId.GetValueOrDefault();
            }


        }
        /// <summary>
        /// Needs at least one grid row. setSelectedData yields an employee with Id 0 when the
        /// current row's Id is not found in the employee list, and that case is rejected here
        /// before the form enters edit mode.
        /// </summary>
        public void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (EmployeeGridView.Rows.Count == 0)
            {
                MessageBox.Show("There is not any data to edit.");
            }
            else
            {
                setSelectedData();
                if (employeeData.Id == 0)
                {
                    MessageBox.Show("Please Choose a Employee to edit.");
                }
                else
                {
                    setEntryMode(true);
                    setInputValue();
                }
            }
        }
        /// <summary>
        /// Deletes each employee whose checkbox in column 1 is ticked. It writes the row's Id into
        /// employeeData and passes that to the service. The grid is reloaded and the form reset
        /// only when at least one row was ticked.
        /// </summary>
        public void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (EmployeeGridView.Rows.Count == 0)
            {
                MessageBox.Show("There is not any data to delete.");
            }
            else
            {
                int count = 0;
                // A tick still in edit counts as the user sees it.
                EmployeeGridView.EndEdit();

                foreach (DataGridViewRow row in EmployeeGridView.Rows)
                {

                    DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)row.Cells[1];


                    // A cell that was never ticked has a null value, so it is skipped before
                    // parsing. Otherwise the value text is parsed as a boolean.
                    if (chk.Value != null && Boolean.Parse(chk.Value.ToString()) == true)
                    {
                        count++;
                        var rowResult = row.DataBoundItem as EmployeeGridModel;
                        employeeData.Id = rowResult.Id;
                        employeeServices.Remove(employeeData);
                    }
                }
                if (count > 0)
                {
                    MessageBox.Show("Employee Deleted.");
                    populateEmployeeDatatoGrid();
                    createToolStripMenuItem_Click(null, null);
                }
            }
        }
        /// <summary>
        /// Leaves entry mode and loads the current row when the grid has rows; otherwise it starts
        /// from an empty employee.
        /// </summary>
        public void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setEntryMode(false);
            if (EmployeeGridView.Rows.Count > 0)
            {
                setSelectedData();
            }
            else
            {
                employeeData = new EEmployee();
            }
            Enable(true);
        }
        #endregion
        public List<EEmployeeShitList> EmployeeShiftListData { get;set;}

        public List<EEmployeeWOList> EmployeeWoListData { get; set; }

        /// <summary>
        /// Reads the Id from the grid's current row and reloads the full employee from the service
        /// list. When no employee has that Id, a new EEmployee with Id 0 is used, which the edit
        /// action checks for.
        /// </summary>
        private void setSelectedData()
        {
            DataGridViewRow row = EmployeeGridView.Rows[EmployeeGridView.CurrentRow.Index];
            employeeGridData = row.DataBoundItem as EmployeeGridModel;
            employeeData = new SEmployee().List().Data.Where(x => x.Id == employeeGridData.Id).FirstOrDefault() ?? new EEmployee();
            Enable(true);
        }
        /// <summary>
        /// Moves back one tab only when the form is not on the first tab, so this button does not
        /// wrap around.
        /// </summary>
        private void previousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (metroTabControl1.SelectedIndex > 0) metroTabControl1.SelectedIndex = (metroTabControl1.SelectedIndex - 1) % metroTabControl1.TabCount;
        }

        /// <summary>
        /// Moves forward one tab and wraps from the last tab to the first: with 3 tabs, index 2
        /// becomes 0.
        /// </summary>
        private void nextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            metroTabControl1.SelectedIndex = (metroTabControl1.SelectedIndex + 1) % metroTabControl1.TabCount;
        }

        private void EmployeeCancelBtn_Click(object sender, EventArgs e)
        {
            // The second button, No, is the default, so pressing Enter does not cancel. Only Yes
            // calls setEntryMode(true).
            DialogResult answer = MessageBox.Show("Do you want to cancel?", "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (answer == DialogResult.Yes) setEntryMode(true);
        }
    }
}
