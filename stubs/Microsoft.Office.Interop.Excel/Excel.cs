// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program reached through COM, which
// Mono lacks. Only the types and members that Reports.Export_Excel_module uses, shaped as in the
// interop assembly so that the code compiles; nothing here implements them.
namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        /// <summary>
        /// Typed dynamic here, unlike the interop assembly's Workbooks type.
        /// </summary>
        dynamic Workbooks { get; }
        object ActiveSheet { get; }
        bool DisplayAlerts { get; set; }
        void Quit();
    }

    public interface Workbook
    {
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local);
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface Worksheet
    {
        Range Cells { get; }
        /// <summary>
        /// A plain property here, so Range[a, b] uses Range's indexer; in the interop assembly
        /// Range itself is indexed by Cell1 and Cell2.
        /// </summary>
        Range Range { get; }
        Range Columns { get; }
    }

    public interface Range
    {
        dynamic this[object Cell1, object Cell2 = null] { get; set; }
        dynamic Font { get; }
        dynamic Interior { get; }
        object HorizontalAlignment { get; set; }
        object WrapText { get; set; }
        object ColumnWidth { get; set; }
        Range Columns { get; }
        Range EntireColumn { get; }
        Borders Borders { get; }
        object Merge(object Across);
        object AutoFit();
    }

    public interface Borders
    {
        dynamic this[XlBordersIndex Index] { get; }
        object LineStyle { get; set; }
        object Weight { get; set; }
    }

    public enum Constants { xlCenter = -4108 }

    public enum XlLineStyle { xlContinuous = 1 }

    public enum XlBorderWeight { xlThin = 2, xlMedium = -4138 }

    public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9, xlEdgeRight = 10 }

    public enum XlRgbColor { rgbRed = 255, rgbYellow = 65535, rgbLightGreen = 9498256 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }
}
