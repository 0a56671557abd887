using System;
using System.Collections.Generic;

namespace EVTADOR.Revolution.Library
{
    /// <summary>
    /// One ticket printer model: its name, the ticket size it prints (columns by rows) and the
    /// control codes the ticket editor offers for it.
    /// </summary>
    public class PrinterModel
    {
        public PrinterModel(string modelName, int columns, int rows, params PrinterControlCode[] controlCodes)
        {
            ModelName = modelName;
            Columns = columns;
            Rows = rows;
            ControlCodes = new List<PrinterControlCode>(controlCodes);
        }

        public string ModelName { get; private set; }
        public int Columns { get; private set; }
        public int Rows { get; private set; }

        /// <summary>The printer's control codes, in the order the editor lists them.</summary>
        public List<PrinterControlCode> ControlCodes { get; private set; }

        /// <summary>The model name, as list boxes show it.</summary>
        public override string ToString()
        {
            return ModelName;
        }
    }

    /// <summary>
    /// One control code of a printer: what it does and the character codes that make it, as the
    /// comma-separated decimal list the ticket editors insert ("27,64" is ESC @).
    /// </summary>
    public class PrinterControlCode
    {
        public PrinterControlCode(string description, string codes)
        {
            Description = description;
            Codes = codes;
        }

        public string Description { get; private set; }
        public string Codes { get; private set; }

        public override string ToString()
        {
            return Description + " (" + Codes + ")";
        }
    }

    /// <summary>
    /// The ticket printers the indicators can print to. An indicator's printer setting is an
    /// index into PrinterModels, so the order is that of the indicators' printer lists.
    /// </summary>
    public class Printers
    {
        /// <summary>The model whose slip printing ends with a paper release and no new line.</summary>
        private const string SLIP_PRINTER = "TM-U295";

        public Printers()
        {
            PrinterModels = new List<PrinterModel>
            {
                new PrinterModel("Generic", 80, 66,
                    new PrinterControlCode("Form feed", "12"),
                    new PrinterControlCode("Carriage return", "13"),
                    new PrinterControlCode("Line feed", "10")),
                new PrinterModel("TM-U295", 40, 20,
                    new PrinterControlCode("Initialize printer", "27,64"),
                    new PrinterControlCode("Select slip paper", "27,99,48,4"),
                    new PrinterControlCode("Release slip paper", "27,113"),
                    new PrinterControlCode("Feed n lines", "27,100,1")),
                new PrinterModel("TM-U220", 33, 20,
                    new PrinterControlCode("Initialize printer", "27,64"),
                    new PrinterControlCode("Double height on", "27,33,16"),
                    new PrinterControlCode("Double height off", "27,33,0"),
                    new PrinterControlCode("Partial cut", "29,86,49")),
                new PrinterModel("TM-T88", 42, 20,
                    new PrinterControlCode("Initialize printer", "27,64"),
                    new PrinterControlCode("Emphasized on", "27,69,1"),
                    new PrinterControlCode("Emphasized off", "27,69,0"),
                    new PrinterControlCode("Feed and cut", "29,86,66,0")),
            };
        }

        /// <summary>The models, in the indicators' order.</summary>
        public List<PrinterModel> PrinterModels { get; private set; }

        /// <summary>The model with that name (ignoring case), or null.</summary>
        public PrinterModel GetPrinterInfo(string modelName)
        {
            return PrinterModels.Find(p => string.Compare(p.ModelName, modelName, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// For the slip printer (TM-U295), a format that releases the slip (ESC q) must not end
        /// with a new line, so a trailing "&lt;NL&gt;" is dropped; for other printers the format
        /// is returned unchanged.
        /// </summary>
        public string StripNewLineIfNeeded(string format, string modelName)
        {
            if (format != null && modelName == SLIP_PRINTER
                && format.EndsWith("<NL>") && format.IndexOf(string.Format("{0}{1}", (char)0x1b, 'q'), 0) > -1)
                return format.Substring(0, format.Length - 4);
            return format;
        }
    }
}
