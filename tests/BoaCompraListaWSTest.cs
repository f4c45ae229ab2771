/*
 * Tests the web service's string echo and its spreadsheet parsing. Each parsing test first copies
 * the fixture workbook to the fixed path, or deletes it, and then checks one case: the parsed
 * description and category lines, 100 parallel parses giving the same result, or a missing file
 * giving one string with the exception text.
 */
using System.IO;
using System.Threading.Tasks;
using WebApplication1;
using Xunit;

public class BoaCompraListaWSTest {
    const string planilha = @"C:\temp\processos\planilha.xlsx";
    static readonly string[] lista = { "\"Coca 2,5L\",Coxinha,Maria,Vinho,Sabao", "1,2,3,4,0" };

    [Fact]
    public void TesteStringDevolveAString() {
        Assert.Equal("Sua string:abc", new BoaCompraListaWS().TesteString("abc"));
    }

    [Fact]
    public void InterpretarPlanilhaExcelDevolveDescricoesECategorias() {
        File.Copy("lista.xlsx", planilha, true);
        Assert.Equal(lista, new BoaCompraListaWS().InterpretarPlanilhaExcel());
    }

    [Fact]
    public void InterpretarPlanilhaExcelEmParaleloComAPlanilhaAbertaDevolveAMesmaLista() {
        File.Copy("lista.xlsx", planilha, true);
        string[][] respostas = new string[100][];
        // File.OpenRead shares the file for reading only, so each parse must open it with read
        // access alone or its open fails.
        using (File.OpenRead(planilha))
            Parallel.For(0, respostas.Length, i => respostas[i] = new BoaCompraListaWS().InterpretarPlanilhaExcel());
        Assert.All(respostas, resposta => Assert.Equal(lista, resposta));
    }

    [Fact]
    public void InterpretarPlanilhaExcelSemArquivoDevolveOErro() {
        File.Delete(planilha);
        string[] resposta = new BoaCompraListaWS().InterpretarPlanilhaExcel();
        Assert.Single(resposta);
        Assert.Contains("FileNotFoundException", resposta[0]);
    }
}
