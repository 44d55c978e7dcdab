/*
 * Holds the credentials record in Sys_Auth, which ties a subsystem, by its ApplicationId string,
 * to a code, a key and a token, mapped column by column through NHibernate attributes. The class
 * only stores these values. Nothing here generates, checks or expires the token, so any such logic
 * lies outside this class.
 */
using NHibernate.Mapping.Attributes;
using System;

namespace TMS.Core.Model
{
    /// <summary>
    /// 接口调用授权
    /// </summary>
    [Class(Table = "Sys_Auth")]
    public class AuthModel : BaseModel
    {
        private long _Id;
        private string _ApplicationId;
        private string _Code;
        private string _Key;
        private string _Token;
        private string _Descriptiom;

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
        /// 子系统
        /// </summary>
        [Property(Column = "ApplicationId")]
        public virtual string ApplicationId
        {
            get { return _ApplicationId; }
            set { _ApplicationId = value; }
        }

        /// <summary>
        /// 编码（子系统分配给授权系统的编码）
        /// </summary>
        [Property(Column = "Code")]
        public virtual string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// 密钥（子系统分配给授权系统的密钥）
        /// </summary>
        [Property(Column = "Key")]
        public virtual string Key
        {
            // Kept as a plain string column, so whatever is assigned is stored as given, with no
            // hashing or encoding in this setter.
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// 动态Token
        /// </summary>
        [Property(Column = "Token")]
        public virtual string Token
        {
            get { return _Token; }
            set { _Token = value; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        [Property(Column = "Descriptiom")]
        public virtual string Descriptiom
        {
            // The attribute spells the column name Descriptiom, so it must match the database
            // column exactly as written.
            get { return _Descriptiom; }
            set { _Descriptiom = value; }
        }
    }
}
