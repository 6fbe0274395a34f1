/*
 * Declares a model class that has no members and carries no data.
 */
namespace Alpha.Repostock.Models
{
    public class ConfiguracionInsumosEquivalencias
    {
    }
}
