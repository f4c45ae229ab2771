<%@ WebService Language="C#" CodeBehind="BoaCompraListaWS.asmx.cs" Class="WebApplication1.BoaCompraListaWS" %>
