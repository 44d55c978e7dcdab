/*
 * Maps each row of OC_OilCardRecordExChange to an object through NHibernate attributes: a
 * database-generated Id, card number, nullable date, handler, nullable decimal money, owner name
 * and phone, and a nullable int amount. Its columns match OCOilCardRecordInStockModel except for
 * the date column's name, so a copy between the two must move BuyDate into Date by hand.
 */
using System;
using NHibernate.Mapping.Attributes;
using NHibernate;
using NHibernate.Criterion;

namespace TMS.Core.Model
{
    /// <summary>
    /// OCOilCardRecordExChange模型
    /// </summary>
	[Class(Table = "OC_OilCardRecordExChange")]
    public class OCOilCardRecordExChangeModel : BaseModel
    {
        #region Model

        /// <summary>
        /// Id
        /// </summary>
		[Id(0, Name = "Id", Column = "Id")]
        [Generator(1, Class = "identity")]
        public virtual long Id
        {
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
        /// BuyDate
        /// </summary>
		[Property(Column = "BuyDate")]
        public virtual DateTime? BuyDate
        {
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
            // decimal? keeps the money value exact and lets a NULL column come back as null
            // instead of 0.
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
            // This is int? here, while OCOilCardRecordModel maps its Amount as long?. Moving a
            // value from that model into this one needs an explicit cast, and values above
            // 2,147,483,647 do not fit.
            set;
            get;
        }

        #endregion Model
    }
}
