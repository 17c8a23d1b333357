/*
 * Checks that the object mapper turns binding and ticket data objects into their entities and
 * back, keeping Id and the other fields that were set.
 */
using Abp.ObjectMapping;
using Mirero.Framework.WeixinBindDatas.Dos;
using Mirero.Framework.WeixinTicketDatas.Dos;
using Saas.Entitys;
using Xunit;

namespace Mirero.Tests
{
    public class MappingTests : SaasCoreTestBase
    {
        [Fact]
        public void Profiles_map_Do_and_entity_both_ways()
        {
            var mapper = Resolve<IObjectMapper>();

            // Id, UserId and WxOpenId must survive the map from data object to entity.
            var bind = mapper.Map<WeixinBindData>(new WeixinBindDataDo { Id = 3, UserId = 7, WxOpenId = "o1" });
            Assert.Equal((3, 7, "o1"), (bind.Id, bind.UserId, bind.WxOpenId));
            Assert.Equal("o1", mapper.Map<WeixinBindDataDo>(bind).WxOpenId);

            var ticket = mapper.Map<WeixinTicketData>(new WeixinTicketDataDo { Id = 4, IsUsed = true });
            Assert.True(ticket.IsUsed);
            Assert.Equal(4, mapper.Map<WeixinTicketDataDo>(ticket).Id);
        }
    }
}
