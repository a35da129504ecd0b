/*
 * Request type passed to Finalize; it carries no data fields.
 */
namespace midaTra.PluginInfrastructure.Contracts
{
    public class PluginFinalizeRequest
    {
    }
}
