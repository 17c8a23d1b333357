using Abp.Domain.Services;

namespace Saas.Domain.Services
{
    /// <summary>
    /// 领域服务基类
    /// </summary>
    public abstract class SaasDomainServiceBase : DomainService
    {
    }
}
