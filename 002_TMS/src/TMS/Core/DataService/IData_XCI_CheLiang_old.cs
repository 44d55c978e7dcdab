/*
 * Carries one flat record of seventeen values as a plain mutable object. Each public property
 * reads and writes its own private field, with no validation, conversion or change notification.
 * Fifteen values are strings and two are nullable DateTime, so any value never set reads back as
 * null.
 */
using System;

namespace TMS.Core.DataService
{
	/// <summary>
	/// Only the implicit parameterless constructor exists, so a new instance starts with every
	/// property null and is filled by setting properties one at a time.
	/// </summary>
	public class IData_XCI_CheLiang_old
	{
		private string _bianhao;

		private string _suoShuZhan;

		private string _xuKeZhengHao;

		private string _yeHuMC;

		private string _cheLiangDLYSZH;

		private string _chePaiHM;

		private string _chePaiYS;

		private string _jingYingFW;

		private string _cheLiangYYXL;

		private string _zuiHouYCNSNF;

		/// <summary>
		/// Kept as a raw string: nothing here parses or checks its format, unlike the two DateTime?
		/// members below. Any text, empty string or null is stored and returned unchanged.
		/// </summary>
		private string _zuiHouYCNSRQ;

		private string _cheLiangTBJZSJ;

		/// <summary>
		/// Nullable, so null means nothing was set. No check ties this value to _youXiaoJZRQ, so
		/// callers must not assume that either one comes before the other.
		/// </summary>
		private DateTime? _youXiaoQSRQ;

		private DateTime? _youXiaoJZRQ;

		private string _cheLiangZT;

		private string _cheLiangSYND;

		private string _xingnengjcrq;

		public string bianhao
		{
			get
			{
				return _bianhao;
			}
			set
			{
				_bianhao = value;
			}
		}

		public string SuoShuZhan
		{
			get
			{
				return _suoShuZhan;
			}
			set
			{
				_suoShuZhan = value;
			}
		}

		public string XuKeZhengHao
		{
			get
			{
				return _xuKeZhengHao;
			}
			set
			{
				_xuKeZhengHao = value;
			}
		}

		public string YeHuMC
		{
			get
			{
				return _yeHuMC;
			}
			set
			{
				_yeHuMC = value;
			}
		}

		public string CheLiangDLYSZH
		{
			get
			{
				return _cheLiangDLYSZH;
			}
			set
			{
				_cheLiangDLYSZH = value;
			}
		}

		public string ChePaiHM
		{
			get
			{
				return _chePaiHM;
			}
			set
			{
				_chePaiHM = value;
			}
		}

		public string ChePaiYS
		{
			get
			{
				return _chePaiYS;
			}
			set
			{
				_chePaiYS = value;
			}
		}

		public string JingYingFW
		{
			get
			{
				return _jingYingFW;
			}
			set
			{
				_jingYingFW = value;
			}
		}

		public string CheLiangYYXL
		{
			get
			{
				return _cheLiangYYXL;
			}
			set
			{
				_cheLiangYYXL = value;
			}
		}

		public string ZuiHouYCNSNF
		{
			get
			{
				return _zuiHouYCNSNF;
			}
			set
			{
				_zuiHouYCNSNF = value;
			}
		}

		public string ZuiHouYCNSRQ
		{
			get
			{
				return _zuiHouYCNSRQ;
			}
			set
			{
				_zuiHouYCNSRQ = value;
			}
		}

		public string CheLiangTBJZSJ
		{
			get
			{
				return _cheLiangTBJZSJ;
			}
			set
			{
				_cheLiangTBJZSJ = value;
			}
		}

		public DateTime? YouXiaoQSRQ
		{
			get
			{
				return _youXiaoQSRQ;
			}
			set
			{
				_youXiaoQSRQ = value;
			}
		}

		public DateTime? YouXiaoJZRQ
		{
			get
			{
				return _youXiaoJZRQ;
			}
			set
			{
				_youXiaoJZRQ = value;
			}
		}

		public string CheLiangZT
		{
			get
			{
				return _cheLiangZT;
			}
			set
			{
				_cheLiangZT = value;
			}
		}

		public string CheLiangSYND
		{
			get
			{
				return _cheLiangSYND;
			}
			set
			{
				_cheLiangSYND = value;
			}
		}

		/// <summary>
		/// Lowercase like bianhao, while the other property names start with a capital letter. C#
		/// names are case-sensitive, so changing the casing of either one changes the public member
		/// that callers refer to.
		/// </summary>
		public string xingnengjcrq
		{
			get
			{
				return _xingnengjcrq;
			}
			set
			{
				_xingnengjcrq = value;
			}
		}
	}
}
