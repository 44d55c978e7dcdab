/*
 * Maps each row of OC_OilCardRecordInStock to an object through NHibernate attributes, with a
 * database-generated Id and the same card, handler, money, owner and amount columns as the
 * exchange record model. Only the date column differs in name: it is Date here, not BuyDate.
 */
using System;
using NHibernate.Mapping.Attributes;
using NHibernate;
using NHibernate.Criterion;

namespace TMS.Core.Model
{
    /// <summary>
    /// OCOilCardRecordInStock模型
    /// </summary>
	[Class(Table = "OC_OilCardRecordInStock")]
    public class OCOilCardRecordInStockModel : BaseModel
    {
        #region Model

        /// <summary>
        /// Id
        /// </summary>
		[Id(0, Name = "Id", Column = "Id")]
        [Generator(1, Class = "identity")]
        public virtual long Id
        {
            // The identity generator leaves this at 0 on a new object, and the database fills it
            // in when the row is inserted.
            set;
            get;
        }

        /// <summary>
        /// OilCardNumber
        /// </summary>
		[Property(Column = "OilCardNumber")]
        public virtual string OilCardNumber
        {
            set;
            get;
        }

        /// <summary>
        /// Date
        /// </summary>
		[Property(Column = "Date")]
        public virtual DateTime? Date
        {
            // This is nullable, so an in-stock row stored without a date reads back as null rather
            // than DateTime.MinValue.
            set;
            get;
        }

        /// <summary>
        /// Personhandling
        /// </summary>
		[Property(Column = "Personhandling")]
        public virtual string Personhandling
        {
            set;
            get;
        }

        /// <summary>
        /// Money
        /// </summary>
		[Property(Column = "Money")]
        public virtual decimal? Money
        {
            set;
            get;
        }

        /// <summary>
        /// CheZhuName
        /// </summary>
		[Property(Column = "CheZhuName")]
        public virtual string CheZhuName
        {
            set;
            get;
        }

        /// <summary>
        /// ChezhuPhone
        /// </summary>
		[Property(Column = "ChezhuPhone")]
        public virtual string ChezhuPhone
        {
            set;
            get;
        }

        /// <summary>
        /// Amount
        /// </summary>
		[Property(Column = "Amount")]
        public virtual int? Amount
        {
            // This is a nullable int: NULL in the column gives null, which is distinct from a
            // stored 0.
            set;
            get;
        }

        #endregion Model
    }
}
