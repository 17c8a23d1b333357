/*
 * Links a user to a Weixin account and keeps two records in step: an ABP UserLogin row with
 * provider "Weixin" under the user's tenant, and a WeixinBindData row written in the host context.
 * CreateAsync and UpdateAsync both load the user and add the login only if its provider key is not
 * yet present. They then fill in the user name, tenant name and default Weixin app id before
 * inserting or updating the binding. UntieWeChatAsync reverses this for the session's tenant.
 * Several methods read UnitOfWorkManager.Current directly, so they must run inside an active unit
 * of work.
 */
using Abp.Authorization;
using Abp.Authorization.Users;
using Abp.Domain.Entities;
using Abp.Domain.Repositories;
using Abp.Domain.Uow;
using Abp.MultiTenancy;
using Abp.Runtime.Session;
using Microsoft.AspNetCore.Identity;
using Mirero.Framework.WeixinBindDatas.Dos;
using Mirero.Framework.WeixinBindDatas.Repositories;
using Mirero.Saas.Authorization.Users;
using Mirero.Saas.MultiTenancy;
using Saas.Dos;
using Saas.Weixin.Mp;
using System;
using System.Linq;
using System.Threading.Tasks;
using Saas.Domain.Services;
using Saas.Entitys;

namespace Mirero.Framework.WeixinBindDatas.DomainService
{
#pragma warning disable CS1591 // 缺少对公共可见类型或成员的 XML 注释
    /// <summary>
    /// 微信绑定表领域服务
    /// </summary>
    public class WeixinBindDataManagerment : DomainServiceBaseCud<WeixinBindData, WeixinBindDataDo, int>, IWeixinBindDataManagerment
    {
        /// <summary>
        /// Used only by UntieWeChatAsync to find the binding row.
        /// </summary>
        private readonly IWeixinBindDataDapperRepository _weixinBindDataDapperRepository;
        /// <summary>
        /// Identity user manager, used to list and remove the user's external logins when
        /// unbinding.
        /// </summary>
        private readonly UserManager _userManager;

        /// <summary>
        /// Supplies tenant names by id for GetTenantName.
        /// </summary>
        private readonly IMgTenantCache _tenantCache;

        /// <summary>
        /// 微信令牌容器
        /// </summary>
        protected readonly IWxTokenContainer _wxTokenContainer;

        /// <summary>
        /// Read through GetUser under an explicit tenant filter.
        /// </summary>
        protected readonly IRepository<User, long> _userRepository;

        /// <summary>
        /// Queried and inserted directly to register the Weixin login without going through
        /// UserManager.
        /// </summary>
        protected readonly IRepository<UserLogin, long> _userLoginRepository;

        /// <summary>
        /// A settable property so it can be replaced after construction; UntieWeChatAsync reads the
        /// tenant from it.
        /// </summary>
        public IAbpSession AbpSession { get; set; }

