/*
 * Carries a flat record of thirty-one values as a plain mutable object, each public property
 * passing straight through to its own private field with no checks. Every member here also exists
 * in IData_XCI_OrgInfo with the same name and type. That class has eight more: TMS_CompanyId,
 * Remark, YCStatus, Owner, CreatedBy, CreatedDate, UpdatedBy and UpdatedDate. The two classes
 * share no base type, so moving data between them means copying the common properties one by one.
 */
using System;

namespace TMS.Core.DataService
{
	/// <summary>
	/// Members are declared in a different order from IData_XCI_OrgInfo. Declaration order has no
	/// effect on behaviour, so corresponding members must be matched by name, not by position.
	/// </summary>
	public class IData_XCI_OrgInfo_Temp
	{
		private string _address;

		private int? _carCount;

		private DateTime? _createDate;

		private string _createMan;

		private string _eMail;

		private string _fax;

		/// <summary>
		/// Stored independently of _invalidMan, so setting one neither sets nor clears the other.
		/// </summary>
		private DateTime? _invalidDate;

		private string _invalidMan;

		private DateTime? _lastEditTime;

		private string _lastEditor;

		private string _legalIdCard;

		private string _legalPerson;

		private int? _levelNo;

		private string _linkMan;

		private string _manager;

		private string _memo;

		private string _mobile;

		/// <summary>
		/// The only non-nullable member, so an instance that is never assigned reports OrgId 0, the
		/// same as IData_XCI_OrgInfo.OrgId.
		/// </summary>
		private int _orgId;

		private string _orgIndustry;

		private string _orgKind;

		private string _orgName;

		private string _orgNo;

		private int? _orgTreeID;

		private int? _orgType;

		/// <summary>
		/// Nullable like the other ints here, so null and 0 stay distinct. Nothing ties it to any
		/// OrgId value.
		/// </summary>
		private int? _parentOrg;

		private string _postCode;

		private string _shortName;

		private int? _status;

		private string _symbol;

		private int? _teamCount;

		private string _tel;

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

		/// <summary>
		/// Assigning a value here overwrites the default 0. Because int cannot hold null, a copy
		/// from a record whose id is absent still ends up as 0.
		/// </summary>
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
		/// Accepts null or any int. Copying from IData_XCI_OrgInfo.Status carries the value across
		/// unchanged, since both use int?.
		/// </summary>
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
	}
}
