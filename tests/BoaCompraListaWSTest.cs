using System.IO;
using WebApplication1;
using Xunit;

public class BoaCompraListaWSTest {
    const string planilha = @"C:\temp\processos\planilha.xlsx";

    [Fact]
    public void TesteStringDevolveAString() {
        Assert.Equal("Sua string:abc", new BoaCompraListaWS().TesteString("abc"));
    }

    [Fact]
    public void InterpretarPlanilhaExcelDevolveDescricoesECategorias() {
        File.Copy("lista.xlsx", planilha, true);
        Assert.Equal(new[] { "Coca,Coxinha,Maria,Vinho,Sabao", "1,2,3,4,0" }, new BoaCompraListaWS().InterpretarPlanilhaExcel());
    }

    [Fact]
    public void InterpretarPlanilhaExcelSemArquivoDevolveOErro() {
        File.Delete(planilha);
        string[] resposta = new BoaCompraListaWS().InterpretarPlanilhaExcel();
        Assert.Single(resposta);
        Assert.Contains("FileNotFoundException", resposta[0]);
    }
}
