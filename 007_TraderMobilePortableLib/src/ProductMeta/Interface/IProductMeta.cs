/*
 * Combines the modify and query contracts, adding a self-select count and a settable limit, an
 * async Init that takes file and API dependencies, and an IsInited flag.
 */
using PortableCSharpLib.WebApi;
using PortableTechnicalAnalysis.Interface;
using System.Threading.Tasks;
namespace TraderMobilePortableLib.ProductMeta.Interface
{
    public interface IProductMeta : IModifyProductMeta, IQueryProductMeta
    {

        int SelfSelectCurrentCount { get; }
        int SelfSelectLimit { get; set; }
        bool CheckIsSelfSelect(int categoryPosition);

        Task Init(IFileOperation fileOp, IApiRequest apiRequest, int timeout = 5000);

        bool IsInited { get; }

    }
}
