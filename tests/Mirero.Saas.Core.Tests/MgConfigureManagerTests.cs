/*
 * Checks that UpdateAsync writes the new value into the stored configuration row with the given
 * id.
 */
using System.Threading.Tasks;
using Abp.Domain.Repositories;
using Mirero.SaasCore.ProcessConfs;
using Saas.Dos;
using Saas.Entitys;
using Xunit;

namespace Mirero.Tests
{
    public class MgConfigureManagerTests : SaasCoreTestBase
    {
        [Fact]
        public async Task UpdateAsync_changes_the_stored_value()
        {
            var repository = Resolve<IRepository<MgfConfigureEntity>>();
            var id = repository.InsertAndGetId(new MgfConfigureEntity { Value = "old" });

            // The call runs in a unit of work that completes before the row is read back outside
            // it.
            await WithUnitOfWorkAsync(() => Resolve<IMgConfigureManager>().UpdateAsync(new MgConfigureDo { Id = id, Value = "new" }));

            Assert.Equal("new", repository.Get(id).Value);
        }
    }
}
