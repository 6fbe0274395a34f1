/*
 * Feeds fixed sample data through each ExcelManager export in turn: two export numbers with
 * product codes, two missing product codes, then one fully filled report row. The first two calls
 * handle their own saving, while the report only lands in the in-memory package, which Main then
 * writes itself.
 */
using Alpha.Repostock.Models;
using OfficeOpenXml;

namespace Alpha.Repostock.Desktop.Example
{
    /// <summary>
    /// Runs the three exports: the two list exports ask where to save, the report is saved to the
    /// file named by the first argument.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WinForms common dialogs, such as the save windows the first two exports open, need a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            ExcelManager.ExcelExportacionesProcesadasPreviamente(new List<ExcelDescargas>
            {
                new ExcelDescargas { Exportacion = "21001EC01000123A", Codigo = "PT-100" },
                new ExcelDescargas { Exportacion = "21001EC01000124B", Codigo = "PT-200" }
            });
            ExcelManager.ExcelProductosInexistentesEnCtit(new List<string> { "PT-300", "PT-400" });
            // ExcelWorksheetReportes adds its sheet to this package through ref, so nothing
            // reaches disk until SaveAs, and args[0] throws when no argument is given.
            var package = new ExcelPackage();
            ExcelManager.ExcelWorksheetReportes(ref package, new List<Reporte>
            {
                new Reporte
                {
                    NroDespacho = "21001IC04000456C", CuitDespachante = "20-12345678-9", CuitImpoExpo = "30-87654321-0",
                    Estado = "Oficializado", Aduana = "001", FechaOficializacion = new DateTime(2021, 3, 15),
                    FechaLiberacion = new DateTime(2021, 3, 20), FechaVencimiento = new DateTime(2021, 9, 11),
                    NroItem = 1, NroSubitem = 1, CantidadDeclarada = 500m, Saldo = 320.5m, Unidad = "KG",
                    PosicionArancelaria = "3901.10.10", Origen = "BRASIL", EstadoMercaderia = "Nueva", CIF = 12500.75m,
                    Insumo = "Polietileno", Sufijos = "AA(001)"
                }
            });
            package.SaveAs(new FileInfo(args[0]));
        }
    }
}
