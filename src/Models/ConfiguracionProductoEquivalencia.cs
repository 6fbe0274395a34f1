/*
 * Another empty model class, with no properties or methods declared.
 */
namespace Alpha.Repostock.Models
{
    public class ConfiguracionProductoEquivalencia
    {
    }
}
