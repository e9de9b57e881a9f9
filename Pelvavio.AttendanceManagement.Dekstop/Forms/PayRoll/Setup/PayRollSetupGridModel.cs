/*
 * Holds one employee's payroll setup as settable properties with no logic of its own; PayRatePer,
 * TdsPaidBy and DAPaidBy come from the PayRoll entity namespace.
 */
using Pelvavio.HumanResource.Entity.PayRoll;
using System;

namespace Pelvavio.AttendanceManagement.Dekstop.Forms.PayRoll.Setup
{
    public class PayRollSetupGridModel
    { 
        public int Id { get; set; }
        public string EmployeeCode { get; set; }
        public string EmployeeName { get; set; }
        public int EmployeeId { get; set; }
        public DateTime EffectedFrom { get; set; }
        public decimal BasicSaliry { get; set; }
        public string PFNo { get; set;  } 
        public string ESINo { get; set; } 
        public string PANNo { get; set; }
        public int PaymentBy { get; set; } 
        public int TypeOfEmployee { get; set; }
        public int BankId { get; set; }
        /// <summary>
        /// This initializer equals the default decimal value, so a new instance reads 0 either way.
        /// </summary>
        public decimal GrossAmount { get; set; } = 0;
        public string AccountNo { get; set; }
        public decimal OtRatePerHour { get; set; }
        /// <summary>
        /// Each amount from OtRatePerHour to HRA has its own PayRatePer companion, so each amount's
        /// setting is independent.
        /// </summary>
        public PayRatePer OTPayPer { get; set; }
        public decimal Conveyance { get; set; }
        public PayRatePer ConveyancePayPer { get; set; }
        public decimal Medical { get; set; }
        public PayRatePer MedicalPayPer { get; set; }
        public decimal HRA { get; set; }
        public PayRatePer HRAPayPer { get; set; }
        public decimal TDS { get; set; } 
        public TdsPaidBy TdsPaidBy { get; set; }
        public decimal DA { get; set; }
        public DAPaidBy DApaidBy { get; set; }
        public string Bank { get; set; }
        /// <summary>
        /// Unlike the other amounts, this is nullable, so an unset rate stays null instead of
        /// reading as 0.
        /// </summary>
        public decimal? CITRate { get; set; }
    }
}
