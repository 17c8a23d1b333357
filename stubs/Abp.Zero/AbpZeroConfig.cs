// Stand-in for ABP Zero's module configuration (ABP Zero is not served): entity types and static roles.
using System;
using System.Collections.Generic;
using Abp.Configuration.Startup;
using Abp.MultiTenancy;

namespace Abp.Zero.Configuration
{
    public class AbpZeroConfig
    {
        public AbpZeroEntityTypes EntityTypes { get; } = new AbpZeroEntityTypes();

        public RoleManagementConfig RoleManagement { get; } = new RoleManagementConfig();
    }

    public class AbpZeroEntityTypes
    {
        /// <summary>
        /// These setters accept any type here; ABP Zero's setters throw unless the type derives
        /// from its user, role or tenant base class.
        /// </summary>
        public Type User { get; set; }

        public Type Role { get; set; }

        public Type Tenant { get; set; }
    }

    public class RoleManagementConfig
    {
        public List<StaticRoleDefinition> StaticRoles { get; } = new List<StaticRoleDefinition>();
    }

    public class StaticRoleDefinition
    {
        public StaticRoleDefinition(string roleName, MultiTenancySides side)
        {
            RoleName = roleName;
            Side = side;
        }

        public string RoleName { get; }

        public MultiTenancySides Side { get; }
    }

    public static class ModuleZeroConfigurationExtensions
    {
        public static AbpZeroConfig Zero(this IModuleConfigurations moduleConfigurations)
        {
            return moduleConfigurations.AbpConfiguration.GetOrCreate("Modules.Zero", () => new AbpZeroConfig());
        }
    }
}
