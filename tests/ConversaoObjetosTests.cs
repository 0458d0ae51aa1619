using System;
using System.Data;
using DorsaTra.SydeLix;
using Xunit;

namespace DorsaTra.WeldeVan.Tests
{
    // Conversões em que se apoiam os jobs de banco de dados e fiscais (cultura pt-BR, como no programa).
    public class ConversaoObjetosTests
    {
        [Fact]
        public void SetDBValorTrocaNuloEDataMinimaPorDBNull()
        {
            Assert.Equal(DBNull.Value, ConversaoObjetos.SetDBValor(null));
            Assert.Equal(DBNull.Value, ConversaoObjetos.SetDBValor(DateTime.MinValue));
            Assert.Equal(0L, ConversaoObjetos.SetDBValor(0L));
        }

        [Fact]
        public void CepCompletaZerosAEsquerda()
        {
            Assert.Equal("01234-567", Formatacoes.FormataCep(1234567L));
        }

        [Fact]
        public void DataDoSatNoFormatoCompacto()
        {
            Assert.Equal("15/03/2024", Formatacoes.FormatarData("20240315143005"));
            Assert.Equal(string.Empty, Formatacoes.FormatarData("data invalida"));
        }

        [Fact]
        public void DecimalDeTextoNaoDependeDaCultura()
        {
            Assert.Equal("1.234,50", Formatacoes.FormatarDinheiro((object)"1234.5"));
            Assert.Equal(1234.5m, ConversaoObjetos.GetDBDecimal("1.234,50"));
        }

        public class Item
        {
            public long Id { get; set; }
            public string Produto_Codigo { get; set; }
            public decimal Preco { get; set; }
            public string Nome { get; set; } = "sem nome";
        }

        [Fact]
        public void ConverterParaListaPreencheAliasEIgnoraDBNull()
        {
            var dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Produto_Codigo", typeof(string));
            dt.Columns.Add("preco", typeof(double));
            dt.Columns.Add("Nome", typeof(string));
            dt.Columns.Add("Extra", typeof(string));
            dt.Rows.Add(7, "P01", 2.5d, DBNull.Value, "x");

            var item = dt.ConverterParaLista<Item>()[0];

            Assert.Equal(7L, item.Id);
            Assert.Equal("P01", item.Produto_Codigo);
            Assert.Equal(2.5m, item.Preco);
            Assert.Equal("sem nome", item.Nome);
        }

        [Fact]
        public void CriptografiaIdaEVolta()
        {
            string cifrado = "s3nh@ Ç".Criptografar();
            Assert.NotEqual("s3nh@ Ç", cifrado);
            Assert.Equal("s3nh@ Ç", ConversaoObjetos.Descriptografar(cifrado));
        }
    }
}
