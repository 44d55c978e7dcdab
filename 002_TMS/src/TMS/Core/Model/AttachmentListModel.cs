/*
 * Records one attachment in the AttachmentList table: a link, a numeric type and the id of the
 * vehicle entry it belongs to, mapped by NHibernate attributes on virtual properties.
 */
using NHibernate.Mapping.Attributes;

namespace TMS.Core.Model
{
    /// <summary>
    /// 附件记录
    /// </summary>
    [Class(Table = "AttachmentList")]
    public class AttachmentListModel : BaseModel
    {
        private long _Id;
        private long? _VehicleInFoID;
        private string _attachmentUrl;
        private int? _attachmentType;



        /// <summary>
        /// 自增长主键
        /// </summary>
        [Id(0, Name = "Id", Column = "Id"), Generator(1, Class = "identity")]
        public virtual long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// 车辆进厂Id
        /// </summary>
        [Property(Column = "VehicleInFoID")]
        public virtual long? VehicleInFoID
        {
            // This is a nullable plain column rather than a mapped association, so the owning
            // record is not loaded through this property, and fetching it takes a separate query.
            get { return _VehicleInFoID; }
            set { _VehicleInFoID = value; }
        }

        /// <summary>
        /// 附件链接
        /// </summary>
        [Property(Column = "AttachmentUrl")]
        public virtual string AttachmentUrl
        {
            get { return _attachmentUrl; }
            set { _attachmentUrl = value; }
        }

        /// <summary>
        /// 附件类型
        /// </summary>
        [Property(Column = "AttachmentType")]
        public virtual int? AttachmentType
        {
            // This class defines no set of allowed values, so any integer or null is stored as
            // given.
            get { return _attachmentType; }
            set { _attachmentType = value; }
        }



    }
}
