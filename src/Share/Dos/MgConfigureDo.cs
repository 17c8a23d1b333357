/*
 * Id selects the configuration to update; Value holds its new text.
 */
namespace Saas.Dos
{
    /// <summary>
    /// 配置数据
    /// </summary>
    public class MgConfigureDo
    {
        public int Id { get; set; }

        public string Value { get; set; }
    }
}
