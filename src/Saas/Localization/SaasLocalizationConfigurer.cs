/*
 * Adds a dictionary-based localization source named Saas, whose XML dictionaries are embedded
 * resources of this assembly under Mirero.Saas.Localization.SourceFiles. Configure must be given
 * the startup localization configuration before the source can be found by name.
 */
using Abp.Configuration.Startup;
using Abp.Localization.Dictionaries;
using Abp.Localization.Dictionaries.Xml;

namespace Mirero.Saas.Localization
{
    /// <summary>
    /// 本地化配置
    /// </summary>
    public static class SaasLocalizationConfigurer
    {
        public static void Configure(ILocalizationConfiguration localizationConfiguration)
        {
            localizationConfiguration.Sources.Add(
                new DictionaryBasedLocalizationSource("Saas",
                    new XmlEmbeddedFileLocalizationDictionaryProvider(
                        typeof(SaasLocalizationConfigurer).Assembly,
                        "Mirero.Saas.Localization.SourceFiles")));
        }
    }
}
