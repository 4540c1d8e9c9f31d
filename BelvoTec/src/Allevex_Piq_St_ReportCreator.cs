/*
 * Writes a device service report as a SpreadsheetML 2003 XML workbook that Excel can open. The
 * workbook has six worksheets: general information, device data, fault monitoring, event log, life
 * cycle data and device configuration. CreateReport is the only public entry point and sets the
 * call order. It writes the workbook header and styles, then a worksheet header, rows and a footer
 * for each sheet, and finally closes the workbook element. Row helpers share the instance field
 * _RowNr, which numbers rows within the current worksheet. Each section method turns raw fields
 * from the service data, configuration and event log into label/value text rows, formatting scaled
 * integers, hex codes and enum values.
 */
using System;
using System.Xml;
using DalreNex;

namespace BelvoTec
{
  /// <summary>
  /// Holds per-report state in _RowNr. Two reports written interleaved through one instance would
  /// share one row counter and get wrong row indexes.
  /// </summary>
  public class Allevex_Piq_St_ReportCreator
  {
    /// <summary>
    /// These style IDs are written as ss:ID in the Styles block and referenced by each cell's
    /// ss:StyleID. A changed value must still match in both places, or Excel cannot resolve the
    /// cell style.
    /// </summary>
    private const string _XmlStyleDefault = "s50";
    private const string _XmlStyleBlockHeader = "s51";
    private const string _XmlStyleBlockText = "s52";
    private const string _XmlStyleBlockData = "s53";
    /// <summary>
    /// WriteExcelBlockData uses this array to tell style markers apart from cell text. Any argument
    /// equal to one of these four strings switches the style and is never written as a cell.
    /// </summary>
    private string[] _XmlStylesArray = { _XmlStyleDefault, _XmlStyleBlockHeader, _XmlStyleBlockText, _XmlStyleBlockData };
    /// <summary>
    /// Fixed separators keep numbers like "+23.5" using a dot whatever the current culture is. With
    /// a comma-decimal culture the default formatting would give "+23,5".
    /// </summary>
    private System.Globalization.NumberFormatInfo _Nfi = new System.Globalization.NumberFormatInfo() { NumberDecimalSeparator = ".", NumberGroupSeparator = "," };
    /// <summary>
    /// Holds the 1-based index of the last row written in the current worksheet.
    /// WriteExcelWorksheetHeader resets it to 0, and each row helper increments it before writing.
    /// </summary>
    private ushort _RowNr = 0;

