/*
 * Generic result envelope passed between layers: a success flag with an optional error message,
 * paging counters, an optional sequence of T and several optional payloads such as previously
 * loaded exports and missing product codes. T is constrained to reference types only.
 */
using Alpha.Repostock.Models;

namespace Alpha.Repostock.Desktop
{
    public class Envios<T> where T : class
    {
        public int IDUsuario { get; set; }
        public bool Exito { get; set; }
        public string? Email { get; set; }
        public string? MensajeError { get; set; }
        public int PaginaActual { get; set; }
        public int RegistrosPorPagina { get; set; }
        public int TotalRegistros { get; set; }
        public int TotalPaginas { get; set; }
        public IEnumerable<T>? Lista { get; set; }
        public string? Reportes { get; set; }
        public List<ExcelDescargas>? ExportacionesYaCargadas { get; set; }
        public List<string>? ProductosInexistentesEnCtit { get; set; }
        public bool ExisteDescargaPendiente { get; set; }
        /// <summary>
        /// These non-nullable strings and configuration objects have no initializer, so they hold
        /// null until a caller assigns them.
        /// </summary>
        public string CuitPerfilPresentaciones { get; set; }
        public ConfiguracionInsumosEquivalencias InsumoEquivalencia { get; set; }
        public ConfiguracionProductoEquivalencia ProductoEquivalencia { get; set; }
        public ConfiguracionAduanasConsideradas AduanaConsiderada { get; set; }
    }
}
