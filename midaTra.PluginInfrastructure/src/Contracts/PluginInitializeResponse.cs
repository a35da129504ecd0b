/*
 * Initialize response; adds nothing to the inherited error and result fields.
 */
using midaTra.PluginInfrastructure.Contracts.Bases;

namespace midaTra.PluginInfrastructure.Contracts
{
    public class PluginInitializeResponse : PluginContractReponseBase
    {
    }
}