    /// <summary>
    /// Opens the Workbook root element and writes document properties, workbook window settings and
    /// every style the rows use. It leaves Workbook open, so WriteExcelFileFooter must be called
    /// once after all worksheets to close it.
    /// </summary>
    private void WriteExcelFileHeader(ref System.Xml.XmlTextWriter xmlTextWriter)
    {
      // The XML declaration is emitted as a processing instruction named "xml". The
      // mso-application instruction tells Windows and Excel to open the file as a spreadsheet
      // instead of plain XML.
      xmlTextWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
      xmlTextWriter.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
      // Workbook stays open until WriteExcelFileFooter. Every worksheet written later nests inside
      // it.
      xmlTextWriter.WriteStartElement("Workbook");
      xmlTextWriter.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:spreadsheet");
      // Declares the o, x, ss and html prefixes on the root. The later attribute calls that pass
      // "ss" or "x" as prefix with a null namespace resolve against these declarations.
      xmlTextWriter.WriteAttributeString("xmlns", "o", null, "urn:schemas-microsoft-com:office:office");
      xmlTextWriter.WriteAttributeString("xmlns", "x", null, "urn:schemas-microsoft-com:office:excel");
      xmlTextWriter.WriteAttributeString("xmlns", "ss", null, "urn:schemas-microsoft-com:office:spreadsheet");
      xmlTextWriter.WriteAttributeString("xmlns", "html", null, "http://www.w3.org/TR/REC-html40");
      // Author and LastAuthor come from the logged-in user name. Created uses the "u" sortable
      // pattern on local time, for example "2024-01-02 03:04:05Z".
      xmlTextWriter.WriteStartElement("DocumentProperties");
      xmlTextWriter.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:office");
      xmlTextWriter.WriteElementString("Author", System.Environment.UserName);
      xmlTextWriter.WriteElementString("LastAuthor", System.Environment.UserName);
      xmlTextWriter.WriteElementString("Created", System.DateTime.Now.ToString("u"));
      xmlTextWriter.WriteElementString("Version", "1.00");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("OfficeDocumentSettings");
      xmlTextWriter.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:office");
      xmlTextWriter.WriteElementString("AllowPNG", null);
      xmlTextWriter.WriteEndElement();
      // Fixed window geometry and protection flags for the workbook. These are constant literals
      // and do not depend on any report data.
      xmlTextWriter.WriteStartElement("ExcelWorkbook");
      xmlTextWriter.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:excel");
      xmlTextWriter.WriteElementString("WindowHeight", "13935");
      xmlTextWriter.WriteElementString("WindowWidth", "28800");
      xmlTextWriter.WriteElementString("WindowTopX", "32767");
      xmlTextWriter.WriteElementString("WindowTopY", "32767");
      xmlTextWriter.WriteElementString("ProtectStructure", "False");
      xmlTextWriter.WriteElementString("ProtectWindows", "False");
      xmlTextWriter.WriteEndElement();
      // The Styles element holds the base "Default" style and the four custom styles, each
      // separated by an XML comment naming it.
      xmlTextWriter.WriteStartElement("Styles");
      // The style with ID "Default" is the workbook base: Calibri 11, black, bottom-aligned with
      // wrapping. The custom styles override parts of it.
      xmlTextWriter.WriteStartElement("Style");
      xmlTextWriter.WriteAttributeString("ss", "ID", null, "Default");
      xmlTextWriter.WriteAttributeString("ss", "Name", null, "Normal");
      xmlTextWriter.WriteStartElement("Alignment");
      xmlTextWriter.WriteAttributeString("ss", "Vertical", null, "Bottom");
      xmlTextWriter.WriteAttributeString("ss", "WrapText", null, "1");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteElementString("Borders", null);
      xmlTextWriter.WriteStartElement("Font");
      xmlTextWriter.WriteAttributeString("ss", "FontName", null, "Calibri");
      xmlTextWriter.WriteAttributeString("x", "Family", null, "Swiss");
      xmlTextWriter.WriteAttributeString("ss", "Size", null, "11");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#000000");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteElementString("Interior", null);
      xmlTextWriter.WriteElementString("NumberFormat", null);
      xmlTextWriter.WriteElementString("Protection", null);
      xmlTextWriter.WriteEndElement();
      // WriteComment puts a literal XML comment into the output file. It only helps readers of the
      // raw XML and does not change the spreadsheet.
      xmlTextWriter.WriteComment(" STYLE -> DEFAULT ");
      // s50 is the plain cell style: Consolas, vertically centred, no borders or fill. The "@"
      // number format makes Excel treat values as text.
      xmlTextWriter.WriteStartElement("Style");
      xmlTextWriter.WriteAttributeString("ss", "ID", null, _XmlStyleDefault);
      xmlTextWriter.WriteStartElement("Alignment");
      xmlTextWriter.WriteAttributeString("ss", "Vertical", null, "Center");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Font");
      xmlTextWriter.WriteAttributeString("ss", "FontName", null, "Consolas");
      xmlTextWriter.WriteAttributeString("x", "Family", null, "Modern");
      xmlTextWriter.WriteAttributeString("ss", "Size", null, "11");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("NumberFormat");
      xmlTextWriter.WriteAttributeString("ss", "Format", null, "@");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteComment(" STYLE -> BLOCK-HEADER ");
      // s51 is used only by WriteExcelBlockHeader. It has a grey fill with bold white text and a
      // grey weight-2 border on all four sides.
      xmlTextWriter.WriteStartElement("Style");
      xmlTextWriter.WriteAttributeString("ss", "ID", null, _XmlStyleBlockHeader);
      xmlTextWriter.WriteStartElement("Alignment");
      xmlTextWriter.WriteAttributeString("ss", "Vertical", null, "Center");
      xmlTextWriter.WriteAttributeString("ss", "WrapText", null, "1");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Borders");
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Bottom");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Left");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Right");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Top");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Interior");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteAttributeString("ss", "Pattern", null, "Solid");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Font");
      xmlTextWriter.WriteAttributeString("ss", "FontName", null, "Consolas");
      xmlTextWriter.WriteAttributeString("x", "Family", null, "Modern");
      xmlTextWriter.WriteAttributeString("ss", "Size", null, "11");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#FFFFFF");
      xmlTextWriter.WriteAttributeString("ss", "Bold", null, "1");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("NumberFormat");
      xmlTextWriter.WriteAttributeString("ss", "Format", null, "@");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteComment(" STYLE -> BLOCK-TEXT ");
      // s52 is the label style: light grey fill, dark grey regular text and the same four grey
      // borders. Section methods put it before the caption in each row.
      xmlTextWriter.WriteStartElement("Style");
      xmlTextWriter.WriteAttributeString("ss", "ID", null, _XmlStyleBlockText);
      xmlTextWriter.WriteStartElement("Alignment");
      xmlTextWriter.WriteAttributeString("ss", "Vertical", null, "Center");
      xmlTextWriter.WriteAttributeString("ss", "WrapText", null, "1");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Borders");
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Bottom");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Left");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Right");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Top");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Font");
      xmlTextWriter.WriteAttributeString("ss", "FontName", null, "Consolas");
      xmlTextWriter.WriteAttributeString("x", "Family", null, "Modern");
      xmlTextWriter.WriteAttributeString("ss", "Size", null, "11");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#333333");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Interior");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#F2F2F2");
      xmlTextWriter.WriteAttributeString("ss", "Pattern", null, "Solid");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("NumberFormat");
      xmlTextWriter.WriteAttributeString("ss", "Format", null, "@");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteComment(" STYLE -> BLOCK-DATA ");
      // s53 is the value style. It has the same borders as s52 but bold text and no Interior
      // element, so the cell keeps no fill.
      xmlTextWriter.WriteStartElement("Style");
      xmlTextWriter.WriteAttributeString("ss", "ID", null, _XmlStyleBlockData);
      xmlTextWriter.WriteStartElement("Alignment");
      xmlTextWriter.WriteAttributeString("ss", "Vertical", null, "Center");
      xmlTextWriter.WriteAttributeString("ss", "WrapText", null, "1");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Borders");
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Bottom");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Left");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Right");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Border");
      xmlTextWriter.WriteAttributeString("ss", "Position", null, "Top");
      xmlTextWriter.WriteAttributeString("ss", "LineStyle", null, "Continuous");
      xmlTextWriter.WriteAttributeString("ss", "Weight", null, "2");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#808080");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("Font");
      xmlTextWriter.WriteAttributeString("ss", "FontName", null, "Consolas");
      xmlTextWriter.WriteAttributeString("x", "Family", null, "Modern");
      xmlTextWriter.WriteAttributeString("ss", "Size", null, "11");
      xmlTextWriter.WriteAttributeString("ss", "Color", null, "#333333");
      xmlTextWriter.WriteAttributeString("ss", "Bold", null, "1");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteStartElement("NumberFormat");
      xmlTextWriter.WriteAttributeString("ss", "Format", null, "@");
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteEndElement();
      // This closes Styles only. Workbook is still open for the worksheets that follow.
      xmlTextWriter.WriteEndElement();
    }

    /// <summary>
    /// Closes the single element left open by WriteExcelFileHeader, the Workbook root. It must come
    /// after the last WriteExcelWorksheetFooter, or the worksheet elements would be closed in the
    /// wrong order.
    /// </summary>
    private void WriteExcelFileFooter(ref System.Xml.XmlTextWriter xmlTextWriter)
    {
      xmlTextWriter.WriteEndElement();
    }

    /// <summary>
    /// Opens Worksheet and Table and writes one Column element per entry in columnWidth. Both
    /// elements stay open for the rows. For example, widths (300, 300) give two columns of width
    /// 300, and any further columns use DefaultColumnWidth.
    /// </summary>
    private void WriteExcelWorksheetHeader(ref System.Xml.XmlTextWriter xmlTextWriter, string name, uint rows, uint columns, params int[] columnWidth)
    {
      xmlTextWriter.WriteStartElement("Worksheet");
      xmlTextWriter.WriteAttributeString("ss", "Name", null, name);
      xmlTextWriter.WriteStartElement("Table");
      // ExpandedColumnCount and ExpandedRowCount set the table size Excel expects. CreateReport
      // always passes 250 rows and 100 columns, so a sheet must not exceed 250 rows.
      xmlTextWriter.WriteAttributeString("ss", "ExpandedColumnCount", null, columns.ToString());
      xmlTextWriter.WriteAttributeString("ss", "ExpandedRowCount", null, rows.ToString());
      xmlTextWriter.WriteAttributeString("x", "FullColumns", null, "1");
      xmlTextWriter.WriteAttributeString("x", "FullRows", null, "1");
      xmlTextWriter.WriteAttributeString("ss", "DefaultColumnWidth", null, "100");
      xmlTextWriter.WriteAttributeString("ss", "DefaultColumnHeight", null, "20");
      // Column elements must come before any Row inside Table. That is why they are written here,
      // before any row helper runs.
      for (ushort c = 0; c < columnWidth.Length; c++)
      {
        xmlTextWriter.WriteStartElement("Column");
        xmlTextWriter.WriteAttributeString("ss", "AutoFitWidth", null, "0");
        xmlTextWriter.WriteAttributeString("ss", "Width", null, columnWidth[c].ToString());
        xmlTextWriter.WriteEndElement();
      }
      // Restarting the count here makes the first row of every worksheet get index 1.
      _RowNr = 0;
    }

    /// <summary>
    /// Closes Table first and then Worksheet, matching the two elements opened by
    /// WriteExcelWorksheetHeader.
    /// </summary>
    private void WriteExcelWorksheetFooter(ref System.Xml.XmlTextWriter xmlTextWriter)
    {
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteEndElement();
    }

    /// <summary>
    /// Writes one row holding a single merged title cell in style s51. mergeColumns is the number
    /// of extra cells the title spans to its right.
    /// </summary>
    private void WriteExcelBlockHeader(ref System.Xml.XmlTextWriter xmlTextWriter, string headerText, int mergeColumns)
    {
      // Incrementing before writing makes the row's ss:Index equal to the new _RowNr, for example
      // 1 for the first row of a sheet.
      _RowNr++;
      string xmlStyle = _XmlStyleBlockHeader;
      ushort rows = 1;
      //BEGIN ROW
      xmlTextWriter.WriteStartElement("Row");
      xmlTextWriter.WriteAttributeString("ss", "AutoFitHeight", null, "1");
      xmlTextWriter.WriteAttributeString("ss", "Index", null, _RowNr.ToString());
      // rows is fixed at 1, so the height is always 18 × 1 = 18.
      xmlTextWriter.WriteAttributeString("ss", "Height", null, (18 * rows).ToString());
      headerText.Replace("\n", "&#10;");
      // header
      xmlTextWriter.WriteStartElement("Cell");
      xmlTextWriter.WriteAttributeString("ss", "Index", null, "1");
      // MergeAcross counts additional cells. A value of 1 spans columns 1–2 and a value of 4 spans
      // columns 1–5.
      xmlTextWriter.WriteAttributeString("ss", "MergeAcross", null, mergeColumns.ToString());
      xmlTextWriter.WriteAttributeString("ss", "StyleID", null, xmlStyle);
      xmlTextWriter.WriteStartElement("Data");
      xmlTextWriter.WriteAttributeString("ss", "Type", null, "String");
      // WriteString escapes XML special characters such as "<" and "&" in the header text.
      xmlTextWriter.WriteString(headerText);
      xmlTextWriter.WriteEndElement();
      xmlTextWriter.WriteEndElement();
      //END ROW
      xmlTextWriter.WriteEndElement();
    }

    /// <summary>
    /// Writes one row from a mixed list of style markers and cell texts. A marker sets the style
    /// for the cells after it, and each non-marker argument becomes the next cell. With no
    /// arguments it writes an empty Row, which CreateReport uses as a blank line.
    /// </summary>
    private void WriteExcelBlockData(ref System.Xml.XmlTextWriter xmlTextWriter, params string[] arguments)
    {
      _RowNr++;
      // Cells written before any marker use s50.
      string xmlStyle = _XmlStyleDefault;
      // BEGIN ROW
      xmlTextWriter.WriteStartElement("Row");
      xmlTextWriter.WriteAttributeString("ss", "AutoFitHeight", null, "1");
      xmlTextWriter.WriteAttributeString("ss", "Index", null, _RowNr.ToString());
      // Counts only the cells actually written, so a cell's ss:Index skips over marker arguments.
      int columnNr = 0;
      for (ushort i = 0; i < arguments.Length; i++)
      {
        // Example: for (s52, "Date", s53, "01-02-2024"), s52 sets the style, "Date" becomes cell 1
        // in s52, s53 switches the style, and "01-02-2024" becomes cell 2 in s53. Text equal to a
        // style ID would be taken as a marker.
        if (Array.IndexOf(_XmlStylesArray, arguments[i]) >= 0)
        {
          xmlStyle = arguments[i];
          continue;
        }
        // The column number starts at 1 for the first real cell.
        columnNr++;
        string cellData = arguments[i];
        cellData.Replace("\n", "&#10;");
        xmlTextWriter.WriteStartElement("Cell");
        xmlTextWriter.WriteAttributeString("ss", "Index", null, columnNr.ToString());
        xmlTextWriter.WriteAttributeString("ss", "StyleID", null, xmlStyle);
        xmlTextWriter.WriteStartElement("Data");
        xmlTextWriter.WriteAttributeString("ss", "Type", null, "String");
        xmlTextWriter.WriteString(cellData);
        xmlTextWriter.WriteEndElement();
        xmlTextWriter.WriteEndElement();
      }
      // END ROW
      xmlTextWriter.WriteEndElement();
    }

    /// <summary>
    /// Fills the first rows of the "General Information" sheet: a title spanning two columns, then
    /// the application name, report date, report time and user name.
    /// </summary>
    private void WriteGeneralInformation(ref System.Xml.XmlTextWriter xmlTextWriter)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Torrobex Report File", 1);
      // Each row follows the same pattern: label cell in s52, then value cell in s53. The section
      // methods below reuse it.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Application", _XmlStyleBlockData, "PulseIQ™ Service Tool");
      // Reading the clock once makes the Date and Time rows describe the same instant.
      DateTime localTime = DateTime.Now;
      // The date uses month-day-year order, for example "01-02-2024". The time on the next row is
      // 24-hour, for example "13:05:09".
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Date", _XmlStyleBlockData, localTime.ToString("MM-dd-yyyy"));
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Time", _XmlStyleBlockData, localTime.ToString("HH:mm:ss"));
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Author", _XmlStyleBlockData, System.Environment.UserName);
    }

    /// <summary>
    /// Writes the device identity block. The three text fields are written as given, and the
    /// attribute word goes through hex formatting.
    /// </summary>
    private void WriteDeviceCharasteristics(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Device Characteristics", 1);
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Model Number", _XmlStyleBlockData, serviceData.device_modelNumber);
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Order Number", _XmlStyleBlockData, serviceData.device_orderNumber);
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Date Code", _XmlStyleBlockData, serviceData.device_dateCode);
      // "X4" gives at least four uppercase hex digits in brackets, for example 0x1A → "[001A]".
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Model Attributes", _XmlStyleBlockData, "[" + serviceData.device_modelAttributes.ToString("X4") + "]");
    }

    /// <summary>
    /// Writes firmware version, build time and a checksum row that compares the current checksum
    /// with the stored one.
    /// </summary>
    private void WriteFirmwareCharasteristics(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Firmware Characteristics", 1);
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Firmware Version", _XmlStyleBlockData, serviceData.firmware_version);
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Firmware Build Time", _XmlStyleBlockData, serviceData.firmware_buildTime);
      // When the two match, one value is shown, for example "[BEEF]". When they differ, both are
      // shown, for example "[BEEF] != [BEE0]", so a mismatch is visible in the sheet.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Firmware Checksum", _XmlStyleBlockData,
        (serviceData.firmware_checksumCurrent == serviceData.firmware_checksumStored) ?
        "[" + serviceData.firmware_checksumCurrent.ToString("X4") + "]" :
        "[" + serviceData.firmware_checksumCurrent.ToString("X4") + "] != [" + serviceData.firmware_checksumStored.ToString("X4") + "]");
    }

    /// <summary>
    /// Converts scaled integer readings into readable units for the "Device Data" sheet.
    /// </summary>
    private void WriteSystemData(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "System Data", 1);
      // Milliseconds become h:mm:ss.fff with hours unbounded. For example, 3,723,456 ms gives 1 h,
      // (62 % 60) = 2 min, (3723 % 60) = 3 s and 456 ms, shown as "1:02:03.456".
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Current Run Time", _XmlStyleBlockData,
        (serviceData.system_localTime_Ms / 3600000UL).ToString() + ":" + ((serviceData.system_localTime_Ms / 60000UL) % 60UL).ToString("D2") +
        ":" + ((serviceData.system_localTime_Ms / 1000UL) % 60UL).ToString("D2") + "." + (serviceData.system_localTime_Ms % 1000UL).ToString("D3"));
      // The raw value is in tenths of a degree: 235 → "+23.5 °C" and -50 → "-5.0 °C". Zero takes
      // the first format section and shows "+0.0 °C".
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Current Temperature", _XmlStyleBlockData, string.Format(_Nfi, "{0:+0.0;-0.0} °C", ((double)serviceData.system_temperature_tc / 10.0)));
      // Millivolts are divided by 1000 with three decimals, for example 3300 → "+3.300 V".
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Current Voltage", _XmlStyleBlockData, string.Format(_Nfi, "{0:+0.000;-0.000} V", ((double)serviceData.system_voltage_mV / 1000.0)));
      // Status words are shown as eight uppercase hex digits in brackets, for example 5 →
      // "[00000005]".
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Boot Failure Code", _XmlStyleBlockData, "[" + serviceData.system_bootFailureCode.ToString("X8") + "]");
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "System Status Code", _XmlStyleBlockData, "[" + serviceData.system_systemStatusCode.ToString("X8") + "]");
    }

    /// <summary>
    /// Writes lifetime counters for the "Life Cycle Data" sheet. The total operating time is split
    /// into days, hours, minutes and seconds.
    /// </summary>
    private void WriteLifeCycleData(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Life Cycle Data", 1);
      // Seconds become d:hh:mm:ss. For example, 90061 s gives 90061 / 86400 = 1 day, 3661 / 3600 =
      // 1 h, 61 / 60 = 1 min and 1 s, shown as "1:01:01:01".
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Total Operating Time", _XmlStyleBlockData,
        (serviceData.lifeCycle_operatingTime_sec / (24 * 3600)) + ":" + ((serviceData.lifeCycle_operatingTime_sec % (24 * 3600)) / 3600).ToString("D2") +
        ":" + ((serviceData.lifeCycle_operatingTime_sec % 3600) / 60).ToString("D2") +
        ":" + (serviceData.lifeCycle_operatingTime_sec % 60).ToString("D2"));
      // Counters are written in plain decimal. The rotation total gets a " ROT" suffix.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Total Circular Distance", _XmlStyleBlockData, serviceData.lifeCycle_circularDistance_rot.ToString() + " ROT");
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Nr of System Boots", _XmlStyleBlockData, serviceData.lifeCycle_nrOfSystemBoots.ToString());
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Nr of Electronic Faults", _XmlStyleBlockData, serviceData.lifeCycle_nrOfElectronicFaults.ToString());
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Nr of Temperature Faults", _XmlStyleBlockData, serviceData.lifeCycle_nrOfTemperatureFaults.ToString());
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Nr of Cable Faults", _XmlStyleBlockData, serviceData.lifeCycle_nrOfCableFaults.ToString());
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Nr of Coupling Slip Faults", _XmlStyleBlockData, serviceData.lifeCycle_nrOfCouplingSlipFaults.ToString());
    }

    /// <summary>
    /// Turns encoder configuration enums into fixed text through chained conditional expressions.
    /// Any value not matched by a branch falls through to "OUT OF RANGE". A new enum member must be
    /// added to the chain or it will print that way.
    /// </summary>
    private void WriteDeviceConfiguration(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData, ref Allevex_Piq_Dio_DeviceData.DeviceConfiguration deviceConfiguration)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Device Configuration", 1);
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Pulses per Revolution", _XmlStyleBlockData, serviceData.encoder_pulsesPerRevolution.ToString());
      // Checks Undefined, active-high and active-low in that order. The same three-way pattern is
      // used for phasing, ABZ voltage and fault voltage.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Z-Polarity", _XmlStyleBlockData, ((serviceData.encoder_zPolarity == Allevex_Piq_Dio_DeviceData.ZPolarity.Undefined) ? "UNDEFINED" : ((serviceData.encoder_zPolarity == Allevex_Piq_Dio_DeviceData.ZPolarity.StandardActiveHigh) ? "STANDARD HIGH" : ((serviceData.encoder_zPolarity == Allevex_Piq_Dio_DeviceData.ZPolarity.InvertedActiveLow) ? "INVERTED LOW" : "OUT OF RANGE"))));
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Phasing (from clamp or shaft end)", _XmlStyleBlockData, ((serviceData.encoder_phasing == Allevex_Piq_Dio_DeviceData.Phasing.Undefined) ? "UNDEFINED" : ((serviceData.encoder_phasing == Allevex_Piq_Dio_DeviceData.Phasing.AleadingB) ? "A LEADING B" : ((serviceData.encoder_phasing == Allevex_Piq_Dio_DeviceData.Phasing.BleadingA) ? "B LEADING A" : "OUT OF RANGE"))));
      // The Z-Index row groups gating values by width: the four A/B-combination gatings give 90,
      // the four single-channel-level gatings give 180, and the two channel-only gatings give 360
      // electrical degrees.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Z-Index", _XmlStyleBlockData, ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.Undefined) ? "UNDEFINED" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_00) ? "90 ELECTRICAL DEGREES" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_01) ? "90 ELECTRICAL DEGREES" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_10) ? "90 ELECTRICAL DEGREES" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_11) ? "90 ELECTRICAL DEGREES" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatA_0) ? "180 ELECTRICAL DEGREES" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatA_1) ? "180 ELECTRICAL DEGREES" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatB_0) ? "180 ELECTRICAL DEGREES" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatB_1) ? "180 ELECTRICAL DEGREES" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatA) ? "360 ELECTRICAL DEGREES" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatB) ? "360 ELECTRICAL DEGREES" : "OUT OF RANGE"))))))))))));
      // The Z-Gating row reads the same field as the Z-Index row but names each gating separately.
      // Both rows must be updated together when ZGating changes.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Z-Gating", _XmlStyleBlockData, ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.Undefined) ? "UNDEFINED" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_00) ? "Z AT AB IS 00" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_01) ? "Z AT AB IS 01" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_10) ? "Z AT AB IS 10" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatAB_11) ? "Z AT AB IS 11" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatA_0) ? "Z AT A IS 0" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatA_1) ? "Z AT A IS 1" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatB_0) ? "Z AT B IS 0" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatB_1) ? "Z AT B IS 1" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatA) ? "Z AT A" : ((serviceData.encoder_zGating == Allevex_Piq_Dio_DeviceData.ZGating.ZatB) ? "Z AT B" : "OUT OF RANGE"))))))))))));
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "ABZ Signal Voltage", _XmlStyleBlockData, ((serviceData.encoder_abzVoltage == Allevex_Piq_Dio_DeviceData.AbzVoltage.Undefined) ? "UNDEFINED" : ((serviceData.encoder_abzVoltage == Allevex_Piq_Dio_DeviceData.AbzVoltage.Ttl) ? "TTL" : ((serviceData.encoder_abzVoltage == Allevex_Piq_Dio_DeviceData.AbzVoltage.Htl) ? "HTL" : "OUT OF RANGE"))));
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Fault Signal Voltage", _XmlStyleBlockData, ((serviceData.encoder_faultVoltage == Allevex_Piq_Dio_DeviceData.FaultVoltage.Undefined) ? "UNDEFINED" : ((serviceData.encoder_faultVoltage == Allevex_Piq_Dio_DeviceData.FaultVoltage.Ttl) ? "TTL" : ((serviceData.encoder_faultVoltage == Allevex_Piq_Dio_DeviceData.FaultVoltage.Htl) ? "HTL" : "OUT OF RANGE"))));
      // The configuration value is concatenated straight into the brackets, so its own string
      // conversion decides how it is shown.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Configuration Code", _XmlStyleBlockData, "[" + deviceConfiguration.deviceConfiguration + "]");
    }
    
    /// <summary>
    /// Writes the encoder position, status, speed and error code for the "Device Data" sheet.
    /// </summary>
    private void WritePositionData(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Position Data", 1);
      // The low 20 bits are a fraction of a revolution, scaled to pulses as (bits ×
      // pulsesPerRevolution) >> 20. The 64-bit multiply avoids overflow. For example, 0x80000
      // (half) × 1024 = 536,870,912, and >> 20 gives 512.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Pulse Count", _XmlStyleBlockData, ((UInt32)(((UInt64)(serviceData.encoder_position_12x20 & 0x000FFFFF) * (UInt64)serviceData.encoder_pulsesPerRevolution) >> 20)).ToString());
      // Bit 0 means error and bit 1 means warning. Both set is checked first and shows "ERROR +
      // WARNING", for example status 3. Status 1 gives "ERROR", 2 gives "WARNING", and 0 gives
      // "OK".
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Position Status", _XmlStyleBlockData, (((serviceData.encoder_positionStatus & 0b11) == 0b11) ? "ERROR + WARNING" : (((serviceData.encoder_positionStatus & 0b1) == 0b1) ? "ERROR" : (((serviceData.encoder_positionStatus & 0b10) == 0b10) ? "WARNING" : "OK"))));
      // The raw speed is in hundredths of an RPM: 150025 → "+1500.25 RPM" and -300 → "-3.00 RPM".
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Circular Speed", _XmlStyleBlockData, string.Format(_Nfi, "{0:+0.00;-0.00} RPM", ((double)serviceData.encoder_circularSpeed_hrpm / 100.0)));
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Encoder Status Code", _XmlStyleBlockData, "[" + serviceData.encoder_pzErrorCode.ToString("X8") + "]");
    }

    /// <summary>
    /// Writes the raw error and warning words and their disabled and inactive masks in hex. The
    /// per-fault sections below decode single bits from these same words.
    /// </summary>
    private void WriteFaultMonitoring(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Fault Monitoring", 1);
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "System Error Code", _XmlStyleBlockData, "[" + serviceData.system_errorCode.ToString("X8") + "]");
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Error Disabled Mask", _XmlStyleBlockData, "[" + serviceData.system_errorDisabledMask.ToString("X8") + "]");
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Error Inactive Mask", _XmlStyleBlockData, "[" + serviceData.system_errorInactiveMask.ToString("X8") + "]");
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "System Warning Code", _XmlStyleBlockData, "[" + serviceData.system_warningCode.ToString("X8") + "]");
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Warning Disabled Mask", _XmlStyleBlockData, "[" + serviceData.system_warningDisabledMask.ToString("X8") + "]");
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Warning Inactive Mask", _XmlStyleBlockData, "[" + serviceData.system_warningInactiveMask.ToString("X8") + "]");
    }

    /// <summary>
    /// Writes the electronic-fault LED state, then one status row per fault code in the local
    /// table. Each code's letter picks the error or warning words, and its number picks the bit.
    /// </summary>
    private void WriteElectronicFaultMonitoring(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Electronic Fault Monitoring", 1);
      // Maps each LedStates value to fixed text. Note that Failure is shown as "ERROR", and any
      // unmatched value as "OUT OF RANGE". The other three monitoring sections repeat this mapping
      // for their own LED field.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Electronic Fault Led State", _XmlStyleBlockData, ((serviceData.system_electronicFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Undefined) ? "UNDEFINED" : ((serviceData.system_electronicFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Disabled) ? "DISABLED" : ((serviceData.system_electronicFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Ok) ? "OK" : ((serviceData.system_electronicFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Warning) ? "WARNING" : ((serviceData.system_electronicFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Failure) ? "ERROR" : ((serviceData.system_electronicFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Recovered) ? "RECOVERED" : ((serviceData.system_electronicFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Off) ? "OFF" : "OUT OF RANGE"))))))));
      // Each entry pairs a code with its caption. The letter E or W chooses the error or warning
      // words, and the digits give the bit number, so "W3" tests bit 3 of the warning words.
      string[,] code = { { "E0", "FATAL ENCODER ERROR" }, { "E1", "LOW VOLTAGE" }, { "W0", "LED CURRENT LOW" }, { "W1", "VDDIO VOLTAGE LOW" }, { "W2", "ABZ-INTERFACE NOT READY" }, { "W3", "SYSTEM STARTUP IN PROGRESS" } };
      // Length / Rank gives the entry count only because each entry has exactly two strings and
      // Rank is 2. For example, 12 / 2 = 6 entries.
      for (ushort i = 0; i < (code.Length / code.Rank); i++)
      {
        string item1 = code[i, 0];
        // Splits the code into its type letter and bit number. For example, "E16" gives "E" and
        // 16, and 1 << 16 = 0x10000 is the mask tested below.
        string item1type = item1.Substring(0, 1);
        int item1nr = int.Parse(item1.Substring(1));
        string item2 = "UNDEFINED";
        // Error bits are checked in a fixed order: disabled, then active error, then recovered,
        // then inactive, and otherwise OK. A bit that is both disabled and set in the error word
        // still shows "DISABLED".
        if (item1type == "E")
        {
          if ((serviceData.system_errorDisabledMask & (1 << item1nr)) != 0)
          {
            item2 = "DISABLED";
          }
          else if ((serviceData.system_errorCode & (1 << item1nr)) != 0)
          {
            item2 = "ERROR";
          }
          else if ((serviceData.system_recoveryCode & (1 << item1nr)) != 0)
          {
            item2 = "RECOVERED";
          }
          else if ((serviceData.system_errorInactiveMask & (1 << item1nr)) != 0)
          {
            item2 = "INACTIVE";
          }
          else
          {
            item2 = "OK";
          }
        }
        else if (item1type == "W")
        {
          // Warning bits use the same order without a recovered step: disabled, then active
          // warning, then inactive, and otherwise OK. A type letter other than E or W keeps
          // "UNDEFINED".
          if ((serviceData.system_warningDisabledMask & (1 << item1nr)) != 0)
          {
            item2 = "DISABLED";
          }
          else if ((serviceData.system_warningCode & (1 << item1nr)) != 0)
          {
            item2 = "WARNING";
          }
          else if ((serviceData.system_warningInactiveMask & (1 << item1nr)) != 0)
          {
            item2 = "INACTIVE";
          }
          else
          {
            item2 = "OK";
          }
        }
        // The label joins code and caption, for example "E1 LOW VOLTAGE", and the value cell holds
        // the decoded state.
        WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, code[i, 0] + " " + code[i, 1], _XmlStyleBlockData, item2);
      }
    }
    
    /// <summary>
    /// Uses the same LED mapping and bit-evaluation logic as the electronic-fault section, with a
    /// one-entry table that tests error bit 8.
    /// </summary>
    private void WriteCouplingSlipFaultMonitoring(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Coupling Slip Fault Monitoring", 1);
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Coupling Slip Fault Led State", _XmlStyleBlockData, ((serviceData.system_couplingSlipFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Undefined) ? "UNDEFINED" : ((serviceData.system_couplingSlipFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Disabled) ? "DISABLED" : ((serviceData.system_couplingSlipFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Ok) ? "OK" : ((serviceData.system_couplingSlipFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Warning) ? "WARNING" : ((serviceData.system_couplingSlipFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Failure) ? "ERROR" : ((serviceData.system_couplingSlipFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Recovered) ? "RECOVERED" : ((serviceData.system_couplingSlipFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Off) ? "OFF" : "OUT OF RANGE"))))))));
      // A single entry gives Length 2 / Rank 2 = 1 loop pass.
      string[,] code = { { "E8", "COUPLING SLIP" } };
      for (ushort i = 0; i < (code.Length / code.Rank); i++)
      {
        string item1 = code[i, 0];
        string item1type = item1.Substring(0, 1);
        int item1nr = int.Parse(item1.Substring(1));
        string item2 = "UNDEFINED";
        if (item1type == "E")
        {
          if ((serviceData.system_errorDisabledMask & (1 << item1nr)) != 0)
          {
            item2 = "DISABLED";
          }
          else if ((serviceData.system_errorCode & (1 << item1nr)) != 0)
          {
            item2 = "ERROR";
          }
          else if ((serviceData.system_recoveryCode & (1 << item1nr)) != 0)
          {
            item2 = "RECOVERED";
          }
          else if ((serviceData.system_errorInactiveMask & (1 << item1nr)) != 0)
          {
            item2 = "INACTIVE";
          }
          else
          {
            item2 = "OK";
          }
        }
        else if (item1type == "W")
        {
          if ((serviceData.system_warningDisabledMask & (1 << item1nr)) != 0)
          {
            item2 = "DISABLED";
          }
          else if ((serviceData.system_warningCode & (1 << item1nr)) != 0)
          {
            item2 = "WARNING";
          }
          else if ((serviceData.system_warningInactiveMask & (1 << item1nr)) != 0)
          {
            item2 = "INACTIVE";
          }
          else
          {
            item2 = "OK";
          }
        }
        WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, code[i, 0] + " " + code[i, 1], _XmlStyleBlockData, item2);
      }
    }
    
    /// <summary>
    /// Writes the cable-fault LED state, the ABZ wiring mode, the load resistance and one row per
    /// cable-fault bit, 16 through 21.
    /// </summary>
    private void WriteCableFaultMonitoring(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Cable Fault Monitoring", 1);
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Cable Fault Led State", _XmlStyleBlockData, ((serviceData.system_cableFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Undefined) ? "UNDEFINED" : ((serviceData.system_cableFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Disabled) ? "DISABLED" : ((serviceData.system_cableFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Ok) ? "OK" : ((serviceData.system_cableFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Warning) ? "WARNING" : ((serviceData.system_cableFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Failure) ? "ERROR" : ((serviceData.system_cableFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Recovered) ? "RECOVERED" : ((serviceData.system_cableFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Off) ? "OFF" : "OUT OF RANGE"))))))));
      string abzWiring = "UNDEFINED";
      // The starting "UNDEFINED" is always replaced. Every value other than the two named wiring
      // modes shows "OUT OF RANGE".
      switch (serviceData.encoder_abzWiring)
      {
        case Allevex_Piq_Dio_DeviceData.AbzWiring.Differential: abzWiring = "DIFFERENTIAL"; break;
        case Allevex_Piq_Dio_DeviceData.AbzWiring.SingleEnded: abzWiring = "SINGLE-ENDED"; break;
        default: abzWiring = "OUT OF RANGE"; break;
      }
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "ABZ Wiring Configuration", _XmlStyleBlockData, abzWiring);
      // The resistance is written as a plain integer with an " Ohm" suffix.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Load Input Resistance", _XmlStyleBlockData, serviceData.encoder_loadInputResistance_ohm.ToString() + " Ohm");
      // Error bits 16–21 correspond to the six cable lines A+, A-, B+, B-, Z+ and Z-. For example,
      // E20 tests mask 0x100000.
      string[,] code = { { "E16", "CABLE FAULT A+ DETECTED" }, { "E17", "CABLE FAULT A- DETECTED" }, { "E18", "CABLE FAULT B+ DETECTED" }, { "E19", "CABLE FAULT B- DETECTED" }, { "E20", "CABLE FAULT Z+ DETECTED" }, { "E21", "CABLE FAULT Z- DETECTED" } };
      for (ushort i = 0; i < (code.Length / code.Rank); i++)
      {
        string item1 = code[i, 0];
        string item1type = item1.Substring(0, 1);
        int item1nr = int.Parse(item1.Substring(1));
        string item2 = "UNDEFINED";
        if (item1type == "E")
        {
          if ((serviceData.system_errorDisabledMask & (1 << item1nr)) != 0)
          {
            item2 = "DISABLED";
          }
          else if ((serviceData.system_errorCode & (1 << item1nr)) != 0)
          {
            item2 = "ERROR";
          }
          else if ((serviceData.system_recoveryCode & (1 << item1nr)) != 0)
          {
            item2 = "RECOVERED";
          }
          else if ((serviceData.system_errorInactiveMask & (1 << item1nr)) != 0)
          {
            item2 = "INACTIVE";
          }
          else
          {
            item2 = "OK";
          }

        }
        else if (item1type == "W")
        {
          if ((serviceData.system_warningDisabledMask & (1 << item1nr)) != 0)
          {
            item2 = "DISABLED";
          }
          else if ((serviceData.system_warningCode & (1 << item1nr)) != 0)
          {
            item2 = "WARNING";
          }
          else if ((serviceData.system_warningInactiveMask & (1 << item1nr)) != 0)
          {
            item2 = "INACTIVE";
          }
          else
          {
            item2 = "OK";
          }
        }
        WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, code[i, 0] + " " + code[i, 1], _XmlStyleBlockData, item2);
      }
    }
    
    /// <summary>
    /// Writes the temperature-fault LED state and the upper/lower limit states, using the same bit
    /// evaluation as the other monitoring sections.
    /// </summary>
    private void WriteTemperatureFaultMonitoring(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.ServiceData serviceData)
    {
      WriteExcelBlockHeader(ref xmlTextWriter, "Temperature Fault Monitoring", 1);
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Temperature Fault Led State", _XmlStyleBlockData, ((serviceData.system_temperatureFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Undefined) ? "UNDEFINED" : ((serviceData.system_temperatureFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Disabled) ? "DISABLED" : ((serviceData.system_temperatureFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Ok) ? "OK" : ((serviceData.system_temperatureFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Warning) ? "WARNING" : ((serviceData.system_temperatureFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Failure) ? "ERROR" : ((serviceData.system_temperatureFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Recovered) ? "RECOVERED" : ((serviceData.system_temperatureFaultLedState == Allevex_Piq_Dio_DeviceData.LedStates.Off) ? "OFF" : "OUT OF RANGE"))))))));
      // E24/E25 and W24/W25 share bit numbers but are read from different words. "E24" tests bit
      // 24 of the error code and masks, while "W24" tests bit 24 of the warning code and masks.
      string[,] code = { { "E24", "TEMPERATURE ABOVE UPPER ERROR LIMIT" }, { "E25", "TEMPERATURE BELOW LOWER ERROR LIMIT" }, { "W24", "TEMPERATURE ABOVE UPPER WARNING-LIMIT" }, { "W25", "TEMPERATURE BELOW LOWER WARNING LIMIT" } };
      for (ushort i = 0; i < (code.Length / code.Rank); i++)
      {
        string item1 = code[i, 0];
        string item1type = item1.Substring(0, 1);
        int item1nr = int.Parse(item1.Substring(1));
        string item2 = "UNDEFINED";
        if (item1type == "E")
        {
          if ((serviceData.system_errorDisabledMask & (1 << item1nr)) != 0)
          {
            item2 = "DISABLED";
          }
          else if ((serviceData.system_errorCode & (1 << item1nr)) != 0)
          {
            item2 = "ERROR";
          }
          else if ((serviceData.system_recoveryCode & (1 << item1nr)) != 0)
          {
            item2 = "RECOVERED";
          }
          else if ((serviceData.system_errorInactiveMask & (1 << item1nr)) != 0)
          {
            item2 = "INACTIVE";
          }
          else
          {
            item2 = "OK";
          }

        }
        else if (item1type == "W")
        {
          if ((serviceData.system_warningDisabledMask & (1 << item1nr)) != 0)
          {
            item2 = "DISABLED";
          }
          else if ((serviceData.system_warningCode & (1 << item1nr)) != 0)
          {
            item2 = "WARNING";
          }
          else if ((serviceData.system_warningInactiveMask & (1 << item1nr)) != 0)
          {
            item2 = "INACTIVE";
          }
          else
          {
            item2 = "OK";
          }
        }
        WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, code[i, 0] + " " + code[i, 1], _XmlStyleBlockData, item2);
      }
    }

    /// <summary>
    /// Fills the "Event Log" sheet: a title spanning five columns, a caption row, then one row per
    /// logged event with counter, time stamp, numeric identifier, level text and description.
    /// </summary>
    private void WriteEventLog(ref System.Xml.XmlTextWriter xmlTextWriter, ref Allevex_Piq_Dio_DeviceData.EventLog eventLog)
    {
      // MergeAcross 4 spans columns 1–5, matching the five captions and the five cells in each
      // event row.
      WriteExcelBlockHeader(ref xmlTextWriter, "Event Log", 4);
      // Every caption uses the label style s52, so the caption row looks like the label cells
      // elsewhere.
      WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockText, "Counter", _XmlStyleBlockText, "Time-Stamp", _XmlStyleBlockText, "Identifier", _XmlStyleBlockText, "Level", _XmlStyleBlockText, "Description");
      // nrOfEvents sets the loop count. Each per-event array must hold at least that many entries,
      // or indexing throws.
      for (int i = 0; i < eventLog.nrOfEvents; i++)
      {
        // Counts down from updateCounter, one per row. For example, a counter of 40 gives 40, 39,
        // 38 and so on for rows 0, 1, 2.
        string item1 = (eventLog.updateCounter - i).ToString();
        // A zero time stamp shows "-". Any other value is formatted as d:hh:mm:ss like the
        // operating time, for example 3600 → "0:01:00:00".
        string item2 = (eventLog.timeStamp_sec_array[i] != 0) ? ((eventLog.timeStamp_sec_array[i] / (24 * 3600)).ToString() + ":" + ((eventLog.timeStamp_sec_array[i] % (24 * 3600)) / 3600).ToString("D2") + ":" + ((eventLog.timeStamp_sec_array[i] % 3600) / 60).ToString("D2") + ":" + (eventLog.timeStamp_sec_array[i] % 60).ToString("D2")) : "-";
        // The identifier is the event type's underlying numeric value cast to UInt32, written in
        // decimal.
        string item3 = ((UInt32)eventLog.eventType_array[i]).ToString();
        // Level text comes from the level-conversion helper on the application's shared device
        // data object.
        string item4 = BelvoTec_Application._DeviceData.ConvertLogEventLevelToString(eventLog.eventLevel_array[i]);
        string item5 = "";
        string item6 = "";
        // The type-conversion helper fills its two ref strings from the event type and parameter.
        // item5 becomes the Description cell.
        BelvoTec_Application._DeviceData.ConvertLogEventTypeToString(eventLog.eventType_array[i], eventLog.eventParameter_array[i], ref item5, ref item6);
        // All five cells use s53, so the markers before each value keep the same style for the
        // whole row.
        WriteExcelBlockData(ref xmlTextWriter, _XmlStyleBlockData, item1, _XmlStyleBlockData, item2, _XmlStyleBlockData, item3, _XmlStyleBlockData, item4, _XmlStyleBlockData, item5);
      }
    }

    /// <summary>
    /// Builds the complete workbook in reportFile from the three data sets passed in. The order
    /// matters: the file header first, each worksheet between its header and footer, and the file
    /// footer last. A different order breaks element nesting or the per-sheet row numbering.
    /// </summary>
    public void CreateReport(string reportFile, Allevex_Piq_Dio_DeviceData.ServiceData serviceData, Allevex_Piq_Dio_DeviceData.DeviceConfiguration deviceConfiguration, Allevex_Piq_Dio_DeviceData.EventLog eventLog)
    {
      // This XmlTextWriter constructor creates the file at reportFile or overwrites an existing
      // one, and writes UTF-8 text.
      XmlTextWriter xmlTextWriter = new XmlTextWriter(reportFile, System.Text.Encoding.UTF8);
      // Indentation only changes whitespace in the raw XML. Excel reads the same cells either way.
      xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
      // HEADER - Start
      WriteExcelFileHeader(ref xmlTextWriter);
      // WORKSHEET 1
      WriteExcelWorksheetHeader(ref xmlTextWriter, "General Information", 250, 100, 300, 300);
      // The first sheet starts with the general information block right after its header, so that
      // block's title becomes row 1.
      WriteGeneralInformation(ref xmlTextWriter);
      // An argument-less call writes an empty Row and advances _RowNr by one, leaving a gap
      // between blocks.
      WriteExcelBlockData(ref xmlTextWriter); // Blank line
      WriteDeviceCharasteristics(ref xmlTextWriter, ref serviceData);
      WriteExcelBlockData(ref xmlTextWriter); // Blank line
      WriteFirmwareCharasteristics(ref xmlTextWriter, ref serviceData);
      // Each worksheet footer must be written before the next WriteExcelWorksheetHeader, which
      // starts a new Worksheet element and resets _RowNr.
      WriteExcelWorksheetFooter(ref xmlTextWriter);
      // WORKSHEET 2
      WriteExcelWorksheetHeader(ref xmlTextWriter, "Device Data", 250, 100, 300, 300);
      WriteSystemData(ref xmlTextWriter, ref serviceData);
      WriteExcelBlockData(ref xmlTextWriter); // Blank line
      WritePositionData(ref xmlTextWriter, ref serviceData);
      WriteExcelWorksheetFooter(ref xmlTextWriter);
      // WORKSHEET 3
      WriteExcelWorksheetHeader(ref xmlTextWriter, "Fault Monitoring", 250, 100, 300, 300);
      WriteFaultMonitoring(ref xmlTextWriter, ref serviceData);
      WriteExcelBlockData(ref xmlTextWriter); // Blank line
      // Electronics Fault
      WriteElectronicFaultMonitoring(ref xmlTextWriter, ref serviceData);
      WriteExcelBlockData(ref xmlTextWriter); // Blank line
      // Coupling Slip Fault
      WriteCouplingSlipFaultMonitoring(ref xmlTextWriter, ref serviceData);
      WriteExcelBlockData(ref xmlTextWriter); // Blank line
      // Cable Fault
      WriteCableFaultMonitoring(ref xmlTextWriter, ref serviceData);
      WriteExcelBlockData(ref xmlTextWriter); // Blank line
      // Temperature Fault
      WriteTemperatureFaultMonitoring(ref xmlTextWriter, ref serviceData);
      WriteExcelBlockData(ref xmlTextWriter); // Blank line
      WriteExcelWorksheetFooter(ref xmlTextWriter);
      // WORKSHEET 4
      WriteExcelWorksheetHeader(ref xmlTextWriter, "Event Log", 250, 100, 100, 100, 100, 100, 600);
      // The event log sheet uses five column widths (100, 100, 100, 100, 600), with the widest for
      // the description.
      WriteEventLog(ref xmlTextWriter, ref eventLog);
      WriteExcelWorksheetFooter(ref xmlTextWriter);
      // WORKSHEET 5
      WriteExcelWorksheetHeader(ref xmlTextWriter, "Life Cycle Data", 250, 100, 300, 300);
      WriteLifeCycleData(ref xmlTextWriter, ref serviceData);
      WriteExcelWorksheetFooter(ref xmlTextWriter);
      // WORKSHEET 6
      WriteExcelWorksheetHeader(ref xmlTextWriter, "Device Configuration", 250, 100, 300, 300);
      WriteDeviceConfiguration(ref xmlTextWriter, ref serviceData, ref deviceConfiguration);
      WriteExcelWorksheetFooter(ref xmlTextWriter);
      // FOOTER - End
      WriteExcelFileFooter(ref xmlTextWriter);
      // Close writes any buffered output to the file and releases it. Without it, the file can
      // stay incomplete or locked.
      xmlTextWriter.Close();
    }

  }
}
