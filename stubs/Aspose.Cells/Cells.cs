// Stands in for Aspose.Cells, a paid library not to be had here: only the members that
// src/BoaCompraListaWS.asmx.cs calls. ExcelDataReader reads the .xls or .xlsx workbook.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Aspose.Cells
{
    public class Workbook {
        public Worksheets Worksheets { get; private set; }

        public void Open(Stream stream) {
            Worksheets = new Worksheets();
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream)) {
                do {
                    List<string[]> linhas = new List<string[]>();
                    while (reader.Read()) {
                        string[] linha = new string[reader.FieldCount];
                        for (int c = 0; c < linha.Length; c++)
                            linha[c] = Convert.ToString(reader.GetValue(c));
                        linhas.Add(linha);
                    }
                    Worksheets.planilhas.Add(new Worksheet { Name = reader.Name, Cells = new Cells(linhas) });
                } while (reader.NextResult());
            }
        }
    }

    public class Worksheets {
        internal readonly List<Worksheet> planilhas = new List<Worksheet>();

        public Worksheet this[int index] { get { return planilhas[index]; } }
        public Worksheet this[string nome] { get { return planilhas.Find(w => w.Name == nome); } }
    }

    public class Worksheet {
        /// <summary>
        /// Name is internal in this stub, so callers cannot read a sheet's name, unlike
        /// Aspose.Cells, where Worksheet.Name is public.
        /// </summary>
        internal string Name { get; set; }
        public Cells Cells { get; internal set; }
    }

    public class Cells {
        private readonly List<string[]> linhas;

        internal Cells(List<string[]> linhas) {
            this.linhas = linhas;
            MaxDataRow = linhas.FindLastIndex(l => Array.Exists(l, v => v != ""));
        }

        public int MaxDataRow { get; private set; }

        public Cell this[int linha, int coluna] {
            get { return new Cell { StringValue = linha < linhas.Count && coluna < linhas[linha].Length ? linhas[linha][coluna] : "" }; }
        }
    }

    public class Cell {
        public string StringValue { get; internal set; }
    }
}
