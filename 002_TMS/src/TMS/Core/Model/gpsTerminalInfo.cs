/*
 * Carries one terminal device record as settable properties, with no behaviour or validation.
 */
using System;

namespace TMS.Core.Model
{
     public class gpsTerminalInfo
    {
          /// <summary>
          /// Nullable, so it stays null when not supplied, while the non-nullable IssueDate falls
          /// back to DateTime.MinValue.
          /// </summary>
          public DateTime? CreateDate { get; set; }
          public String CreateMan { get; set; }
          public String EndProvider { get; set; }
          public String EquipCode { get; set; }
          public String EquipSN { get; set; }
          /// <summary>
          /// Separate from Status; both are ints that read 0 when unset.
          /// </summary>
          public int EquipStatus { get; set; }
          public String InvalidDate { get; set; }
          public String InvalidMan { get; set; }
          public DateTime IssueDate { get; set; }
          public String ManufactureCode { get; set; }
          public String Memo { get; set; }
          public String MessageNo { get; set; }
          public String Model { get; set; }
          public String SIMCardNo { get; set; }
          public String SIMCardSN { get; set; }
          public String SIMCardShortNo { get; set; }
          public String SoftwareVersion { get; set; }
          public int Status { get; set; }
    }
}
