/*
 * Holds one record tied to a vehicle through VehID and VehNum, with each property only reading or
 * writing its own private field. Almost every detail, including time, price, latitude and
 * longitude, is a string. Nothing here parses, validates or converts these values: badly formed
 * text is stored as given, and any parsing falls to the code that reads it. VehID and UpdateDate
 * are the only nullable value fields. There is no creation pair, only UpdateBy and UpdateDate.
 */
using System;


namespace TMS.Core.DataService
{
    public class Peccancy
    {
		private long _id;
		/// <summary>
		/// VehID is long?, so a record can exist with no linked vehicle id. VehNum and VehNumID are
		/// separate strings, and nothing keeps them consistent with VehID.
		/// </summary>
		private System.Nullable<long> _vehid;
		private string _vehnum;
		private string _gjname;
		private string _vehnumid;
		/// <summary>
		/// The time is text, so sorting by it compares characters, not moments. For example, "9"
		/// sorts after "10", because '9' is greater than '1'. A chronological order needs the
		/// values parsed or in a fixed-width format.
		/// </summary>
		private string _peccancytime;
		private string _peccancyadress;
		private string _peccancycontent;
		private string _peccancylegalnum;
		/// <summary>
		/// The price is text, so summing or comparing prices needs parsing first. decimal.Parse
		/// throws on null or non-numeric text, while decimal.TryParse returns false instead.
		/// </summary>
		private string _peccancyprice;
		private string _peccancycore;
		private string _peccancyillegalid;
		private string _peccancynumber;
		private string _peccancyagency;
		private string _peccancyprovince;
		private string _peccancycity;
		private string _peccancytown;
		/// <summary>
		/// Latitude and longitude are separate strings, so one can be filled while the other is
		/// empty. No numeric range is checked.
		/// </summary>
		private string _peccancylat;
		private string _peccancylng;
		private string _remark;
		private string _owner;
		/// <summary>
		/// The audit pair is spelled UpdateBy/UpdateDate, not UpdatedBy/UpdatedDate as on the oil
		/// card types, so code that maps by name must use this spelling.
		/// </summary>
		private string _updateby;
		private System.Nullable<System.DateTime> _updatedate;


		/// <summary>
		/// Id
		/// </summary>
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// VehID
		/// </summary>
		public System.Nullable<long> VehID
		{
			get { return _vehid; }
			set { _vehid = value; }
		}

		/// <summary>
		/// VehNum
		/// </summary>
		public string VehNum
		{
			get { return _vehnum; }
			set { _vehnum = value; }
		}

		/// <summary>
		/// GJname
		/// </summary>
		public string GJname
		{
			get { return _gjname; }
			set { _gjname = value; }
		}

		/// <summary>
		/// VehNumID
		/// </summary>
		public string VehNumID
		{
			get { return _vehnumid; }
			set { _vehnumid = value; }
		}

		/// <summary>
		/// PeccancyTime
		/// </summary>
		public string PeccancyTime
		{
			get { return _peccancytime; }
			set { _peccancytime = value; }
		}

		/// <summary>
		/// PeccancyAdress
		/// </summary>
		public string PeccancyAdress
		{
			get { return _peccancyadress; }
			set { _peccancyadress = value; }
		}

		/// <summary>
		/// PeccancyContent
		/// </summary>
		public string PeccancyContent
		{
			get { return _peccancycontent; }
			set { _peccancycontent = value; }
		}

		/// <summary>
		/// Peccancylegalnum
		/// </summary>
		public string Peccancylegalnum
		{
			get { return _peccancylegalnum; }
			set { _peccancylegalnum = value; }
		}

		/// <summary>
		/// PeccancyPrice
		/// </summary>
		public string PeccancyPrice
		{
			get { return _peccancyprice; }
			set { _peccancyprice = value; }
		}

		/// <summary>
		/// PeccancyCore
		/// </summary>
		public string PeccancyCore
		{
			get { return _peccancycore; }
			set { _peccancycore = value; }
		}

		/// <summary>
		/// Peccancyillegalid
		/// </summary>
		public string Peccancyillegalid
		{
			get { return _peccancyillegalid; }
			set { _peccancyillegalid = value; }
		}

		/// <summary>
		/// PeccancyNumber
		/// </summary>
		public string Peccancynumber
		{
			// This property and the agency, province, city, town, lat and lng properties after it
			// are spelled with a lower-case letter after Peccancy, as in Peccancynumber. A
			// case-sensitive lookup by name must use that exact spelling.
			get { return _peccancynumber; }
			set { _peccancynumber = value; }
		}

		/// <summary>
		/// PeccancyAgency
		/// </summary>
		public string Peccancyagency
		{
			get { return _peccancyagency; }
			set { _peccancyagency = value; }
		}

		/// <summary>
		/// PeccancyProvince
		/// </summary>
		public string Peccancyprovince
		{
			get { return _peccancyprovince; }
			set { _peccancyprovince = value; }
		}

		/// <summary>
		/// PeccancyCity
		/// </summary>
		public string Peccancycity
		{
			get { return _peccancycity; }
			set { _peccancycity = value; }
		}

		/// <summary>
		/// PeccancyTown
		/// </summary>
		public string Peccancytown
		{
			get { return _peccancytown; }
			set { _peccancytown = value; }
		}

		/// <summary>
		/// PeccancyLat
		/// </summary>
		public string Peccancylat
		{
			get { return _peccancylat; }
			set { _peccancylat = value; }
		}

		/// <summary>
		/// PeccancyLng
		/// </summary>
		public string Peccancylng
		{
			get { return _peccancylng; }
			set { _peccancylng = value; }
		}

		/// <summary>
		/// Remark
		/// </summary>
		public string Remark
		{
			// Remark is free text with no length limit set in this class.
			get { return _remark; }
			set { _remark = value; }
		}

		/// <summary>
		/// Owner
		/// </summary>
		public string Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		/// <summary>
		/// UpdateBy
		/// </summary>
		public string UpdateBy
		{
			get { return _updateby; }
			set { _updateby = value; }
		}

		/// <summary>
		/// UpdateDate
		/// </summary>
		public System.Nullable<System.DateTime> UpdateDate
		{
			// UpdateDate is nullable and is the only timestamp on this type. It changes only when
			// a caller assigns it.
			get { return _updatedate; }
			set { _updatedate = value; }
		}

	}
}
