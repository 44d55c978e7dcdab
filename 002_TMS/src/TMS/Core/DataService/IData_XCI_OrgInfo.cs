/*
 * Carries one flat record of thirty-nine values as a plain mutable object, each public property
 * passing straight through to its own private field with no validation, defaulting or change
 * notification. Only OrgId is a non-nullable int, so it reads 0 when unset, while every other int
 * and DateTime member reads null, as do all strings. Members are independent: assigning one never
 * updates another. This matters for the similarly named members CreateDate and CreatedDate, and
 * LastEditTime and UpdatedDate, declared further down.
 */
using System;

namespace TMS.Core.DataService
{
	public class IData_XCI_OrgInfo
	{
		/// <summary>
		/// The only non-nullable member, so 0 is both its default and an ordinary value. This field
		/// alone cannot show whether OrgId was ever assigned.
		/// </summary>
		private int _orgId;

		private string _orgNo;

		private int? _orgType;

		private int? _orgTreeID;

		private string _orgName;

		private string _shortName;

		/// <summary>
		/// Backing field for TMS_CompanyId, whose name differs from this field's spelling.
		/// Reflection over fields sees _tmsCompanyId, while callers and property-based reflection
		/// see TMS_CompanyId.
		/// </summary>
		private string _tmsCompanyId;

		private string _address;

		private int? _carCount;

		/// <summary>
		/// Separate from _createdDate. The pairs CreateDate/CreateMan and CreatedDate/CreatedBy are
		/// distinct fields, so writing one pair leaves the other null unless the caller sets both.
		/// </summary>
		private DateTime? _createDate;

		private string _createMan;

		private string _eMail;

		private string _fax;

		private DateTime? _invalidDate;

		private string _invalidMan;

		/// <summary>
		/// Likewise separate from _updatedDate. LastEditTime/LastEditor and UpdatedDate/UpdatedBy
		/// are not kept in step by anything in this class.
		/// </summary>
		private DateTime? _lastEditTime;

		private string _lastEditor;

		private string _legalIdCard;

		private string _legalPerson;

		private int? _levelNo;

		private string _linkMan;

		private string _manager;

		private string _memo;

		private string _mobile;

		private string _orgIndustry;

		private string _orgKind;

		/// <summary>
		/// Nullable int, unlike OrgId, so a null ParentOrg and a ParentOrg of 0 are different
		/// values here. This class assigns neither any special meaning.
		/// </summary>
		private int? _parentOrg;

		private string _postCode;

		/// <summary>
		/// Nullable, so null is distinct from every status number. The class defines no allowed
		/// values and stores any int unchecked.
		/// </summary>
		private int? _status;

		private string _symbol;

		private int? _teamCount;

		private string _tel;

		private string _remark;

		/// <summary>
		/// Backing field for YCStatus. Like Status, it accepts null or any int with no range check.
		/// </summary>
		private int? _ycStatus;

		private string _owner;

		private string _createdBy;

		private DateTime? _createdDate;

		private string _updatedBy;

		private DateTime? _updatedDate;

		public int OrgId
		{
			get
			{
				return _orgId;
			}
			set
			{
				_orgId = value;
			}
		}

		public string OrgNo
		{
			get
			{
				return _orgNo;
			}
			set
			{
				_orgNo = value;
			}
		}

		public int? OrgType
		{
			get
			{
				return _orgType;
			}
			set
			{
				_orgType = value;
			}
		}

		public int? OrgTreeID
		{
			get
			{
				return _orgTreeID;
			}
			set
			{
				_orgTreeID = value;
			}
		}

		public string OrgName
		{
			get
			{
				return _orgName;
			}
			set
			{
				_orgName = value;
			}
		}

		public string ShortName
		{
			get
			{
				return _shortName;
			}
			set
			{
				_shortName = value;
			}
		}

		/// <summary>
		/// The property name does not match its field name. Keep this exact spelling, since C#
		/// matches member names exactly and callers bind to TMS_CompanyId.
		/// </summary>
		public string TMS_CompanyId
		{
			get
			{
				return _tmsCompanyId;
			}
			set
			{
				_tmsCompanyId = value;
			}
		}

