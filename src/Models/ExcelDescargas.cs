/*
 * Holds the two strings of one exported row, which are written under Destinacion and Producto.
 */
namespace Alpha.Repostock.Models
{
    public class ExcelDescargas
    {
        public string? Exportacion { get; set; }
        public string? Codigo { get; set; }
    }
}
