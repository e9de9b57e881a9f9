/*
 * Handles Excel export and upload of employees for the Employee control, along with a few grid and
 * form handlers. Export pairs every employee with their shift assignments and writes the flattened
 * rows to Excel. Upload reads a chosen sheet into rows, has the employee service build and add
 * employees, counts failed adds in UploadErrorCount, and then adds shift assignments for saved
 * employees of shift type None. It then refreshes the grid and reports any failures.
 */
using Pelvavio.Services.Common;
using Pelvavio.AttendanceManagement.Dekstop.Extension;
using Pelvavio.AttendanceManagement.Dekstop.Forms.Common;
using Pelvavio.Company.Configuration.Entries;
using Pelvavio.HumanResource.Entity;
using Pelvavio.HumanResource.Management.Entries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace Pelvavio.AttendanceManagement.Dekstop.Forms.Main
{
    public partial class Employee : BaseUserControl, ICrudBaseUserControl
    {
        #region Employee

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var employeeShiftService = new SEmployeeShitList();
            var employeeService = new SEmployee();
            var employeeList = employeeService.List().Data.ToList();
            var empshift = employeeShiftService.List().Data.ToList();
            // GroupJoin plus SelectMany with DefaultIfEmpty works as a left join. An employee with
            // no shift still yields one row, with an empty ShiftCode when the placeholder's Shift
            // is null. An employee with two assignments appears twice. A null GradeGroup gives
            // empty department, section and grade codes, and a null ShiftTypeId becomes 0.
            var employees = employeeList.GroupJoin(empshift, c => c.Id,
                d => d.EmployeeId,
                (c, joined) => new { c, joined })
                .SelectMany(c => c.joined.DefaultIfEmpty(new EEmployeeShitList()),
                (c, j) => new EmployeExcellFormat()
                {
                    UserId = c.c.DeviceCode,
                    IdCardNo = c.c.Code,
                    Name = c.c.Name,
                    DepartmentCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Department.Code,
                    SectionCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Section.Code,
                    GradeGroupCode = c.c.GradeGroup == null ? "" : c.c.GradeGroup.Code,
                    CategoryCode = (c.c.Category ?? new ECategory()).Code,
                    BranchCode = (c.c.Branch ?? new EBranch()).Code,
                    ShiftTypeCode = c.c.ShiftTypeId != null ? (int)c.c.ShiftTypeId : 0,
                    ShiftCode = j == null ? "" : j.Shift == null ? "" : j.Shift.Code,
                    PAddress = c.c.PermanentAddress,
                    TAddress = c.c.TemporaryAddress,
                    Mobile = c.c.Mobile,
                    Email = c.c.Email,

                }).ToList();
            employees.ExportToExcel(null);
        }
        private void uploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog2.ShowDialog() == DialogResult.OK)
            {
                SShift shiftService = new SShift();
                SEmployeeShitList employeeShiftService = new SEmployeeShitList();
                SEmployee service = new SEmployee();
                // The file is first loaded into a DataTable and then mapped row by row onto
                // EmployeExcellFormat.
                var originalTable = new System.Data.DataTable().GenerateFromExcel(openFileDialog2.FileName);
                List<EmployeExcellFormat> employees = originalTable.ToList<EmployeExcellFormat>();
                List<EEmployee> emp = service.getEmployeeToSave(employees);
                // The counter is reset here so the message at the end covers only this upload.
                UploadErrorCount = 0;
                // Adds run before the shift join below because that join keeps only employees
                // whose Id is nonzero.
                emp.ForEach(x => addEmployee(service, x));
                var shifts = shiftService.List().Data.ToList();
                // Both joins are inner joins. A sheet row whose UserId matches no DeviceCode, or
                // whose ShiftCode matches no shift Code, gets no assignment. Repeated UserIds in
                // the sheet produce repeated assignments.
                var empshift = emp.Where(x => x.ShiftTypeId == (int)ShiftTypes.None && x.Id != 0)
                    .Join(employees, c => c.DeviceCode, d => d.UserId, (c, d) => new { c = c, d = d })
                    .Join(shifts, c => c.d.ShiftCode, f => f.Code, (c, f) => new EEmployeeShitList()
                    {
                        Id = 0,
                        AfterDays = 0,
                        ShiftId = f.Id,
                        EmployeeId = c.c.Id
                    }).ToList();
                empshift.ForEach(x => employeeShiftService.Add(x));
                populateEmployeeDatatoGrid();
                // For example, a count of 3 shows "3 numbers of duplicate entries", and a count of
                // 1 drops the "s".
                if (UploadErrorCount > 0)
                {
                    MessageBox.Show(string.Format("{0} number{1} of duplicate entries. Please Check and upload again.", UploadErrorCount,
                      UploadErrorCount > 1 ? "s" : ""));
                }
            }
        }
        /// <summary>
        /// Adds one employee and counts only OperationFailed results toward UploadErrorCount; every
        /// other status is ignored. It returns the same instance it was given.
        /// </summary>
        private EEmployee addEmployee(SEmployee service, EEmployee x)
        {
            ServiceResult<EEmployee> result = service.Add(x);
            switch (result.Status)
            {
                case ResultStatus.OperationFailed:
                    UploadErrorCount++;
                    break;
                case ResultStatus.ValidationFailed:
                    break;
                case ResultStatus.Success:
                    break;
                case ResultStatus.NotFound:
                    break;
                case ResultStatus.Fail:
                    break;
            }
            return x;
        }

        #endregion
        private void openFileDialog2_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void selectAllChk_CheckedChanged(object sender, EventArgs e)
        {
            checkallGridItem(selectAllChk.Checked);
        }
        /// <summary>
        /// Assumes cell index 1 of every row is a checkbox cell; the cast throws on any other cell
        /// type.
        /// </summary>
        private void checkallGridItem(bool value)
        {
            foreach (DataGridViewRow row in EmployeeGridView.Rows)
            {
                DataGridViewCheckBoxCell ch = (DataGridViewCheckBoxCell)row.Cells[1];
                ch.Value = value;
            }
        }

        private void HalfDayMarkingChk_CheckedChanged(object sender, EventArgs e)
        {
            // The half-day panel is editable only while the checkbox is ticked.
            halfDayMarkPnl.Enabled = HalfDayMarkingChk.Checked;
        }

        private void EmployeeCancelBtn_Click_1(object sender, EventArgs e)
        {
            // Cancelling resets the join date picker's text to the current date supplied by
            // GlobalParam.
            DateOfJoinDtp.Text = GlobalParam.GetCurrentDate();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called from Dispose rather than
            // a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
