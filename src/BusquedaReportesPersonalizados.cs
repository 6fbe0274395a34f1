/*
 * String-only filter bag; both FechaOficializacion bounds are nullable, so either end of that
 * range may be left unset.
 */
namespace Alpha.Repostock.Desktop
{
    public class BusquedaReportesPersonalizados
    {
        public string IDUsuario { get; set; } 
        public string Importacion { get; set; } 
        public string Insumo { get; set; } 
        public string? FechaOficializacionDesde { get; set; } 
        public string? FechaOficializacionHasta { get; set; } 
    }
}
