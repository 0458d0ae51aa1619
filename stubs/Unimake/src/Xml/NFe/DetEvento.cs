// Dublê do Unimake.DFe (o pacote não é servido): os detalhes de evento que o código monta. Cada um preenche a
// descrição do evento; vão ao XML como detEvento (EventoDetalhe).
namespace Unimake.Business.DFe.Xml.NFe
{
    public class DetEventoCanc : EventoDetalhe
    {
        public DetEventoCanc() { DescEvento = "Cancelamento"; }
    }

    public class DetEventoCCE : EventoDetalhe
    {
        public DetEventoCCE()
        {
            DescEvento = "Carta de Correcao";
            // Condição de uso da CC-e, texto fixo do leiaute.
            XCondUso = "A Carta de Correcao e disciplinada pelo paragrafo 1o-A do art. 7o do Convenio S/N, de 15 de dezembro de 1970 " +
                "e pode ser utilizada para regularizacao de erro ocorrido na emissao de documento fiscal, desde que o erro nao esteja " +
                "relacionado com: I - as variaveis que determinam o valor do imposto tais como: base de calculo, aliquota, diferenca " +
                "de preco, quantidade, valor da operacao ou da prestacao; II - a correcao de dados cadastrais que implique mudanca do " +
                "remetente ou do destinatario; III - a data de emissao ou de saida.";
        }
    }

    /// <summary>Manifestação do destinatário; a descrição vem de quem monta.</summary>
    public class DetEventoManif : EventoDetalhe
    {
    }
}
