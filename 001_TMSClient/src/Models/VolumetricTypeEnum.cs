namespace TMS.Client.Models
{
    /// <summary>
    /// 体积重计算方式, 与 Lang.Enum.VolumetricType.{0,1} 对应
    /// </summary>
    public enum VolumetricTypeEnum
    {
        CubicWeight = 0,
        CubeWeight = 1
    }
}
