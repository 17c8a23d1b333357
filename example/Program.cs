// Plays the host: starts the module, fills the in-memory store and runs three jobs in a unit of work.
using System;
using System.Collections.Generic;
using Abp;
using Abp.Domain.Repositories;
using Abp.Domain.Uow;
using Mirero.Framework.WeixinBindDatas.DomainService;
using Mirero.Framework.WeixinBindDatas.Dos;
using Mirero.Saas;
using Mirero.Saas.Authorization.Users;
using Mirero.Saas.BillPushed.Domain;
using Mirero.Saas.MultiTenancy;
using Saas.Accounting.Domain.Share.Entitys.Bills;
using Saas.InnerData.BillInformation;
using Saas.Weixin.Mp;

// Disposing the bootstrapper when the program ends shuts the modules down; Initialize must run
// before anything is resolved.
using var bootstrapper = AbpBootstrapper.Create<SaasCoreModule>();
bootstrapper.Initialize();
var ioc = bootstrapper.IocManager;
// WxTokenContainer is a singleton, so this value is what every later resolve of IWxTokenContainer
// sees.
ioc.Resolve<IWxTokenContainer>().DefaultAppId = "wx-demo-app";

// The rows inserted here are the data the jobs below read.
var tenantId = ioc.Resolve<IRepository<Tenant>>().InsertAndGetId(new Tenant("acme", "Acme Ltd"));
var userId = ioc.Resolve<IRepository<User, long>>().InsertAndGetId(new User { TenantId = tenantId, UserName = "zhang", UserChName = "张三" });
var bills = ioc.Resolve<IRepository<BillInformationEntity>>();
bills.Insert(new BillInformationEntity { BillName = "采购订单", BillType = 1 });
bills.Insert(new BillInformationEntity { BillName = "入库单", BillType = 2 });
// Bill 10 of type 1, named 采购订单 above, gets downstream bill 20 of type 2, which the first job then
// prints.
ioc.Resolve<IRepository<BillLink>>().Insert(new BillLink { UpperBillType = 1, UpperBillId = 10, LowerBillType = 2, LowerBillId = 20 });

var unitOfWorkManager = ioc.Resolve<IUnitOfWorkManager>();
using (var uow = unitOfWorkManager.Begin())
{
    foreach (var link in await ioc.Resolve<IMgUpperAndLowerManagerment>().GetLowerReachesAsync("采购订单", 10, new List<string> { "入库单" }))
    {
        Console.WriteLine($"Downstream bill: type {link.BillType}, id {link.BillId}");
    }

    var binding = await ioc.Resolve<IWeixinBindDataManagerment>().CreateAsync(
        new WeixinBindDataDo { TenantId = tenantId, UserId = (int)userId, WxOpenId = "oDemo" });
    Console.WriteLine($"WeChat binding {binding.Id}: {binding.UserName} of {binding.TenantName}, app {binding.WxAppId}");

    // Matches the Name "Acme Ltd", not the TenancyName "acme".
    var tenant = await ioc.Resolve<IMgTenantCache>().MgGetAsync("Acme Ltd");
    Console.WriteLine($"Tenant by name: {tenant.Name} has id {tenant.Id}");

    await uow.CompleteAsync();
}
