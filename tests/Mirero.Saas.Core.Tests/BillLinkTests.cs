/*
 * Checks the bill link service against bill names and links inserted before each test, in both
 * directions, and checks the errors for unknown names. The names 采购订单, 入库单 and 发票 map to types 1,
 * 2 and 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Abp.Domain.Repositories;
using Mirero.Saas.BillPushed.Domain;
using Saas.Accounting.Domain.Share.Entitys.Bills;
using Saas.InnerData.BillInformation;
using Xunit;

namespace Mirero.Tests
{
    public class BillLinkTests : SaasCoreTestBase
    {
        public BillLinkTests()
        {
            var bills = Resolve<IRepository<BillInformationEntity>>();
            bills.Insert(new BillInformationEntity { BillName = "采购订单", BillType = 1 });
            bills.Insert(new BillInformationEntity { BillName = "入库单", BillType = 2 });
            bills.Insert(new BillInformationEntity { BillName = "发票", BillType = 3 });

            var links = Resolve<IRepository<BillLink>>();
            links.Insert(new BillLink { UpperBillType = 1, UpperBillId = 10, LowerBillType = 2, LowerBillId = 20 });
            links.Insert(new BillLink { UpperBillType = 1, UpperBillId = 10, LowerBillType = 3, LowerBillId = 30 });
            links.Insert(new BillLink { UpperBillType = 1, UpperBillId = 10, LowerBillType = 2, LowerBillId = 21 });
            // This link and the next are near misses: one has a different upper id for the
            // downstream query, the other a different lower id for the upstream one.
            links.Insert(new BillLink { UpperBillType = 1, UpperBillId = 12, LowerBillType = 2, LowerBillId = 20 });
            links.Insert(new BillLink { UpperBillType = 3, UpperBillId = 20, LowerBillType = 2, LowerBillId = 99 });
        }

        [Fact]
        public async Task GetLowerReachesAsync_returns_links_of_the_source_per_target_in_order()
        {
            var result = await Resolve<IMgUpperAndLowerManagerment>().GetLowerReachesAsync("采购订单", 10, new List<string> { "发票", "入库单" });

            // Source type 1, id 10 has the lower bills (2,20), (3,30) and (2,21); results are
            // grouped in target-name order, so 发票 comes first and (3,30) leads, while the link
            // from id 12 is left out.
            Assert.Equal(new[] { (3, 30), (2, 20), (2, 21) }, result.Select(l => (l.BillType, l.BillId)));
        }

        [Fact]
        public async Task GetUpperReachesAsync_returns_the_upper_bills_of_the_target()
        {
            var result = await Resolve<IMgUpperAndLowerManagerment>().GetUpperReachesAsync(new List<string> { "采购订单", "发票" }, 20, "入库单");

            // Target (2,20) has the upper bills (1,10) and (1,12); 发票 matches none, because its
            // only link points to lower id 99.
            Assert.Equal(new[] { (1, 10), (1, 12) }, result.Select(l => (l.BillType, l.BillId)));
        }

        [Fact]
        public async Task Unknown_bill_names_throw()
        {
            var manager = Resolve<IMgUpperAndLowerManagerment>();

            // xUnit's ThrowsAsync matches the exact type, so each call must throw a plain
            // Exception, not a subclass.
            var e = await Assert.ThrowsAsync<Exception>(() => manager.GetLowerReachesAsync("无", 10, new List<string> { "入库单" }));
            Assert.StartsWith("该单据未拥有下游联系", e.Message);
            // One unknown target name fails the whole call, even though the other name is valid.
            e = await Assert.ThrowsAsync<Exception>(() => manager.GetLowerReachesAsync("采购订单", 10, new List<string> { "入库单", "无" }));
            Assert.Equal("请检查下游单据基础信息!", e.Message);
            e = await Assert.ThrowsAsync<Exception>(() => manager.GetUpperReachesAsync(new List<string> { "采购订单" }, 20, "无"));
            Assert.Equal("请检查下游单据基础信息!", e.Message);
            e = await Assert.ThrowsAsync<Exception>(() => manager.GetUpperReachesAsync(new List<string> { "采购订单", "无" }, 20, "入库单"));
            Assert.Equal("请检查上游单据基础信息!", e.Message);
        }
    }
}