        /// <param name="repository"></param>
        /// <param name="userManager"></param>
        /// <param name="tenantCache"></param>
        /// <param name="wxTokenContainer"></param>
        /// <param name="userRepository"></param>
        /// <param name="userLoginRepository"></param>
        /// <param name="weixinBindDataDapperRepository"></param>
        public WeixinBindDataManagerment(
            IRepository<WeixinBindData, int> repository
            , UserManager userManager
            , IMgTenantCache tenantCache
            , IWxTokenContainer wxTokenContainer
            , IRepository<User, long> userRepository
            , IRepository<UserLogin, long> userLoginRepository,
            IWeixinBindDataDapperRepository weixinBindDataDapperRepository) : base(repository)
        {
            _userManager = userManager;
            _tenantCache = tenantCache;
            _wxTokenContainer = wxTokenContainer;
            _userRepository = userRepository;
            _userLoginRepository = userLoginRepository;
            // The default session has no tenant, so UntieWeChatAsync throws until a real session
            // is set.
            AbpSession = NullAbpSession.Instance;
            _weixinBindDataDapperRepository = weixinBindDataDapperRepository;
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="entityDo"></param>
        /// <returns></returns>
        public async Task<WeixinBindDataDo> CreateAsync(WeixinBindDataDo entityDo)
        {
            //注册登录方式
            User user = await GetUser(entityDo.UserId, entityDo.TenantId);

            // The provider key joins tenant id, user id and open id with underscores. For example,
            // tenant 5, user 12 and open id oX give "5_12_oX", and a host user with a null
            // TenantId gives "_12_oX".
            var wxProviderKey = user.TenantId.ToString() + "_" + user.Id.ToString() + "_" + entityDo.WxOpenId;

            //插入登录方式
            await UnitOfWorkManager.WithUnitOfWorkAsync(async () =>
            {
                // Login rows are filtered and stored under the user's own tenant.
                using (UnitOfWorkManager.Current.SetTenantId(user.TenantId))
                {
                    // The lookup by provider and key means a repeat call with the same open id
                    // adds no second login.
                    var userLogin = await _userLoginRepository.FirstOrDefaultAsync(u => u.LoginProvider == "Weixin" && u.ProviderKey == wxProviderKey);
                    if (userLogin == null)
                    {
                        await _userLoginRepository.InsertAsync(new UserLogin()
                        {
                            TenantId = user.TenantId,
                            UserId = user.Id,
                            LoginProvider = "Weixin",
                            ProviderKey = wxProviderKey
                        });

                        // Saving here persists the new login even if the later binding insert
                        // fails.
                        await UnitOfWorkManager.Current.SaveChangesAsync();
                    }
                }
            });

            // The names are copied onto the Do before it is stored.
            entityDo.UserName = user.UserChName;
            // Gives null for a host user and throws if the tenant id is not in the tenant cache.
            entityDo.TenantName = await GetTenantName(entityDo.TenantId);

            //更新appId
            entityDo.WxAppId = _wxTokenContainer.DefaultAppId;

            await UnitOfWorkManager.WithUnitOfWorkAsync(async () =>
            {
                // Binding rows are written in the host context, not under the user's tenant.
                using (UnitOfWorkManager.Current.SetTenantId(null))
                {
                    //新增绑定数据
                    await _repository.InsertAndGetIdAsync(entityDo);

                    await UnitOfWorkManager.Current.SaveChangesAsync();
                }
            });
            // Returns the Do with the names and app id filled in.
            return entityDo;
        }

        /// <summary>
        /// 清除租户用户微信绑定数据
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public async Task DeleteUserWeixinDataAsync(int? tenantId, int userId)
        {
            // Uses the host context, where CreateAsync writes bindings, and needs an active unit
            // of work.
            using (UnitOfWorkManager.Current.SetTenantId(null))
            {
                // Removes every binding for the user and tenant pair, not just the first.
                var datas = await _repository.GetAllListAsync(u => u.UserId == userId && u.TenantId == tenantId);
                foreach (var data in datas)
                {
                    _repository.Delete(data);
                }

                // The deletions are written to the database inside the caller's unit of work.
                await UnitOfWorkManager.Current.SaveChangesAsync();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task DeleteAsync(int id)
        {
            using (UnitOfWorkManager.Current.SetTenantId(null))
            {
                // Deletes by id in the host context and leaves the user's Weixin login as it is.
                await _repository.DeleteAsync(id);
            }
        }

        /// <summary>
        /// 获取用户绑定数据
        /// </summary>
        /// <param name="tenantId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public async Task<WeixinBindData> GetUserBindDataAsync(int? tenantId, int userId)
        {
            using (UnitOfWorkManager.Current.SetTenantId(null))
            {
                var list = await _repository.GetAllListAsync(u => u.UserId == userId && u.TenantId == tenantId);
                // Returns only the first match, or null when the user has no binding.
                return list.FirstOrDefault();
            }

        }

        /// <summary>
        /// 解除绑定
        /// </summary>
        /// <returns></returns>
        public async Task UntieWeChatAsync(int userId)
        {
            try
            {

                // GetTenantId throws when the session has no tenant, so host users cannot unbind
                // through this method.
                var tenantId = AbpSession.GetTenantId();

                // Bindings are looked up by the session's tenant and the given user id.
                var list = await _weixinBindDataDapperRepository.GetAllAsync(u => u.TenantId == tenantId && u.UserId == userId);

                var bindData = list.FirstOrDefault();

                // GetUser throws if the user is not in that tenant, before any login is touched.
                var user = await GetUser(userId, tenantId);

                // Goes through UserManager rather than the login repository that CreateAsync uses.
                var userlogins = await _userManager.GetLoginsAsync(user);
                // Only the first Weixin login is removed, if the user has one.
                var login = userlogins.Where(u => u.LoginProvider == "Weixin").FirstOrDefault();
                if (login != null)
                {
                    await _userManager.RemoveLoginAsync(user, login.LoginProvider, login.ProviderKey);
                }

                // The Identity login is removed before the binding row, if there is one, is deleted.
                // If this delete fails, the login is already gone.
                using (UnitOfWorkManager.Current.SetTenantId(null))
                {
                    // A user with a login but no binding row still loses the login.
                    if (bindData != null)
                    {
                        await _repository.DeleteAsync(bindData.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure reaches the caller as a plain Exception that holds only the original
                // message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entityDo"></param>
        /// <returns></returns>
        public async Task<WeixinBindDataDo> UpdateAsync(WeixinBindDataDo entityDo)
        {
            User user = await GetUser(entityDo.UserId, entityDo.TenantId);

            // Uses the same key format as CreateAsync, so an unchanged open id finds the existing
            // login and adds nothing.
            var wxProviderKey = user.TenantId.ToString() + "_" + user.Id.ToString() + "_" + entityDo.WxOpenId;

            //插入登录方式
            await UnitOfWorkManager.WithUnitOfWorkAsync(async () =>
            {
                using (UnitOfWorkManager.Current.SetTenantId(user.TenantId))
                {
                    var userLogin = await _userLoginRepository.FirstOrDefaultAsync(u => u.LoginProvider == "Weixin" && u.ProviderKey == wxProviderKey);
                    if (userLogin == null)
                    {
                        await _userLoginRepository.InsertAsync(new UserLogin()
                        {
                            TenantId = user.TenantId,
                            UserId = user.Id,
                            LoginProvider = "Weixin",
                            ProviderKey = wxProviderKey
                        });

                        await UnitOfWorkManager.Current.SaveChangesAsync();
                    }
                }
            });


            //更新
            await UnitOfWorkManager.WithUnitOfWorkAsync(async () =>
            {
                // Unlike CreateAsync, this unit of work sets no tenant, so the update runs under
                // the tenant of the current unit of work and session.
                entityDo.UserName = user.UserChName;
                entityDo.TenantName = await GetTenantName(entityDo.TenantId);

                //增加appId
                entityDo.WxAppId = _wxTokenContainer.DefaultAppId;

                // entityDo.Id picks the binding row that is updated.
                await _repository.UpdateAsync(entityDo);

                await UnitOfWorkManager.Current.SaveChangesAsync();
            });
            return entityDo;
        }
        /// <summary>
        /// 获取账套名称
        /// </summary>
        /// <returns></returns>
        private async Task<string> GetTenantName(int? tenantId)
        {
            // A host caller has no tenant and therefore no name.
            if (!tenantId.HasValue)
            {
                return null;
            }

            // Read from the cache, not the tenant table; a null result here is treated as an
            // error.
            var tenant = await _tenantCache.GetOrNullAsync(tenantId.Value);

            if (tenant == null)
            {
                throw new Exception("租户信息异常！");
            }

            return tenant.Name;
        }

        /// <summary>
        /// 获取用户
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="TenantId"></param>
        /// <returns></returns>
        private async Task<User> GetUser(int UserId, int? TenantId)
        {
            // Runs in its own unit of work so that the tenant switch does not carry into the
            // caller's.
            return await UnitOfWorkManager.WithUnitOfWorkAsync(async () =>
            {
                // The tenant filter makes a user of another tenant look missing.
                using (UnitOfWorkManager.Current.SetTenantId(TenantId))
                {
                    var user = await _userRepository.FirstOrDefaultAsync(u => u.Id == UserId);

                    // A missing user stops every caller before any login or binding is written.
                    if (user == null)
                    {
                        throw new Exception("用户信息异常！");
                    }

                    return user;
                }
            });
        }
    }
#pragma warning restore CS1591 // 缺少对公共可见类型或成员的 XML 注释
}
