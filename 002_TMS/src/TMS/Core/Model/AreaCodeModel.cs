/*
 * Maps a row of Sys_AreaCode to an object through NHibernate attributes on its virtual properties,
 * with the inherited base fields alongside. The hierarchy is held as data: PCode stores a parent's
 * Code as a plain string and Level is a nullable number, so walking up or down the tree takes a
 * query on these columns.
 */
using NHibernate.Mapping.Attributes;

namespace TMS.Core.Model
{
    /// <summary>
    /// 行政区域
    /// </summary>
    [Class(Table = "Sys_AreaCode")]
    public class AreaCodeModel : BaseModel
    {
        private long _Id;
        /// <summary>
        /// Backs the PCode property even though its casing differs from the other fields, and the
        /// column name comes from the property's attribute.
        /// </summary>
        private string _pCode;
        private string _Code;
        private string _Name;
        private string _FullName;
        private int? _Level;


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
        /// 父级编码
        /// </summary>
        [Property(Column = "PCode")]
        public virtual string PCode
        {
            get { return _pCode; }
            set { _pCode = value; }
        }

        /// <summary>
        /// 编码
        /// </summary>
        [Property(Column = "Code")]
        public virtual string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        [Property(Column = "Name")]
        public virtual string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// 全称
        /// </summary>
        [Property(Column = "FullName")]
        public virtual string FullName
        {
            get { return _FullName; }
            set { _FullName = value; }
        }

        /// <summary>
        /// 级别
        /// </summary>
        [Property(Column = "Level")]
        public virtual int? Level
        {
            // Null here means the column was empty, which is distinct from any numeric level.
            get { return _Level; }
            set { _Level = value; }
        }






    }
}
