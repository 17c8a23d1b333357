/*
 * Declares the domain service that writes a configuration's new value by id and returns a
 * MgConfigureDo.
 */
using System.Threading.Tasks;
using Abp.Domain.Services;
using Saas.Dos;

namespace Mirero.SaasCore.ProcessConfs
{
    /// <summary>
    /// 配置管理领域服务
    /// </summary>
    public interface IMgConfigureManager : IDomainService
    {
        Task<MgConfigureDo> UpdateAsync(MgConfigureDo entityDo);
    }
}
