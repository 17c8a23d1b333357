/*
 * Core ABP module. It sets entity types, localization, multi-tenancy, roles and settings in
 * PreInitialize, registers its classes and AutoMapper profiles in Initialize, and records the
 * startup time in PostInitialize. ABP runs these phases in that order, after
 * SaasCoreShareModule's.
 */
using System.Reflection;
using Abp.AutoMapper;
using Abp.Dependency;
using Abp.Localization;
using Abp.Modules;
using Abp.Timing;
using Abp.Zero.Configuration;
using Mirero.Saas.Authorization.Roles;
using Mirero.Saas.Configuration;
using Mirero.Saas.Localization;
using Mirero.Saas.Timing;
using Mirero.Saas.MultiTenancy;
using Mirero.Saas.Authorization.Users;

namespace Mirero.Saas
{
    /// <summary>
    /// 框架核心模块
    /// </summary>
    [DependsOn(typeof(SaasCoreShareModule))]
    public class SaasCoreModule : AbpModule
    {
        public override void PreInitialize()
        {
            Configuration.Auditing.IsEnabledForAnonymousUsers = true;

            // Tells ABP Zero which concrete tenant, role and user types to use.
            Configuration.Modules.Zero().EntityTypes.Tenant = typeof(Tenant);
            Configuration.Modules.Zero().EntityTypes.Role = typeof(Role);
            Configuration.Modules.Zero().EntityTypes.User = typeof(User);

            //本地化
            SaasLocalizationConfigurer.Configure(Configuration.Localization);
            //配置租户类型
            Configuration.MultiTenancy.IsEnabled = true;

            //配置授权类型
            AppRoleConfig.Configure(Configuration.Modules.Zero().RoleManagement);

            //依赖数据类型配置绑定
            Configuration.Settings.Providers.Add<AppSettingProvider>();

            // 简体中文
            Configuration.Localization.Languages.Add(new LanguageInfo("zh-Hans", "简体中文", "famfamfam-flags cn", true));
        }

        public override void Initialize()
        {
            var thisAssembly = Assembly.GetExecutingAssembly();
            // Registers this assembly's classes with the IoC container by ABP's naming
            // conventions.
            IocManager.RegisterAssemblyByConvention(thisAssembly);

            Configuration.Modules.AbpAutoMapper().Configurators.Add(cfg =>
            {
                // Adds every AutoMapper Profile found in this assembly.
                cfg.AddMaps(thisAssembly);
            });
        }

        public override void PostInitialize()
        {
            // Runs after every module has initialized, so AppTimes can be resolved from the
            // container.
            IocManager.Resolve<AppTimes>().StartupTime = Clock.Now;
        }
    }
}
