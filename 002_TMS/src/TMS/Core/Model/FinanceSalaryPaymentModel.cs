/*
 * Maps one row of the Finance_SalaryPayment table to an NHibernate entity through attributes
 * instead of an XML mapping file. Each property is backed by a private field and maps to a column
 * with exactly the property's name. Members are virtual so NHibernate can build lazy-loading
 * proxies of the class. No amount is derived here: each value is stored as callers set it.
 */
using System;
using NHibernate.Mapping.Attributes;

namespace TMS.Core.Model
{
    /// <summary>
    /// The table name is given here; column names are given on each property attribute below.
    /// </summary>
    [Class(Table = "Finance_SalaryPayment")]
    public class FinanceSalaryPaymentModel : BaseModel
    {
        long _id;
        /// <summary>
        /// The numbers 0 and 1 order the attributes when the mapping is generated, so the generator
        /// is nested inside the id element; the database identity column supplies the value on
        /// insert, so id stays 0 until then.
        /// </summary>
        [Id(0, Name = "id", Column = "id")]
        [Generator(1, Class = "identity")]
        public virtual long id
        {
            get { return _id; }
            set { _id = value; }
        }
        string _name;
        [Property(Column = "name")]
        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Every money field is a nullable decimal, so an unset amount is saved as NULL, not 0.
        /// </summary>
        decimal? _baseSalary;
        [Property(Column = "baseSalary")]
        public virtual decimal? baseSalary
        {
            get { return _baseSalary; }
            set { _baseSalary = value; }
        }
        decimal? _jiabanSalary;
        [Property(Column = "jiabanSalary")]
        public virtual decimal? jiabanSalary
        {
            get { return _jiabanSalary; }
            set { _jiabanSalary = value; }
        }
        decimal? _butie;
        [Property(Column = "butie")]
        public virtual decimal? butie
        {
            get { return _butie; }
            set { _butie = value; }
        }
        decimal? _yingfaheji;
        [Property(Column = "yingfaheji")]
        public virtual decimal? yingfaheji
        {
            get { return _yingfaheji; }
            set { _yingfaheji = value; }
        }
        decimal? _qingjia;
        [Property(Column = "qingjia")]
        public virtual decimal? qingjia
        {
            get { return _qingjia; }
            set { _qingjia = value; }
        }
        decimal? _qita;
        [Property(Column = "qita")]
        public virtual decimal? qita
        {
            get { return _qita; }
            set { _qita = value; }
        }
                decimal? _koukuanheji;
        [Property(Column = "koukuanheji")]
        public virtual decimal? koukuanheji
        {
            get { return _koukuanheji; }
            set { _koukuanheji = value; }
        }
                decimal? _shifaSalary;
        [Property(Column = "shifaSalary")]
        public virtual decimal? shifaSalary
        {
            get { return _shifaSalary; }
            set { _shifaSalary = value; }
        }
                /// <summary>
                /// Nullable, so a payment row can be saved without a date.
                /// </summary>
                DateTime? _SalaryDate;
        [Property(Column = "SalaryDate")]
        public virtual DateTime? SalaryDate
        {
            get { return _SalaryDate; }
            set { _SalaryDate = value; }
        }
        string _opName;
        [Property(Column = "opName")]
        public virtual string opName
        {
            get { return _opName; }
            set { _opName = value; }
        }
        
    }
}
