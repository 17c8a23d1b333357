using Abp.Modules;
using Abp.TestBase;
using Mirero.Saas;

namespace Mirero.Tests
{
    [DependsOn(typeof(SaasCoreModule), typeof(AbpTestBaseModule))]
    public class SaasCoreTestModule : AbpModule
    {
    }

    /// <summary>
    /// Starts the module in a fresh container, and so a fresh in-memory database, for each test.
    /// </summary>
    public abstract class SaasCoreTestBase : AbpIntegratedTestBase<SaasCoreTestModule>
    {
    }
}
