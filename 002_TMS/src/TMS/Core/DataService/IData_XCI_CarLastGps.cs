/*
 * Holds one vehicle position snapshot as a mutable object, with private backing fields and get/set
 * pairs that pass values through unchanged. Id is a non-nullable long, and every other value-type
 * field is nullable, so null means "not reported" rather than 0. Raw coordinates are doubles while
 * map coordinates are strings, and the two forms are kept side by side without conversion.
 * CarStatus is a string here but an int? in IData_XCI_CarInfo_Temp, so moving values between the
 * two classes needs explicit conversion.
 */
using System;
using System.Data.Common;
namespace TMS.Core.DataService
{
    /// <summary>
    /// 车辆实时位置表
    /// </summary>	
   public class IData_XCI_CarLastGps
    {
           /// <summary>
           /// The constructor leaves Id at 0 and every other field at null. Callers populate the
           /// properties after construction.
           /// </summary>
           public IData_XCI_CarLastGps()
           {}
        #region Model
        /// <summary>
        /// A long key defaulting to 0. No uniqueness or sign check is made here.
        /// </summary>
        private long _id;
        /// <summary>
        /// CarID is int? here. Assigning from the int CarID of IData_XCI_CarInfo_Temp converts
        /// implicitly, but copying back needs a null check, because .Value throws
        /// InvalidOperationException when the value is null.
        /// </summary>
        private int? _carid;
        private string _plateno;
        private string _terminalno;
        private string _terminaltype;
        /// <summary>
        /// GpsTime, CreatedTime, CreateDate and UpdateDate are four separate fields. Setting one
        /// never fills or adjusts the others.
        /// </summary>
        private DateTime? _gpstime;
        /// <summary>
        /// Longitude and Latitude accept any double with no range check. For example, 200.0 is
        /// stored as is, and nothing is derived into MapLongitude or MapLatitude.
        /// </summary>
        private double? _longitude;
        private double? _latitude;
        /// <summary>
        /// The map coordinates are strings, never parsed here. Comparing them with Longitude or
        /// Latitude requires parsing them first.
        /// </summary>
        private string _maplongitude;
        private string _maplatitude;
        private double? _height;
        /// <summary>
        /// Speed, DrivingSpeed and Direction are unnormalized ints. A Direction of 370 stays 370,
        /// and DirectionText is not computed from it.
        /// </summary>
        private int? _speed;
        private int? _direction;
        /// <summary>
        /// Effective, GpsStatus, RunStatus, AccOpen, IsDelayed and IsOnline are int? rather than
        /// bool. Any integer is stored, and null remains distinct from 0.
        /// </summary>
        private int? _effective;
        private int? _gpsstatus;
        private int? _runstatus;
        private DateTime? _createdtime;
        /// <summary>
        /// Kilometer and OilLiter are stored as given. They are not accumulated or checked against
        /// earlier values.
        /// </summary>
        private double? _kilometer;
        private double? _oilliter;
        private int? _drivingspeed;
        /// <summary>
        /// CarStatus is free text here and is not tied to the numeric Status field.
        /// </summary>
        private string _carstatus;
        private int? _accopen;
        private int? _isdelayed;
        private string _mapaddress;
        /// <summary>
        /// MoreData is a single unparsed string, whatever its content.
        /// </summary>
        private string _moredata;
        private int? _gpsmsgno;
        /// <summary>
        /// StatusText, AlarmText, OrgName and MapAddress are plain strings. None is computed from
        /// the numeric fields.
        /// </summary>
        private string _statustext;
        private string _alarmtext;
        private int? _isonline;
        private string _orgname;
        private string _directiontext;
        private int? _status;
        private string _owner;
        /// <summary>
        /// CreateBy, UpdateBy and UpdateDate are not maintained by any setter. Callers must assign
        /// them explicitly when a record changes.
        /// </summary>
        private string _createby;
        private DateTime? _createdate;
        private string _updateby;
        private DateTime? _updatedate;
        /// <summary>
        /// Id
        /// </summary>		
        public long Id
        {
            // Returns the stored Id, which is 0 when never set.
            get{ return _id; }
            set{ _id = value; }
        }
        /// <summary>
        /// CarID
        /// </summary>		
        public int? CarID
        {
            get{ return _carid; }
            set{ _carid = value; }
        }
        /// <summary>
        /// PlateNo
        /// </summary>		
        public string PlateNo
        {
            get{ return _plateno; }
            set{ _plateno = value; }
        }
        /// <summary>
        /// TerminalNO
        /// </summary>		
        public string TerminalNO
        {
            get{ return _terminalno; }
            set{ _terminalno = value; }
        }
        /// <summary>
        /// TerminalType
        /// </summary>		
        public string TerminalType
        {
            get{ return _terminaltype; }
            set{ _terminaltype = value; }
        }
        /// <summary>
        /// GpsTime
        /// </summary>		
        public DateTime? GpsTime
        {
            get{ return _gpstime; }
            set{ _gpstime = value; }
        }
        /// <summary>
        /// Longitude
        /// </summary>		
        public double? Longitude
        {
            // Returns null when no longitude was assigned, which is distinct from 0.0.
            get{ return _longitude; }
            set{ _longitude = value; }
        }
        /// <summary>
        /// Latitude
        /// </summary>		
        public double? Latitude
        {
            get{ return _latitude; }
            set{ _latitude = value; }
        }
        /// <summary>
        /// MapLongitude
        /// </summary>		
        public string MapLongitude
        {
            get{ return _maplongitude; }
            set{ _maplongitude = value; }
        }
        /// <summary>
        /// MapLatitude
        /// </summary>		
        public string MapLatitude
        {
            get{ return _maplatitude; }
            set{ _maplatitude = value; }
        }
        /// <summary>
        /// Height
        /// </summary>		
        public double? Height
        {
            get{ return _height; }
            set{ _height = value; }
        }
        /// <summary>
        /// Speed
        /// </summary>		
        public int? Speed
        {
            get{ return _speed; }
            set{ _speed = value; }
        }
        /// <summary>
        /// Direction
        /// </summary>		
        public int? Direction
        {
            get{ return _direction; }
            set{ _direction = value; }
        }
        /// <summary>
        /// Effective
        /// </summary>		
        public int? Effective
        {
            get{ return _effective; }
            set{ _effective = value; }
        }
        /// <summary>
        /// GpsStatus
        /// </summary>		
        public int? GpsStatus
        {
            get{ return _gpsstatus; }
            set{ _gpsstatus = value; }
        }
        /// <summary>
        /// RunStatus
        /// </summary>		
        public int? RunStatus
        {
            get{ return _runstatus; }
            set{ _runstatus = value; }
        }
        /// <summary>
        /// CreatedTime
        /// </summary>		
        public DateTime? CreatedTime
        {
            get{ return _createdtime; }
            set{ _createdtime = value; }
        }
        /// <summary>
        /// Kilometer
        /// </summary>		
        public double? Kilometer
        {
            get{ return _kilometer; }
            set{ _kilometer = value; }
        }
        /// <summary>
        /// OilLiter
        /// </summary>		
        public double? OilLiter
        {
            get{ return _oilliter; }
            set{ _oilliter = value; }
        }
        /// <summary>
        /// DrivingSpeed
        /// </summary>		
        public int? DrivingSpeed
        {
            get{ return _drivingspeed; }
            set{ _drivingspeed = value; }
        }
        /// <summary>
        /// CarStatus
        /// </summary>		
        public string CarStatus
        {
            get{ return _carstatus; }
            set{ _carstatus = value; }
        }
        /// <summary>
        /// AccOpen
        /// </summary>		
        public int? AccOpen
        {
            get{ return _accopen; }
            set{ _accopen = value; }
        }
        /// <summary>
        /// IsDelayed
        /// </summary>		
        public int? IsDelayed
        {
            get{ return _isdelayed; }
            set{ _isdelayed = value; }
        }
        /// <summary>
        /// MapAddress
        /// </summary>		
        public string MapAddress
        {
            get{ return _mapaddress; }
            set{ _mapaddress = value; }
        }
        /// <summary>
        /// MoreData
        /// </summary>		
        public string MoreData
        {
            get{ return _moredata; }
            set{ _moredata = value; }
        }
        /// <summary>
        /// GpsMsgNo
        /// </summary>		
        public int? GpsMsgNo
        {
            get{ return _gpsmsgno; }
            set{ _gpsmsgno = value; }
        }
        /// <summary>
        /// StatusText
        /// </summary>		
        public string StatusText
        {
            get{ return _statustext; }
            set{ _statustext = value; }
        }
        /// <summary>
        /// AlarmText
        /// </summary>		
        public string AlarmText
        {
            get{ return _alarmtext; }
            set{ _alarmtext = value; }
        }
        /// <summary>
        /// IsOnline
        /// </summary>		
        public int? IsOnline
        {
            get{ return _isonline; }
            set{ _isonline = value; }
        }
        /// <summary>
        /// OrgName
        /// </summary>		
        public string OrgName
        {
            get{ return _orgname; }
            set{ _orgname = value; }
        }
        /// <summary>
        /// DirectionText
        /// </summary>		
        public string DirectionText
        {
            get{ return _directiontext; }
            set{ _directiontext = value; }
        }
        /// <summary>
        /// Status
        /// </summary>		
        public int? Status
        {
            // Status is independent of GpsStatus and RunStatus, and assigning it changes no other
            // field.
            get{ return _status; }
            set{ _status = value; }
        }
        /// <summary>
        /// Owner
        /// </summary>		
        public string Owner
        {
            get{ return _owner; }
            set{ _owner = value; }
        }
        /// <summary>
        /// CreateBy
        /// </summary>		
        public string CreateBy
        {
            get{ return _createby; }
            set{ _createby = value; }
        }
        /// <summary>
        /// CreateDate
        /// </summary>		
        public DateTime? CreateDate
        {
            get{ return _createdate; }
            set{ _createdate = value; }
        }
        /// <summary>
        /// UpdateBy
        /// </summary>		
        public string UpdateBy
        {
            get{ return _updateby; }
            set{ _updateby = value; }
        }
        /// <summary>
        /// UpdateDate
        /// </summary>		
        public DateTime? UpdateDate
        {
            // Returns the last assigned UpdateDate, or null. The value is not refreshed when other
            // properties change.
            get{ return _updatedate; }
            set{ _updatedate = value; }
        }
        #endregion Model

    }
}
