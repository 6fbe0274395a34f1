using Alpha.Repostock.Models;
using OfficeOpenXml;
using Xunit;

namespace Alpha.Repostock.Desktop.Tests
{
    public class ExcelManagerTests
    {
        [Fact]
        public void ExcelWorksheetReportes_AddsReporteSheetWithHeadersAndRows()
        {
            var package = new ExcelPackage();
            var reportes = new List<Reporte>
            {
                new Reporte
                {
                    NroDespacho = "21001IC04000456C", CuitDespachante = "20-12345678-9", CuitImpoExpo = "30-87654321-0",
                    Estado = "Oficializado", Aduana = "001", FechaOficializacion = new DateTime(2021, 3, 15),
                    FechaLiberacion = new DateTime(2021, 3, 20), FechaVencimiento = new DateTime(2021, 9, 11),
                    NroItem = 1, NroSubitem = 2, CantidadDeclarada = 500m, Saldo = 320.5m, Unidad = "KG",
                    PosicionArancelaria = "3901.10.10", Origen = "BRASIL", EstadoMercaderia = "Nueva", CIF = 12500.75m,
                    Insumo = "Polietileno", Sufijos = "AA(001)"
                },
                new Reporte { NroDespacho = "21073IC04000789D", NroItem = 3, Saldo = 10m }
            };

            var sheet = ExcelManager.ExcelWorksheetReportes(ref package, reportes);

            Assert.Same(sheet, package.Workbook.Worksheets["Reporte"]);
            Assert.Equal(new object?[]
            {
                "Despacho", "Despachante", "Importador", "Estado", "Aduana", "F. Oficializacion", "F. Liberacion",
                "F. Vencimiento", "Item", "SubItem", "Cantidad Importada", "Saldo", "Unidad", "NCM", "Origen",
                "Estado Mercaderia", "CIF", "Insumo", "Sufijo"
            }, Row(sheet, 1));
            Assert.Equal(new object?[]
            {
                "21001IC04000456C", "20-12345678-9", "30-87654321-0", "Oficializado", "001", new DateTime(2021, 3, 15),
                new DateTime(2021, 3, 20), new DateTime(2021, 9, 11), 1, 2, 500m, 320.5m, "KG", "3901.10.10", "BRASIL",
                "Nueva", 12500.75m, "Polietileno", "AA(001)"
            }, Row(sheet, 2));
            Assert.Equal(new object?[]
            {
                "21073IC04000789D", null, null, null, null, null, null, null, 3, 0, 0m, 10m, null, null, null, null, 0m, null, null
            }, Row(sheet, 3));
            for (int col = 6; col <= 8; col++)
            {
                Assert.Equal("dd/MM/yyyy", sheet.Cells[2, col].Style.Numberformat.Format);
            }
        }

        private static object?[] Row(ExcelWorksheet sheet, int row) =>
            Enumerable.Range(1, 19).Select(col => sheet.Cells[row, col].Value).ToArray();

        private static string[] Column(string file, string sheetName, int col)
        {
            using var package = new ExcelPackage(new FileInfo(file));
            var sheet = package.Workbook.Worksheets[sheetName];
            return Enumerable.Range(1, sheet.Dimension.End.Row).Select(row => sheet.Cells[row, col].Text).ToArray();
        }
    }
}
