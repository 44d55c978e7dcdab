/*
 * Holds one GPS service entry for a vehicle as an NHibernate entity on the Veh_GPSInFo table. It
 * stores a provider name, an amount, an end date and the vehicle number, with the key taken from a
 * database identity column.
 */
using System;

namespace TMS.Core.Model
{
    [NHibernate.Mapping.Attributes.Class(Table = "Veh_GPSInFo")]
    public class VehGPSInFoModel : BaseModel
    {
        private long id;
        private string serviceProvider;
        /// <summary>
        /// A single-precision float keeps about seven significant digits, so an amount such as
        /// 12345.67 is held only approximately.
        /// </summary>
        private float? money;
        private DateTime? endDate;
        private string vehicleNumber;
        /// <summary>
        /// The identity key stays 0 until insert; the 0 and 1 order the id and generator mapping
        /// elements.
        /// </summary>
        [NHibernate.Mapping.Attributes.Id(0, Name = "Id", Column = "Id")]
        [NHibernate.Mapping.Attributes.Generator(1, Class = "identity")]
        public virtual long Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "ServiceProvider")]
        public virtual string ServiceProvider
        {
            get { return this.serviceProvider; }
            set { this.serviceProvider = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "Money")]
        public virtual float? Money
        {
            get { return this.money; }
            set { this.money = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "EndDate")]
        public virtual DateTime? EndDate
        {
            get { return this.endDate; }
            set { this.endDate = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "VehicleNumber")]
        public virtual string VehicleNumber
        {
            get { return this.vehicleNumber; }
            set { this.vehicleNumber = value; }
        }
    }
}
