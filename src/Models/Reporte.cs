/*
 * Holds one row of the report sheet; its 19 properties map in order to the 19 columns from
 * Despacho to Sufijo.
 */
namespace Alpha.Repostock.Models
{
    public class Reporte
    {
        public string? NroDespacho { get; set; }
        public string? CuitDespachante { get; set; }
        public string? CuitImpoExpo { get; set; }
        public string? Estado { get; set; }
        public string? Aduana { get; set; }
        public DateTime? FechaOficializacion { get; set; }
        public DateTime? FechaLiberacion { get; set; }
        public DateTime? FechaVencimiento { get; set; }
        /// <summary>
        /// Unlike the nullable strings and dates, these ints and decimals cannot be left unset, so
        /// a row that omits them shows 0 in those cells.
        /// </summary>
        public int NroItem { get; set; }
        public int NroSubitem { get; set; }
        public decimal CantidadDeclarada { get; set; }
        public decimal Saldo { get; set; }
        public string? Unidad { get; set; }
        public string? PosicionArancelaria { get; set; }
        public string? Origen { get; set; }
        public string? EstadoMercaderia { get; set; }
        public decimal CIF { get; set; }
        public string? Insumo { get; set; }
        public string? Sufijos { get; set; }
    }
}
