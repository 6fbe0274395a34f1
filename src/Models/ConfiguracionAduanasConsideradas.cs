/*
 * Declares an empty model class with no fields or properties.
 */
namespace Alpha.Repostock.Models
{
    public class ConfiguracionAduanasConsideradas
    {
    }
}
