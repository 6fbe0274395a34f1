/*
 * Builds Excel sheets with EPPlus from lists. Two methods each create their own in-memory package,
 * write a bold, top-bordered header in row 1 and one data row per item from row 2, autofit the
 * columns, then ask for a path through a save dialog and can open the saved file. The report
 * method instead adds a nineteen-column sheet to a package the caller supplies and returns it,
 * leaving saving to the caller. Every sheet is created through AddWorksheet.
 */
using Alpha.Repostock.Models;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Diagnostics;

namespace Alpha.Repostock.Desktop
{
    public static class ExcelManager
    {
        #region ExportacionesProcesadasPreviamente
        /// <summary>
        /// Writes Exportacion and Codigo for each item in two columns; the file is written only
        /// when the dialog returns OK, so cancelling discards the whole package.
        /// </summary>
        public static void ExcelExportacionesProcesadasPreviamente(List<ExcelDescargas> ListExportaciones)
        {
            using ExcelPackage package = new ExcelPackage();
            ExcelWorksheet excelWorksheet = AddWorksheet(package, "Procesadas previamente");
            // EPPlus rows and columns are 1-based; row 1 holds the headers, so data starts at row
            // 2.
            int row = 1;
            excelWorksheet.Cells[row, 1].Value = "Destinacion"; excelWorksheet.Cells[row, 2].Value = "Producto";
            for (int col = 1; col <= 2; col++)
            {
                excelWorksheet.Cells[row, col].Style.Font.Size = 12;
                excelWorksheet.Cells[row, col].Style.Font.Bold = true;
                excelWorksheet.Cells[row, col].Style.Border.Top.Style = ExcelBorderStyle.Hair;
                // Centering is set on the whole column, so it also applies to the data rows
                // written afterwards.
                excelWorksheet.Column(col).Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            }
            row++;
            // An empty list still yields a sheet with only the header row. Example: three items
            // fill rows 2 to 4 and leave row at 5.
            foreach (var item in ListExportaciones)
            {
                excelWorksheet.Cells[row, 1].Value = item.Exportacion;
                excelWorksheet.Cells[row, 2].Value = item.Codigo;
                row++;
            }
            // Runs after all values are in place so the widths reflect the data, not just the
            // headers.
            excelWorksheet.Cells.AutoFitColumns();
            excelWorksheet.Name = "Procesadas previamente";
            // DefaultExt makes the dialog append .xlsx when the user types a name without an
            // extension.
            using var saveFileDialog = new SaveFileDialog
            {
                DefaultExt = ".xlsx"
            };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                package.SaveAs(new FileInfo(saveFileDialog.FileName));
                // Asked only after a successful save; Yes passes the saved path to explorer.exe,
                // which opens it with the associated program.
                var dr = MessageBox.Show("¿Desea abrir el archivo?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    Process.Start("explorer.exe", saveFileDialog.FileName);
                }
            }
        }
        #endregion
        #region ExcelProductosInexistentesEnCtit
        /// <summary>
        /// Same flow as the previous export, but with a single Codigos column holding one code per
        /// row.
        /// </summary>
        public static void ExcelProductosInexistentesEnCtit(List<string> ListProductos)
        {
            using ExcelPackage package = new ExcelPackage();
            ExcelWorksheet excelWorksheet = AddWorksheet(package, "Productos Inexistentes");
            int row = 1;
            excelWorksheet.Cells[row, 1].Value = "Codigos";
            // A one-column loop keeps the header styling identical to the two-column export.
            for (int col = 1; col <= 1; col++)
            {
                excelWorksheet.Cells[row, col].Style.Font.Size = 12;
                excelWorksheet.Cells[row, col].Style.Font.Bold = true;
                excelWorksheet.Cells[row, col].Style.Border.Top.Style = ExcelBorderStyle.Hair;
                excelWorksheet.Column(col).Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
            }
            row++;
            foreach (var item in ListProductos)
            {
                // Each string is written as given, so duplicate codes produce duplicate rows.
                excelWorksheet.Cells[row, 1].Value = item;
                row++;
            }
            excelWorksheet.Cells.AutoFitColumns();
            excelWorksheet.Name = "Productos Inexistentes";
            using var saveFileDialog = new SaveFileDialog
            {
                DefaultExt = ".xlsx"
            };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                package.SaveAs(new FileInfo(saveFileDialog.FileName));
                var dr = MessageBox.Show("¿Desea abrir el archivo?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                {
                    Process.Start("explorer.exe", saveFileDialog.FileName);
                }
            }
        }
        #endregion
        #region Reportes
        /// <summary>
        /// Unlike the other exports, this neither creates nor saves a package: it adds a sheet to
        /// the caller's package and returns it for further work or saving.
        /// </summary>
        public static ExcelWorksheet ExcelWorksheetReportes(ref ExcelPackage package, List<Reporte> presentacion)
        {

            ExcelWorksheet excelWorksheet = AddWorksheet(package, "Anexo I");
            int row = 1;
            excelWorksheet.Cells[row, 1].Value = "Despacho"; excelWorksheet.Cells[row, 2].Value = "Despachante";
            excelWorksheet.Cells[row, 3].Value = "Importador"; excelWorksheet.Cells[row, 4].Value = "Estado";
            excelWorksheet.Cells[row, 5].Value = "Aduana"; excelWorksheet.Cells[row, 6].Value = "F. Oficializacion";
            excelWorksheet.Cells[row, 7].Value = "F. Liberacion"; excelWorksheet.Cells[row, 8].Value = "F. Vencimiento";
            excelWorksheet.Cells[row, 9].Value = "Item"; excelWorksheet.Cells[row, 10].Value = "SubItem";
            excelWorksheet.Cells[row, 11].Value = "Cantidad Importada"; excelWorksheet.Cells[row, 12].Value = "Saldo";
            excelWorksheet.Cells[row, 13].Value = "Unidad"; excelWorksheet.Cells[row, 14].Value = "NCM";
            excelWorksheet.Cells[row, 15].Value = "Origen"; excelWorksheet.Cells[row, 16].Value = "Estado Mercaderia";
            excelWorksheet.Cells[row, 17].Value = "CIF"; excelWorksheet.Cells[row, 18].Value = "Insumo";
            excelWorksheet.Cells[row, 19].Value = "Sufijo";
            // Only the header cells are styled here; no column-wide alignment is applied, unlike
            // the other exports.
            for (int col = 1; col <= 19; col++)
            {
                excelWorksheet.Cells[1, col].Style.Font.Size = 12;
                excelWorksheet.Cells[1, col].Style.Font.Bold = true;
                excelWorksheet.Cells[1, col].Style.Border.Top.Style = ExcelBorderStyle.Hair;
            }
            row++;
            // One row per Reporte in list order; n items occupy rows 2 through n+1.
            foreach (var item in presentacion)
            {
                excelWorksheet.Cells[row, 1].Value = item.NroDespacho;
                excelWorksheet.Cells[row, 2].Value = item.CuitDespachante;
                excelWorksheet.Cells[row, 3].Value = item.CuitImpoExpo;
                excelWorksheet.Cells[row, 4].Value = item.Estado;
                excelWorksheet.Cells[row, 5].Value = item.Aduana;
                excelWorksheet.Cells[row, 6].Value = item.FechaOficializacion;
                // The dd/MM/yyyy format only changes how date or numeric values display; a text
                // value is shown unchanged.
                excelWorksheet.Cells[row, 6].Style.Numberformat.Format = "dd/MM/yyyy";
                excelWorksheet.Cells[row, 7].Value = item.FechaLiberacion;
                excelWorksheet.Cells[row, 7].Style.Numberformat.Format = "dd/MM/yyyy";
                excelWorksheet.Cells[row, 8].Value = item.FechaVencimiento;
                excelWorksheet.Cells[row, 8].Style.Numberformat.Format = "dd/MM/yyyy";
                excelWorksheet.Cells[row, 9].Value = item.NroItem;
                excelWorksheet.Cells[row, 10].Value = item.NroSubitem;
                excelWorksheet.Cells[row, 11].Value = item.CantidadDeclarada;
                excelWorksheet.Cells[row, 12].Value = item.Saldo;
                excelWorksheet.Cells[row, 13].Value = item.Unidad;
                excelWorksheet.Cells[row, 14].Value = item.PosicionArancelaria;
                excelWorksheet.Cells[row, 15].Value = item.Origen;
                excelWorksheet.Cells[row, 16].Value = item.EstadoMercaderia;
                excelWorksheet.Cells[row, 17].Value = item.CIF;
                excelWorksheet.Cells[row, 18].Value = item.Insumo;
                excelWorksheet.Cells[row, 19].Value = item.Sufijos;
                row++;
            }
            // Autofit after filling all 19 columns so date and number widths are measured with
            // their formats.
            excelWorksheet.Cells.AutoFitColumns();
            excelWorksheet.Name = "Reporte";
            return excelWorksheet;
        }
        #endregion
        /// <summary>
        /// Single place where sheets are added, so every export names its sheet the same way;
        /// Worksheets.Add rejects a name already present in the workbook.
        /// </summary>
        private static ExcelWorksheet AddWorksheet(ExcelPackage package, string PageName)
        {
            return package.Workbook.Worksheets.Add(PageName);
        }
    }
}
