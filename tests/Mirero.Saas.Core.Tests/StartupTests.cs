/*
 * Checks what the module sets up at startup: a startup time, zh-Hans as the current language, the
 * Saas localization source, Tenant as Zero's tenant entity type, and Admin roles for host and then
 * tenant.
 */
using System.Linq;
using Abp.Configuration.Startup;
using Abp.Localization;
using Abp.MultiTenancy;
using Abp.Zero.Configuration;
using Mirero.Saas.MultiTenancy;
using Mirero.Saas.Timing;
using Xunit;

namespace Mirero.Tests
{
    public class StartupTests : SaasCoreTestBase
    {
        [Fact]
        public void Module_starts_with_language_source_roles_and_startup_time()
        {
            var configuration = Resolve<IAbpStartupConfiguration>();

            // A default value would mean the startup time was never set.
            Assert.NotEqual(default, Resolve<AppTimes>().StartupTime);
            Assert.Equal("zh-Hans", Resolve<ILanguageManager>().CurrentLanguage.Name);
            Assert.Equal("Saas", Resolve<ILocalizationManager>().GetSource("Saas").Name);
            Assert.Equal(typeof(Tenant), configuration.Modules.Zero().EntityTypes.Tenant);
            Assert.Equal(
                new[] { MultiTenancySides.Host, MultiTenancySides.Tenant },
                configuration.Modules.Zero().RoleManagement.StaticRoles.Where(r => r.RoleName == "Admin").Select(r => r.Side));
        }
    }
}
