/*
 * Checks ExcelManager's exports. The report sheet is built in memory and read back cell by cell.
 * The two list exports open a save window and then a Pregunta message box, so each runs beside a
 * background xdotool script that types a temp path and presses keys there; the saved file is then
 * reopened and one column is compared with the header plus the given values.
 */
using System.Diagnostics;
using Alpha.Repostock.Models;
using OfficeOpenXml;
using Xunit;

// The dialog tests answer the one display's windows from outside, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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

            // The package goes in by ref, and the returned sheet must be the same one now stored
            // under the name "Reporte".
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
            // The second report sets only NroDespacho, NroItem and Saldo, so its unset strings and
            // dates come out as null cells while unset ints and decimals still write 0, e.g.
            // SubItem 0 and CIF 0m.
            Assert.Equal(new object?[]
            {
                "21073IC04000789D", null, null, null, null, null, null, null, 3, 0, 0m, 10m, null, null, null, null, 0m, null, null
            }, Row(sheet, 3));
            // Columns 6 to 8 hold the three dates, and each carries a day/month/year format on the
            // first data row.
            for (int col = 6; col <= 8; col++)
            {
                Assert.Equal("dd/MM/yyyy", sheet.Cells[2, col].Style.Numberformat.Format);
            }
        }

        [Fact]
        public void ExcelExportacionesProcesadasPreviamente_SavesTheChosenFileAndOpensIt()
        {
            var file = TempXlsx();

            // The script waits for the save window, types the temp path with a 20 ms key delay,
            // presses Return, then presses space in the Pregunta box; the export call does not
            // return until these windows close.
            Answering(Answer("Save.As", "type --delay 20 " + file) + "; xdotool key Return; " + Answer("Pregunta", "key space"), () =>
                ExcelManager.ExcelExportacionesProcesadasPreviamente(new List<ExcelDescargas>
                {
                    new ExcelDescargas { Exportacion = "21001EC01000123A", Codigo = "PT-100" },
                    new ExcelDescargas { Exportacion = "21001EC01000124B", Codigo = "PT-200" }
                }));

            Assert.Equal(new[] { "Destinacion", "21001EC01000123A", "21001EC01000124B" }, Column(file, "Procesadas previamente", 1));
            Assert.Equal(new[] { "Producto", "PT-100", "PT-200" }, Column(file, "Procesadas previamente", 2));
        }

        [Fact]
        public void ExcelProductosInexistentesEnCtit_SavesTheCodesUnderTheHeader()
        {
            var file = TempXlsx();

            Answering(Answer("Save.As", "type --delay 20 " + file) + "; xdotool key Return; " + Answer("Pregunta", "key space"), () =>
                ExcelManager.ExcelProductosInexistentesEnCtit(new List<string> { "PT-300", "PT-400" }));

            Assert.Equal(new[] { "Codigos", "PT-300", "PT-400" }, Column(file, "Productos Inexistentes", 1));
        }

        [Fact]
        public void DialogExports_CancelWritesNothing_EmptyListWritesOnlyTheHeader()
        {
            var cancelled = TempXlsx();
            // Escape closes the save window and no Pregunta window is awaited, so the export must
            // return without writing the file.
            Answering(Answer("Save.As", "type --delay 20 " + cancelled) + "; xdotool key Escape", () =>
                ExcelManager.ExcelProductosInexistentesEnCtit(new List<string> { "PT-300" }));
            Assert.False(File.Exists(cancelled));

            var empty = TempXlsx();
            // Tab moves focus to the Pregunta box's next button before space presses it; an empty
            // list still gives a saved file whose sheet holds only the header row.
            Answering(Answer("Save.As", "type --delay 20 " + empty) + "; xdotool key Return; " + Answer("Pregunta", "key Tab space"), () =>
                ExcelManager.ExcelExportacionesProcesadasPreviamente(new List<ExcelDescargas>()));
            Assert.Equal(new[] { "Destinacion" }, Column(empty, "Procesadas previamente", 1));
            Assert.Equal(new[] { "Producto" }, Column(empty, "Procesadas previamente", 2));
        }

        /// <summary>
        /// Starts the key script first, because export() does not return while its modal windows
        /// are open, then requires exit code 0, which timeout does not give when a window fails to
        /// appear within 60 seconds.
        /// </summary>
        private static void Answering(string xdotool, Action export)
        {
            using var answer = Process.Start(new ProcessStartInfo("sh", "-c \"" + xdotool + "\"") { UseShellExecute = false });
            export();
            // Mono hides a closed dialog's window only when messages are next handled; until then the next test would find it.
            Application.DoEvents();
            answer.WaitForExit();
            Assert.Equal(0, answer.ExitCode);
        }

        // Retries the search, as xdotool dies when a window closes while it looks. Space, not Return, answers
        // "Pregunta": Mono stops passing keys to later windows once a message box closes on Return.
        private static string Answer(string window, string command) =>
            "timeout 60 sh -c 'until xdotool search --onlyvisible --name " + window + " windowfocus --sync " + command + "; do sleep 0.2; done'";

        /// <summary>
        /// A fresh GUID name means the file cannot exist beforehand, which the File.Exists check
        /// after a cancel relies on.
        /// </summary>
        private static string TempXlsx() => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");

        /// <summary>
        /// Reads columns 1 to 19, one for each header of the report sheet, with null for empty
        /// cells.
        /// </summary>
        private static object?[] Row(ExcelWorksheet sheet, int row) =>
            Enumerable.Range(1, 19).Select(col => sheet.Cells[row, col].Value).ToArray();

        /// <summary>
        /// Reopens the saved file and reads every row up to the sheet's last used one as displayed
        /// text; after an empty export, that is the header alone.
        /// </summary>
        private static string[] Column(string file, string sheetName, int col)
        {
            using var package = new ExcelPackage(new FileInfo(file));
            var sheet = package.Workbook.Worksheets[sheetName];
            return Enumerable.Range(1, sheet.Dimension.End.Row).Select(row => sheet.Cells[row, col].Text).ToArray();
        }
    }
}
