/*
 * Checks that the Weixin ticket manager writes, changes and removes ticket entities in their
 * repository, and that marking a ticket used sets both its flag and its time.
 */
using System.Threading.Tasks;
using Abp.Domain.Repositories;
using Mirero.Framework.WeixinTicketDatas.DomainService;
using Mirero.Framework.WeixinTicketDatas.Dos;
using Saas.Entitys;
using Xunit;

namespace Mirero.Tests
{
    public class WeixinTicketDataManagermentTests : SaasCoreTestBase
    {
        private IRepository<WeixinTicketData, int> Repository => Resolve<IRepository<WeixinTicketData, int>>();

        [Fact]
        public async Task CreateAsync_UpdateAsync_and_DeleteAsync_change_the_stored_ticket()
        {
            var manager = Resolve<IWeixinTicketDataManagerment>();
            var ticket = new WeixinTicketDataDo();

            await WithUnitOfWorkAsync(() => manager.CreateAsync(ticket));
            // Assert.Same shows the stored entity is the very object passed to CreateAsync, and
            // its Id is filled in by the insert.
            Assert.Same(ticket, Repository.Get(ticket.Id));

            // Only Id and IsUsed are set, yet the stored ticket shows the flag afterwards.
            var changed = new WeixinTicketDataDo { Id = ticket.Id, IsUsed = true };
            await WithUnitOfWorkAsync(() => manager.UpdateAsync(changed));
            Assert.True(Repository.Get(ticket.Id).IsUsed);

            await WithUnitOfWorkAsync(() => manager.DeleteAsync(ticket.Id));
            Assert.Equal(0, Repository.Count());
        }

        [Fact]
        public async Task IsUsedAsync_marks_the_ticket_used()
        {
            var ticket = new WeixinTicketDataDo();
            await WithUnitOfWorkAsync(() => Resolve<IWeixinTicketDataManagerment>().CreateAsync(ticket));

            // Called without WithUnitOfWorkAsync, unlike the other manager calls, and the change
            // is still read back below.
            await Resolve<IWeixinTicketDataManagerment>().IsUsedAsync(new WeixinTicketDataDo { Id = ticket.Id });

            var stored = Repository.Get(ticket.Id);
            Assert.True(stored.IsUsed);
            Assert.NotNull(stored.UsedTime);
        }
    }
}