		public string Address
		{
			get
			{
				return _address;
			}
			set
			{
				_address = value;
			}
		}

		public int? CarCount
		{
			get
			{
				return _carCount;
			}
			set
			{
				_carCount = value;
			}
		}

		public DateTime? CreateDate
		{
			get
			{
				return _createDate;
			}
			set
			{
				_createDate = value;
			}
		}

		public string CreateMan
		{
			get
			{
				return _createMan;
			}
			set
			{
				_createMan = value;
			}
		}

		public string EMail
		{
			get
			{
				return _eMail;
			}
			set
			{
				_eMail = value;
			}
		}

		public string Fax
		{
			get
			{
				return _fax;
			}
			set
			{
				_fax = value;
			}
		}

		public DateTime? InvalidDate
		{
			get
			{
				return _invalidDate;
			}
			set
			{
				_invalidDate = value;
			}
		}

		public string InvalidMan
		{
			get
			{
				return _invalidMan;
			}
			set
			{
				_invalidMan = value;
			}
		}

		public DateTime? LastEditTime
		{
			get
			{
				return _lastEditTime;
			}
			set
			{
				_lastEditTime = value;
			}
		}

		public string LastEditor
		{
			get
			{
				return _lastEditor;
			}
			set
			{
				_lastEditor = value;
			}
		}

		public string LegalIdCard
		{
			get
			{
				return _legalIdCard;
			}
			set
			{
				_legalIdCard = value;
			}
		}

		public string LegalPerson
		{
			get
			{
				return _legalPerson;
			}
			set
			{
				_legalPerson = value;
			}
		}

		public int? LevelNo
		{
			get
			{
				return _levelNo;
			}
			set
			{
				_levelNo = value;
			}
		}

		public string LinkMan
		{
			get
			{
				return _linkMan;
			}
			set
			{
				_linkMan = value;
			}
		}

		public string Manager
		{
			get
			{
				return _manager;
			}
			set
			{
				_manager = value;
			}
		}

		public string Memo
		{
			get
			{
				return _memo;
			}
			set
			{
				_memo = value;
			}
		}

		public string Mobile
		{
			get
			{
				return _mobile;
			}
			set
			{
				_mobile = value;
			}
		}

		public string OrgIndustry
		{
			get
			{
				return _orgIndustry;
			}
			set
			{
				_orgIndustry = value;
			}
		}

		public string OrgKind
		{
			get
			{
				return _orgKind;
			}
			set
			{
				_orgKind = value;
			}
		}

		public int? ParentOrg
		{
			get
			{
				return _parentOrg;
			}
			set
			{
				_parentOrg = value;
			}
		}

		public string PostCode
		{
			get
			{
				return _postCode;
			}
			set
			{
				_postCode = value;
			}
		}

		public int? Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}

		public string Symbol
		{
			get
			{
				return _symbol;
			}
			set
			{
				_symbol = value;
			}
		}

		public int? TeamCount
		{
			get
			{
				return _teamCount;
			}
			set
			{
				_teamCount = value;
			}
		}

		public string Tel
		{
			get
			{
				return _tel;
			}
			set
			{
				_tel = value;
			}
		}

		public string Remark
		{
			get
			{
				return _remark;
			}
			set
			{
				_remark = value;
			}
		}

		public int? YCStatus
		{
			get
			{
				return _ycStatus;
			}
			set
			{
				_ycStatus = value;
			}
		}

		public string Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}

		public string CreatedBy
		{
			get
			{
				return _createdBy;
			}
			set
			{
				_createdBy = value;
			}
		}

		public DateTime? CreatedDate
		{
			get
			{
				return _createdDate;
			}
			set
			{
				_createdDate = value;
			}
		}

		public string UpdatedBy
		{
			get
			{
				return _updatedBy;
			}
			set
			{
				_updatedBy = value;
			}
		}

		public DateTime? UpdatedDate
		{
			get
			{
				return _updatedDate;
			}
			set
			{
				_updatedDate = value;
			}
		}
	}
}
