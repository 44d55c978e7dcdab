namespace TMS.Client.Models
{
    /// <summary>
    /// 权限: 权限代码 (如 W_User) 和说明
    /// </summary>
    public class Permission : Selectable
    {
        public string Name { get; set; }

        public string Describe { get; set; }
    }
}
