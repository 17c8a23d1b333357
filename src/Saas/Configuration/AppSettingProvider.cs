/*
 * Gives ABP's setting system an empty array of definitions, so this module declares no settings of
 * its own.
 */
using System.Collections.Generic;
using Abp.Configuration;

namespace Mirero.Saas.Configuration
{
    /// <summary>
    /// 设置定义（暂无）
    /// </summary>
    public class AppSettingProvider : SettingProvider
    {
        public override IEnumerable<SettingDefinition> GetSettingDefinitions(SettingDefinitionProviderContext context)
        {
            return new SettingDefinition[0];
        }
    }
}
