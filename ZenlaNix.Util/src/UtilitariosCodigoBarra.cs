using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ZenlaNix.Util
{
    public static class UtilitariosCodigoBarra
    {
        // Barras e espaços de cada dígito no Intercalado 2 de 5: 'l' larga, 'e' estreita.
        private static readonly string[] Padroes = { "eelle", "leeel", "eleel", "lleee", "eelel", "lelee", "ellee", "eeell", "leele", "elele" };

        /// <summary>
        /// Gera a imagem (PNG) do código de barras Intercalado 2 de 5 do número (a chave de acesso) e devolve o
        /// arquivo, na pasta temporária. Número de tamanho ímpar ganha um zero à esquerda.
        /// </summary>
        public static string GerarCodigoBarraI2of5(string numero)
        {
            string digitos = UtilitariosConversao.GetSomenteNumero(numero);
            if (digitos.Length % 2 == 1)
                digitos = "0" + digitos;

            // Início: barra, espaço, barra, espaço estreitos; fim: barra larga, espaço e barra estreitos.
            var elementos = new System.Text.StringBuilder("eeee");
            for (int i = 0; i < digitos.Length; i += 2)
            {
                string barras = Padroes[digitos[i] - '0'], espacos = Padroes[digitos[i + 1] - '0'];
                for (int j = 0; j < 5; j++)
                    elementos.Append(barras[j]).Append(espacos[j]);
            }
            elementos.Append("lee");

            const int estreita = 1, larga = 3, altura = 50, margem = 10;
            int largura = margem * 2;
            foreach (char e in elementos.ToString())
                largura += e == 'l' ? larga : estreita;

            string arquivo = Path.Combine(Path.GetTempPath(), digitos + "-i2of5.png");
            using (Bitmap imagem = new Bitmap(largura, altura))
            using (Graphics grafico = Graphics.FromImage(imagem))
            {
                grafico.Clear(Color.White);
                int x = margem;
                for (int i = 0; i < elementos.Length; i++)
                {
                    int tamanho = elementos[i] == 'l' ? larga : estreita;
                    if (i % 2 == 0)
                        grafico.FillRectangle(Brushes.Black, x, 0, tamanho, altura);
                    x += tamanho;
                }
                imagem.Save(arquivo, ImageFormat.Png);
            }
            return arquivo;
        }
    }
}
