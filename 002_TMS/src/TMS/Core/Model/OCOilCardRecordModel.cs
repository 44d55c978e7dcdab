/*
 * Maps each row of OC_OilCardRecord to an object through NHibernate attributes: a
 * database-generated Id, card number, nullable purchase date, handler, nullable decimal money,
 * owner name, phone and a nullable long amount. It follows the other oil card record models except
 * for the two differences noted below, so code moving data between them cannot copy purely by
 * name.
 */
using System;
using NHibernate.Mapping.Attributes;
using NHibernate;
using NHibernate.Criterion;

namespace TMS.Core.Model
{
    /// <summary>
    /// OCOilCardRecord模型
    /// </summary>
	[Class(Table = "OC_OilCardRecord")]
    public class OCOilCardRecordModel : BaseModel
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
        /// ChezhuPhoneNumber
        /// </summary>
		[Property(Column = "ChezhuPhoneNumber")]
        public virtual string ChezhuPhoneNumber
        {
            // The column and property are named ChezhuPhoneNumber here, while the exchange,
            // in-stock and sales record models use ChezhuPhone.
            set;
            get;
        }

		/// <summary>
		/// Amount is long? in this model but int? in the exchange and in-stock models, so it can
		/// hold values those cannot.
		/// </summary>
		[Property(Column = "Amount")]
        public virtual long? Amount
        {
            set;
            get;
        }
        #endregion Model
    }
}
