/*
 * Backs ASP.NET Core Identity with ABP repositories: users live in the User repository and
 * external logins in the UserLogin repository, tied together by UserId. Login reads and removals
 * query the login repository, while updates and name changes act on the User object passed in.
 * SetNormalizedUserNameAsync only changes that object in memory; the change reaches storage when
 * UpdateAsync is then called with the same user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Abp.Authorization.Users;
using Abp.Dependency;
using Abp.Domain.Repositories;
using Microsoft.AspNetCore.Identity;

namespace Mirero.Saas.Authorization.Users
{
    /// <summary>
    /// 用户及登录方式存储；未用到的成员不支持
    /// </summary>
    public class UserStore : IUserLoginStore<User>, ITransientDependency
    {
        private readonly IRepository<User, long> _userRepository;
        private readonly IRepository<UserLogin, long> _userLoginRepository;

        public UserStore(IRepository<User, long> userRepository, IRepository<UserLogin, long> userLoginRepository)
        {
            _userRepository = userRepository;
            _userLoginRepository = userLoginRepository;
        }

        public async Task<IList<UserLoginInfo>> GetLoginsAsync(User user, CancellationToken cancellationToken)
        {
            var logins = await _userLoginRepository.GetAllListAsync(l => l.UserId == user.Id);
            // Each stored login becomes a UserLoginInfo whose display name repeats the provider
            // name; a user with no logins gets an empty list.
            return logins.Select(l => new UserLoginInfo(l.LoginProvider, l.ProviderKey, l.LoginProvider)).ToList();
        }

        public Task RemoveLoginAsync(User user, string loginProvider, string providerKey, CancellationToken cancellationToken)
        {
            // Deletes every login row matching user, provider and key together; when none matches,
            // the store is left unchanged.
            return _userLoginRepository.DeleteAsync(l => l.UserId == user.Id && l.LoginProvider == loginProvider && l.ProviderKey == providerKey);
        }

        public async Task<IdentityResult> UpdateAsync(User user, CancellationToken cancellationToken)
        {
            await _userRepository.UpdateAsync(user);
            // Reports success whenever the repository call returns; a failure there surfaces as an
            // exception, not as a failed IdentityResult.
            return IdentityResult.Success;
        }

        public Task<string> GetUserNameAsync(User user, CancellationToken cancellationToken) => Task.FromResult(user.UserName);

        public Task SetNormalizedUserNameAsync(User user, string normalizedName, CancellationToken cancellationToken)
        {
            user.NormalizedUserName = normalizedName;
            return Task.CompletedTask;
        }

        public Task AddLoginAsync(User user, UserLoginInfo login, CancellationToken cancellationToken) => throw new NotSupportedException();

        public Task<User> FindByLoginAsync(string loginProvider, string providerKey, CancellationToken cancellationToken) => throw new NotSupportedException();

        public Task<string> GetUserIdAsync(User user, CancellationToken cancellationToken) => throw new NotSupportedException();

        public Task SetUserNameAsync(User user, string userName, CancellationToken cancellationToken) => throw new NotSupportedException();

        public Task<string> GetNormalizedUserNameAsync(User user, CancellationToken cancellationToken) => throw new NotSupportedException();

        public Task<IdentityResult> CreateAsync(User user, CancellationToken cancellationToken) => throw new NotSupportedException();

        public Task<IdentityResult> DeleteAsync(User user, CancellationToken cancellationToken) => throw new NotSupportedException();

        public Task<User> FindByIdAsync(string userId, CancellationToken cancellationToken) => throw new NotSupportedException();

        public Task<User> FindByNameAsync(string normalizedUserName, CancellationToken cancellationToken) => throw new NotSupportedException();

        /// <summary>
        /// Holds no resources of its own to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
