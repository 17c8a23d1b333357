/*
 * Builds ASP.NET Core Identity's UserManager over UserStore, passing null for every other
 * constructor dependency, such as options, hasher and validators.
 */
using Abp.Dependency;
using Microsoft.AspNetCore.Identity;

namespace Mirero.Saas.Authorization.Users
{
    /// <summary>
    /// 用户管理
    /// </summary>
    public class UserManager : UserManager<User>, ITransientDependency
    {
        public UserManager(UserStore store)
            : base(store, null, null, null, null, null, null, null, null)
        {
        }
    }
}
