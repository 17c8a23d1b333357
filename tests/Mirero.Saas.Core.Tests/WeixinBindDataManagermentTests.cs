/*
 * Exercises the Weixin binding manager against repositories seeded with one tenant and two users,
 * checking both the binding rows and the Weixin user logins it keeps. Each test binds through the
 * manager, then reads all logins and rows back from their repositories to assert on them. Lookups,
 * deletes and unbinding run inside WithUnitOfWorkAsync, and unbinding needs the session tenant set
 * first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Abp.Authorization.Users;
using Abp.Domain.Repositories;
using Mirero.Framework.WeixinBindDatas.DomainService;
using Mirero.Framework.WeixinBindDatas.Dos;
using Mirero.Saas.Authorization.Users;
using Mirero.Saas.MultiTenancy;
using Saas.Entitys;
using Saas.Weixin.Mp;
using Xunit;

namespace Mirero.Tests
{
    public class WeixinBindDataManagermentTests : SaasCoreTestBase
    {
        /// <summary>
        /// Ids of the seeded tenant and its two users, set in the constructor and shared by every
        /// test in the instance.
        /// </summary>
        private readonly int _tenantId;
        private readonly int _zhangId;
        private readonly int _liId;

        public WeixinBindDataManagermentTests()
        {
            // Set before any binding because create copies this value into the binding's WxAppId,
            // which is later asserted as "wx-app".
            Resolve<IWxTokenContainer>().DefaultAppId = "wx-app";
            _tenantId = Resolve<IRepository<Tenant>>().InsertAndGetId(new Tenant("acme", "Acme Ltd"));
            var users = Resolve<IRepository<User, long>>();
            // Repository ids are long; the cast fits the int UserId on WeixinBindDataDo, and the
            // tests cast back to long when comparing with UserLogin.UserId.
            _zhangId = (int)users.InsertAndGetId(new User { TenantId = _tenantId, UserName = "zhang", UserChName = "张三" });
            _liId = (int)users.InsertAndGetId(new User { TenantId = _tenantId, UserName = "li", UserChName = "李四" });
        }

        private IWeixinBindDataManagerment Manager => Resolve<IWeixinBindDataManagerment>();

        /// <summary>
        /// Binds a user of the seeded tenant; the returned Do carries the new row's Id plus the
        /// user, tenant and app names filled in by the manager.
        /// </summary>
        private Task<WeixinBindDataDo> BindAsync(int userId, string openId)
        {
            return Manager.CreateAsync(new WeixinBindDataDo { TenantId = _tenantId, UserId = userId, WxOpenId = openId });
        }

        /// <summary>
        /// Reads every stored login afresh on each access, so assertions see the state left by the
        /// preceding calls.
        /// </summary>
        private UserLogin[] Logins => Resolve<IRepository<UserLogin, long>>().GetAllList().ToArray();

        private WeixinBindData[] Rows => Resolve<IRepository<WeixinBindData, int>>().GetAllList().ToArray();

        [Fact]
        public async Task CreateAsync_registers_the_login_once_and_writes_the_binding()
        {
            var created = await BindAsync(_zhangId, "oZhang");
            // Binding the same openId a second time must not add a second login.
            await BindAsync(_zhangId, "oZhang");

            var login = Assert.Single(Logins);
            // The provider key joins tenant id, user id and openId with underscores, so tenant 1
            // and user 1 would give "1_1_oZhang".
            Assert.Equal(("Weixin", $"{_tenantId}_{_zhangId}_oZhang", (long)_zhangId), (login.LoginProvider, login.ProviderKey, login.UserId));
            Assert.Equal(("张三", "Acme Ltd", "wx-app"), (created.UserName, created.TenantName, created.WxAppId));
            Assert.Contains(Rows, r => r.Id == created.Id && r.WxOpenId == "oZhang");
        }

        [Fact]
        public async Task UpdateAsync_adds_the_new_login_and_refreshes_the_row()
        {
            var created = await BindAsync(_zhangId, "oOld");
            // Changing the app id between create and update shows that update takes the current
            // value rather than keeping the row's old one.
            Resolve<IWxTokenContainer>().DefaultAppId = "wx-new";

            await Manager.UpdateAsync(new WeixinBindDataDo { Id = created.Id, TenantId = _tenantId, UserId = _zhangId, WxOpenId = "oNew" });

            // The old login stays alongside the new one; only the binding row is rewritten.
            Assert.Equal(new[] { $"{_tenantId}_{_zhangId}_oOld", $"{_tenantId}_{_zhangId}_oNew" }, Logins.Select(l => l.ProviderKey));
            var row = Assert.Single(Rows);
            Assert.Equal(("oNew", "张三", "Acme Ltd", "wx-new"), (row.WxOpenId, row.UserName, row.TenantName, row.WxAppId));
        }

        [Fact]
        public async Task GetUserBindDataAsync_returns_the_users_binding()
        {
            await BindAsync(_zhangId, "oZhang");
            await BindAsync(_liId, "oLi");

            await WithUnitOfWorkAsync(async () =>
            {
                Assert.Equal("oLi", (await Manager.GetUserBindDataAsync(_tenantId, _liId)).WxOpenId);
                // A null tenant finds nothing even though this user has a binding, so the tenant
                // id is part of the lookup.
                Assert.Null(await Manager.GetUserBindDataAsync(null, _liId));
            });
        }

        [Fact]
        public async Task DeleteAsync_and_DeleteUserWeixinDataAsync_remove_only_the_given_rows()
        {
            await BindAsync(_zhangId, "oZhang");
            await BindAsync(_zhangId, "oZhang2");
            await BindAsync(_liId, "oLi");
            var li = await BindAsync(_liId, "oLi2");

            // DeleteAsync removes one row by id, leaving Li's other binding in place.
            await WithUnitOfWorkAsync(() => Manager.DeleteAsync(li.Id));
            Assert.Equal(new[] { "oZhang", "oZhang2", "oLi" }, Rows.Select(r => r.WxOpenId));

            // Removes every row of that user in the tenant, here both of Zhang's.
            await WithUnitOfWorkAsync(() => Manager.DeleteUserWeixinDataAsync(_tenantId, _zhangId));
            Assert.Equal("oLi", Assert.Single(Rows).WxOpenId);
        }

        [Fact]
        public async Task UntieWeChatAsync_removes_the_login_and_binding_of_the_user_in_the_session_tenant()
        {
            await BindAsync(_zhangId, "oZhang");
            await BindAsync(_liId, "oLi");
            // UntieWeChatAsync takes only a user id, so the tenant comes from the session and has
            // to be set beforehand.
            AbpSession.TenantId = _tenantId;

            await WithUnitOfWorkAsync(() => Manager.UntieWeChatAsync(_zhangId));

            Assert.Equal($"{_tenantId}_{_liId}_oLi", Assert.Single(Logins).ProviderKey);
            Assert.Equal("oLi", Assert.Single(Rows).WxOpenId);
        }

        [Fact]
        public async Task UntieWeChatAsync_removes_a_binding_that_has_no_Weixin_login()
        {
            // Inserted straight through the repository, so no Weixin login exists for this row.
            Resolve<IRepository<WeixinBindData, int>>().Insert(new WeixinBindData { TenantId = _tenantId, UserId = _zhangId, WxOpenId = "oZhang" });
            AbpSession.TenantId = _tenantId;

            await WithUnitOfWorkAsync(() => Manager.UntieWeChatAsync(_zhangId));

            Assert.Empty(Rows);
        }

        [Fact]
        public async Task Unknown_user_or_tenant_throws()
        {
            // User 999 does not exist, while the tenant is valid, so the failure is the user
            // message.
            var e = await Assert.ThrowsAsync<Exception>(() => BindAsync(999, "oX"));
            Assert.Equal("用户信息异常！", e.Message);

            // Here the user is valid but tenant 999 is not, giving the tenant message; neither
            // failure leaves a row behind.
            e = await Assert.ThrowsAsync<Exception>(() => Manager.CreateAsync(new WeixinBindDataDo { TenantId = 999, UserId = _zhangId, WxOpenId = "oX" }));
            Assert.Equal("租户信息异常！", e.Message);
            Assert.Empty(Rows);
        }
    }
}
