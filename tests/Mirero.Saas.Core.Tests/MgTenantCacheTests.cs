/*
 * Checks tenant lookup by display name in a fresh memory database for each test: a known name
 * gives its tenant's id and name, and an unknown name either throws AbpException or gives null,
 * depending on the method.
 */
using System.Threading.Tasks;
using Abp;
using Abp.Domain.Repositories;
using Mirero.Saas.MultiTenancy;
using Xunit;

namespace Mirero.Tests
{
    public class MgTenantCacheTests : SaasCoreTestBase
    {
        [Fact]
        public async Task Tenants_are_found_by_name()
        {
            // Another tenant is inserted first, so a match must come from the name and not from
            // being the only row.
            Resolve<IRepository<Tenant>>().Insert(new Tenant("other", "Other Ltd"));
            var id = Resolve<IRepository<Tenant>>().InsertAndGetId(new Tenant("acme", "Acme Ltd"));
            var cache = Resolve<IMgTenantCache>();

            Assert.Equal(id, cache.MgGet("Acme Ltd").Id);
            Assert.Equal("Acme Ltd", (await cache.MgGetAsync("Acme Ltd")).Name);
        }

        [Fact]
        public async Task Unknown_tenant_name_throws_or_returns_null()
        {
            var cache = Resolve<IMgTenantCache>();

            Assert.Throws<AbpException>(() => cache.MgGet("nobody"));
            Assert.Null(cache.MgGetOrNull("nobody"));
            await Assert.ThrowsAsync<AbpException>(() => cache.MgGetAsync("nobody"));
            Assert.Null(await cache.MgGetOrNullAsync("nobody"));
        }
    }
}
