/*
 * Registers the static role Admin twice, first for the host side and then for the tenant side, so
 * each side gets its own Admin definition.
 */
using Abp.MultiTenancy;
using Abp.Zero.Configuration;

namespace Mirero.Saas.Authorization.Roles
{
    /// <summary>
    /// 静态角色配置
    /// </summary>
    public static class AppRoleConfig
    {
        public static void Configure(RoleManagementConfig roleManagementConfig)
        {
            roleManagementConfig.StaticRoles.Add(new StaticRoleDefinition("Admin", MultiTenancySides.Host));
            roleManagementConfig.StaticRoles.Add(new StaticRoleDefinition("Admin", MultiTenancySides.Tenant));
        }
    }
}
