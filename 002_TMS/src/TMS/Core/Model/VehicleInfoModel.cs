/*
 * Holds a vehicle's basic contact record as an NHibernate entity on the VehicleInfo table. It
 * stores the vehicle number and type, a name with phone, tel and address, an operator with the
 * operator's phone, and a nullable int TransferSign. Each public virtual property maps one column
 * and only reads or writes its field. The key comes from a database identity column, so it is set
 * by the database on insert.
 */
namespace TMS.Core.Model
{
    /// <summary>
    /// The table name is set here and is not derived from the class name.
    /// </summary>
    [NHibernate.Mapping.Attributes.Class(Table = "VehicleInfo")]
    public class VehicleInfoModel : BaseModel
    {
        private long id;
        private string vehicleNumber;
        private string name;
        private string phone;
        private string tel;
        private string address;
        private string vehicleType;
        private string vehicleOperator;
        private string operatorPhone;
        /// <summary>
        /// Nullable, so a NULL column reads back as null instead of 0.
        /// </summary>
        private int? transferSign;
        [NHibernate.Mapping.Attributes.Id(0, Name = "Id", Column = "Id")]
        [NHibernate.Mapping.Attributes.Generator(1, Class = "identity")]
        public virtual long Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "VehicleNumber")]
        public virtual string VehicleNumber
        {
            get { return this.vehicleNumber; }
            set { this.vehicleNumber = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "Name")]
        public virtual string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "Phone")]
        public virtual string Phone
        {
            get { return this.phone; }
            set { this.phone = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "Tel")]
        public virtual string Tel
        {
            get { return this.tel; }
            set { this.tel = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "Address")]
        public virtual string Address
        {
            get { return this.address; }
            set { this.address = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "VehicleType")]
        public virtual string VehicleType
        {
            get { return this.vehicleType; }
            set { this.vehicleType = value; }
        }
        /// <summary>
        /// The property and column are named Operator while the field is vehicleOperator.
        /// NHibernate reaches the value through the property, so the field name does not take part
        /// in the mapping.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "Operator")]
        public virtual string Operator
        {
            get { return this.vehicleOperator; }
            set { this.vehicleOperator = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "OperatorPhone")]
        public virtual string OperatorPhone
        {
            get { return this.operatorPhone; }
            set { this.operatorPhone = value; }
        }
        /// <summary>
        /// Stored as given; no set of allowed values is enforced in this class.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "TransferSign")]
        public virtual int? TransferSign
        {
            get { return this.transferSign; }
            set { this.transferSign = value; }
        }
    }
}
