using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using Aspose.Cells;
using System.Text;
namespace WebApplication1
{
    /// <summary>
    /// Descrição resumida de BoaCompraListaWS
    /// </summary>
    [WebService(Namespace = "http://BoaCompra/Lista")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class BoaCompraListaWS : System.Web.Services.WebService
    {
        [WebMethod]
        public string TesteString(string teste)
        {
            return "Sua string:" + teste;
        }
        [WebMethod(Description = "Interpretar planilha Excel lista de compras no formato .xls e .xlsx")]
        public string[] InterpretarPlanilhaExcel()
        {
            string dirPlanilha = @"C:\temp\processos\planilha.xlsx";
            StringBuilder strDescricao = new StringBuilder();  //montar uma string grande com as descricoes, separada por virgula para enviar atraves do WS
            StringBuilder strCategoria = new StringBuilder();  //montar outra string grande com as categorias, separada por virgula 

            lock (Planilha.locked)
            try {
                new Planilha(dirPlanilha);  //instanciar a classe interna Planilha para facilitar a manipulação das células
                //interpretar a planilha
                for (int i = 1;  i <  Planilha.Cells.MaxDataRow+1; i++) {  //percorrer toda a planilha somente com 2 colunas
                    // Row 0 is the header and is skipped. Column 0 holds the description and
                    // column 1 the category, returned in that order.
                    Cell[] cell = Planilha.Celulas(i, 0,1);  //percorrrer sem tratar o cabeçalho
                    string descricao = cell[0].StringValue;
                    if (descricao.Contains(",")) descricao = "\"" + descricao.Replace("\"", "\"\"") + "\"";  //descricao com virgula vai entre aspas, como no CSV
                    Categoria categoria;
                    // A category name that does not parse leaves categoria at its default, 0, so
                    // unknown names are sent as code 0. The match is against the enum names as
                    // written, for example "Bolacha" gives 3.
                    Enum.TryParse(cell[1].StringValue.Trim(), out categoria);

                    strDescricao.Append(descricao + ",");  //montagem da string das descricoes
                    strCategoria.Append(((int)categoria) + ",");  //montagem da string do categorias
                }

                //remover ultima virgula
                return new string[] { 
                        strDescricao.ToString().Remove(strDescricao.ToString().LastIndexOf(','), 1),
                        strCategoria.ToString().Remove(strCategoria.ToString().LastIndexOf(','), 1)
                    };
            } catch (Exception ex) {
                // On any failure a single-element array is returned instead of two, so callers can
                // tell errors apart by the array length. This also covers a sheet with no data
                // rows, where LastIndexOf returns -1 and Remove throws.
                return new string[] { " exeção " + ex.GetType().ToString() + ": " + ex.Message + "\r\nStack" + ex.StackTrace + "\r\n , diretorio passado " + dirPlanilha + ", tentativa de criar o arquivo em " + dirPlanilha + ", Valor que foi processado até entao:" + strDescricao.ToString() + " <> " + strCategoria.ToString() };
            }
        }
        /// <summary>
        /// These numeric values are the codes sent in the category string.
        /// </summary>
        enum Categoria {
            Refrigerante = 1,
            Salgados = 2,
            Bolacha = 3,
            Bebida = 4
        }
    }

    /// <summary>
    /// All state lives in static members. Each constructor replaces the Sheet and Cells seen by
    /// every caller, not just its own instance, so callers hold locked while they use them.
    /// </summary>
    struct Planilha {
        internal static Object locked = new Object();

        public static Workbook Sheet { get; set; }
        public static Cells Cells { get; set; }
        public static string dirPlanilha { get; set; }
        private static string _nomeSheet { get; set; }

        public Planilha(string diretorio, string nomeSheet) {
            Sheet = new Workbook();
            _nomeSheet = nomeSheet;  //atribuir o nome da planilha
            // FileMode.Open requires the file to already exist; otherwise the constructor throws.
            using (System.IO.FileStream fstr = new System.IO.FileStream(diretorio, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                Sheet.Open(fstr);
            }
                Cells = Sheet.Worksheets[_nomeSheet].Cells;
        }
        public Planilha(string diretorio){
            Sheet = new Workbook();
            using (System.IO.FileStream fstr = new System.IO.FileStream(diretorio, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                Sheet.Open(fstr);
            }
            Cells = Sheet.Worksheets[0].Cells;
        }

        /// <summary>
        /// Always reads the first worksheet, even when the constructor picked a sheet by name. The
        /// cells are returned in the same order as colunas.
        /// </summary>
        public static Cell[] Celulas(int linha, params int[] colunas){// celula tem que ter um numero igual ao valor.length
            Cells cells = Sheet.Worksheets[0].Cells;
            Cell[] cell = new Cell[colunas.Length];
            int x = 0;
            foreach (int c in colunas){
                cell[x] = cells[linha, c];
                x++;
            }
            return cell;
        }
    }
}
