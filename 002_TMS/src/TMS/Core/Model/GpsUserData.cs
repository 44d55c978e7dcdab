namespace TMS.Core.Model
{
    /// <summary>
    /// GPS 平台登录返回的用户信息 (GpsLoginModel.Data)
    /// </summary>
    public class GpsUserData
    {
    }
}
