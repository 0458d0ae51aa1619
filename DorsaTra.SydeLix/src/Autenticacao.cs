/*
 * Licenses a workstation and the system against the value from Utilitarios.GetHDSerialNumber. The
 * station record is that value encrypted into key Registro of section Licenca in the user INI
 * file, later decrypted and compared. Keys and serials are dash-separated digit groups derived by
 * weighted sums or digit reordering over fixed digit tables, and each validator regenerates the
 * expected key and compares strings. An expiry date is read from digit positions of a system key,
 * stored encrypted in DorsaTra.dat in the system folder, and compared with today. Every public
 * method catches exceptions, shows them with TorlaLorError.Show and returns its default value.
 */
using DorsaTra.TorlaLor;
using System;
using System.IO;

namespace DorsaTra.SydeLix
{
    /// <summary>
    /// Classe que controla a Autenticação do Sistema 
    /// </summary>
    public static class Autenticacao
    {

        #region Validacao de Estacao

        /// <summary>
        /// Método para Checar o Registro da estação de trabalho
        /// </summary>
        /// <returns></returns>
        public static Boolean ChecarRegistroEstacao()
        {
            Boolean retorno = false;

            try
            {
                string HD_Ser = Utilitarios.GetHDSerialNumber();
                // Passing true reads the INI in the user folder from
                // AmbienteUtilitarios.GetPastaUsuario; a missing file makes IniReadValue throw,
                // which the catch below shows, leaving the result false.
                string registro_Criptografado = ArquivosIni.IniReadValue("Licenca", "Registro", true);
                if (String.IsNullOrEmpty(registro_Criptografado) || String.IsNullOrEmpty(HD_Ser))
                    retorno = false;

                string registro_Descriptografado = ConversaoObjetos.Descriptografar(registro_Criptografado);

                // True only when the decrypted stored value equals the current serial exactly, so
                // a record written on a machine with a different serial fails here.
                if (HD_Ser == registro_Descriptografado)
                    retorno = true;

            }
            catch (Exception exp)
            {
                TorlaLorError.Show(exp);
            }

            return retorno;
        }

        /// <summary>
        /// Metodo para Gravar o Registro da estação de trabalho
        /// </summary>
        /// <returns></returns>
        public static Boolean GravaRegistroEstacao()
        {
            Boolean retorno = false;

            try
            {
                string HD_Ser = Utilitarios.GetHDSerialNumber();

                // Overwrites any earlier Registro value, binding the station record to the serial
                // read now; ChecarRegistroEstacao later compares against exactly this value.
                ArquivosIni.IniWriteValue("Licenca", "Registro", ConversaoObjetos.Criptografar(HD_Ser), true);

                retorno = true;
            }
            catch (Exception exp)
            {
                TorlaLorError.Show(exp);
            }

            return retorno;
        }

        /// <summary>
        /// Método para Checar a Licença da Estação (valida a chave)
        /// </summary>
        /// <param name="chaveRegistro"></param>
        /// <param name="serialCliente"></param>
        /// <returns></returns>
        public static Boolean ValidaChaveEstacao(string chaveRegistro, string serialCliente)
        {
            Boolean retorno = false;

            try
            {
                // The expected key is recomputed from the client serial and compared ordinally, so
                // dashes and grouping must match GerarChaveValidacaoEstacao's output character for
                // character.
                if (chaveRegistro == Autenticacao.GerarChaveValidacaoEstacao(serialCliente))
                    return retorno = true;


            }
            catch (Exception exp)
            {
                TorlaLorError.Show(exp);
            }

            return retorno;
        }

        /// <summary>
        /// Metodo para Gerar a Chave de Validação da Estação
        /// </summary>
        /// <param name="codigoLicenca"></param>
        /// <returns></returns>
        public static string GerarChaveValidacaoEstacao(string codigoLicenca)
        {
            string retorno = string.Empty;
            try
            {
                string chave_validacao = string.Empty;
                string chave_validacao_1 = "213375709213812";
                string chave_validacao_2 = "387640988452587";
                string chave_validacao_3 = "598231161369592";
                string chave_validacao_4 = "698727837283931";
                string chave_validacao_5 = "390124762193098";

                Int32 numeroParaChave = 0;
                decimal valorMulti = 0;
                string retornoValAlt = string.Empty;
                string codigoLicesa = ConversaoObjetos.GetSomenteNumero(codigoLicenca);

                // Five passes, one per fixed table, produce five four-character groups joined by
                // dashes.
                for (int b = 0; b < 5; b++)
                {
                    if (b == 0)
                        chave_validacao = chave_validacao_1;

                    if (b == 1)
                        chave_validacao = chave_validacao_2;

                    if (b == 2)
                        chave_validacao = chave_validacao_3;

                    if (b == 3)
                        chave_validacao = chave_validacao_4;

                    if (b == 4)
                        chave_validacao = chave_validacao_5;

                    if (b > 0)
                        retornoValAlt += "-";

                    // numeroParaChave and valorMulti are not reset between passes, so each pass
                    // resumes cycling its table where the previous pass stopped and adds onto the
                    // running total of all earlier passes.
                    for (int a = 0; a < codigoLicesa.Length; a++)
                    {
                        // Wraps after the table's fifteen digits, so codes longer than fifteen
                        // characters reuse the table from its start.
                        if (numeroParaChave == 15) numeroParaChave = 0;
                        // Convert.ToInt32 on a char gives its UTF-16 code, not its digit value: a
                        // code digit '7' (55) against a table digit '2' (50) adds 2750.
                        valorMulti += Convert.ToDecimal(Convert.ToInt32(chave_validacao[numeroParaChave]) * Convert.ToInt32(codigoLicesa[a]));
                        numeroParaChave++;
                    }

                    // Takes the first four characters of the running sum. An empty code leaves the
                    // sum at 0, Substring throws and an empty string is returned; any single digit
                    // already adds at least 48 × 48 = 2304, enough for four characters.
                    retornoValAlt += (valorMulti.ToString().Substring(0, 4)).PadLeft(4, '0');
                }

                retorno = retornoValAlt;
            }
            catch (Exception exp)
            {
                TorlaLorError.Show(exp);
            }

            return retorno;
        }

        #endregion

        #region Validacao de Sistema
        /// <summary>
        /// Método para Gerar Serial do CLiente para Sistema
        /// </summary>
        /// <returns></returns>
        public static string GerarSerialEstacao()
        {
            string retorno = string.Empty;

            try
            {
                string HD_Ser = Utilitarios.GetHDSerialNumber();
                if (!String.IsNullOrEmpty(HD_Ser))
                {
                    // The serial starts with the current ddyyyyMM, so the result for the same
                    // station changes from day to day.
                    string serial = DateTime.Now.ToString("ddyyyyMM") + ConversaoObjetos.ConverteLetraEmNumero(HD_Ser);

                    string cust = "3129085327812937";
                    string cust1 = "2109487326371290";
                    string cust2 = "0909382817501230";
                    string cust3 = "3120930121230938";
                    string cust4 = "0102093829083215";

                    string custaux = string.Empty;

                    decimal mult = 0;
                    int i = 0;
                    // Same five-group scheme as GerarChaveValidacaoEstacao, but mult and i restart
                    // for each table, so each group depends only on the serial and its own table.
                    for (int b = 0; b < 5; b++)
                    {
                        if (b == 0) custaux = cust;
                        if (b == 1) custaux = cust1;
                        if (b == 2) custaux = cust2;
                        if (b == 3) custaux = cust3;
                        if (b == 4) custaux = cust4;

                        if (b > 0) retorno += "-";

                        mult = 0;
                        i = 0;
                        for (var a = 0; a < serial.Length; a++)
                        {
                            // Each table has sixteen digits; the index wraps so longer serials
                            // cycle through it.
                            if (i == 16) i = 0;
                            // char times char multiplies UTF-16 codes; the eight date digits
                            // against digit tables give at least 8 × 48 × 48 = 18432, so the sum
                            // always has five or more digits for the Substring below.
                            mult += Convert.ToDecimal(serial[a] * custaux[i]);
                            i++;
                        }

                        retorno += (mult.ToString().Substring(0, 4)).PadLeft(4, '0');
                    }
                }
            }
            catch (Exception exp)
            {
                TorlaLorError.Show(exp);
            }

            // Empty when GetHDSerialNumber returns null or empty, or when it throws.
            return retorno;
        }

        /// <summary>
        /// Método para Checar a Licenca do Sistema a partir do Serial do Cliente
        /// </summary>
        /// <param name="chaveRegistro"></param>
        /// <param name="serialCliente"></param>
        /// <returns></returns>
        public static Boolean ValidaValidadeSistema(string chaveRegistro, string serialCliente)
        {
            Boolean retorno = false;

            try
            {
                // GerarChaveValidadeSistema embeds today's date, so this matches only on the
                // calendar day the key was generated for this serial.
                if (chaveRegistro == GerarChaveValidadeSistema(serialCliente))
                    return retorno = true;
            }
            catch (Exception exp)
            {
                TorlaLorError.Show(exp);
            }

            return retorno;
        }

        /// <summary>
        /// Método para Gerar Chave de Validação do Sistema
        /// </summary>
        /// <param name="serialCliente"></param>
        /// <returns></returns>
        public static string GerarChaveValidadeSistema(string serialCliente)
        {
            string retorno = string.Empty;

            try
            {
                string chave_Validacao = "3826409571";

                int posicao = 0;
                int incremento = 0;

                string retornoValAlt = string.Empty;

                string serialMontado = ConversaoObjetos.GetSomenteNumero(serialCliente);

                // Digits are taken in blocks of ten: position p of block k takes serial digit
                // chave_Validacao[p] + 10k. The table holds each digit 0–9 once, so a full block
                // is a reordering of its ten digits, while a final partial block can index past
                // the end, throw, and return an empty string.
                for (int i = 0; i < serialMontado.Length; i++)
                {

                    // After position 9, move to the next block of ten serial digits.
                    if (posicao == 10)
                    {
                        posicao = 0;
                        incremento++;
                    }

                    int index = ConversaoObjetos.GetInt32(chave_Validacao.Substring(posicao, 1)) + (incremento * 10);

                    retornoValAlt += serialMontado[index].ToString();

                    posicao++;
                }

                // Interleaves reordered digits with today's ddMMyyyy as 2 digits + dd, 2 + MM, 2 +
                // first two year digits, 3 + third year digit, 3 + fourth. This needs at least 19
                // digits and skips reordered positions 2–3, 6–7, 10–11 and 15.
                retorno +=
                 retornoValAlt.Substring(0, 2) +
                 DateTime.Today.ToString("ddMMyyyy").Substring(0, 2) + "-";

                retorno +=
                    retornoValAlt.Substring(4, 2) +
                    DateTime.Today.ToString("ddMMyyyy").Substring(2, 2) + "-";

                retorno +=
                    retornoValAlt.Substring(8, 2) +
                    DateTime.Today.ToString("ddMMyyyy").Substring(4, 2) + "-";

                retorno +=
                    retornoValAlt.Substring(12, 3) +
                    DateTime.Today.ToString("ddMMyyyy").Substring(6, 1) + "-";

                retorno +=
                    retornoValAlt.Substring(16, 3) +
                    DateTime.Today.ToString("ddMMyyyy").Substring(7, 1);

            }
            catch (Exception exp)
            {
                TorlaLorError.Show(exp);
            }

            return retorno;
        }

        /// <summary>
        /// Método para Gerar Validade do Sistema 
        /// </summary>
        /// <returns></returns>
        public static string GerarValidadeSistema()
        {
            string retorno = string.Empty;

            try
            {
                string HD_Ser = Utilitarios.GetHDSerialNumber();
                if (!String.IsNullOrEmpty(HD_Ser))
                {
                    string serial = DateTime.Now.ToString("yyyyddMM") + ConversaoObjetos.ConverteLetraEmNumero(HD_Ser);

                    string cust = "0909382817501230";
                    string cust1 = "2109487326371290";
                    string cust2 = "0102093829083215";
                    string cust3 = "3129085327812937";
                    string cust4 = "3120930121230938";

                    string custaux = string.Empty;

                    decimal mult = 0;
                    int i = 0;
                    for (int b = 0; b < 5; b++)
                    {
                        if (b == 0) custaux = cust;
                        if (b == 1) custaux = cust1;
                        if (b == 2) custaux = cust2;
                        if (b == 3) custaux = cust3;
                        if (b == 4) custaux = cust4;

                        if (b > 0) retorno += "-";

                        mult = 0;
                        i = 0;
                        for (var a = 0; a < serial.Length; a++)
                        {
                            if (i == 16) i = 0;
                            mult += Convert.ToDecimal(serial[a] * custaux[i]);
                            i++;
                        }

                        retorno += (mult.ToString().Substring(0, 4)).PadLeft(4, '0');
                    }
                }
            }
            catch (Exception exp)
            {
                TorlaLorError.Show(exp);
            }

            return retorno;
        }

        /// <summary>
        /// Método para Gravar Validade do Sistema
        /// </summary>
        /// <param name="chaveValidacao"></param>
        /// <returns></returns>
        public static Boolean GravaValidadeSistema(string chaveValidacao)
        {
            Boolean retorno = false;

            try
            {
                string chaveValidacaoAux = ConversaoObjetos.GetSomenteNumero(chaveValidacao);

                // With the dashes removed, the key's digits follow GerarChaveValidadeSistema's
                // layout: dd at 2–3, MM at 6–7, year at 10–11 plus 15 and 19. The stored date is
                // therefore the day the key was generated.
                int dia = ConversaoObjetos.GetInt32(chaveValidacaoAux.Substring(2, 2));
                int mes = ConversaoObjetos.GetInt32(chaveValidacaoAux.Substring(6, 2));
                int ano = ConversaoObjetos.GetInt32(chaveValidacaoAux.Substring(10, 2) + chaveValidacaoAux.Substring(15, 1) + chaveValidacaoAux.Substring(19, 1));

                // An impossible day or month makes the DateTime constructor throw; the catch shows
                // it and nothing is written.
                string dataValidadeCriptografada = ConversaoObjetos.Criptografar(new DateTime(ano, mes, dia).ToString("yyyyMMdd"));

                string caminhoSalvarValidacao = AmbienteUtilitarios.GetPastaSistema() + @"\DorsaTra.dat";

                if (!Directory.Exists(AmbienteUtilitarios.GetPastaSistema()))
                    Directory.CreateDirectory(AmbienteUtilitarios.GetPastaSistema());

                // Any previous file is removed first, so only one stored date exists at a time.
                if (File.Exists(caminhoSalvarValidacao))
                    File.Delete(caminhoSalvarValidacao);

                FileStream SaveFile = new FileStream(caminhoSalvarValidacao, FileMode.Create);

                BinaryWriter bw = new BinaryWriter(SaveFile);

                // BinaryWriter writes the string with a length prefix, the form
                // BinaryReader.ReadString in VerificaValidadeSistema expects; closing the writer
                // also closes the FileStream.
                bw.Write(dataValidadeCriptografada);

                bw.Close();

                retorno = true;

            }
            catch (Exception exp)
            {
                TorlaLorError.Show(exp);
            }

            return retorno;
        }

        /// <summary>
        /// Método para Verificar Validade do Sistema
        /// </summary>
        /// <param name="dataLicenca"></param>
        /// <returns></returns>
        public static Boolean VerificaValidadeSistema(out DateTime dataLicenca)
        {
            // Now is reported when the file is missing or unreadable, so callers get a date even
            // when the result is false.
            dataLicenca = DateTime.Now;
            Boolean retorno = false;

            try
            {
                string caminhoValidaValidacao = AmbienteUtilitarios.GetPastaSistema() + @"\DorsaTra.dat";

                if (File.Exists(caminhoValidaValidacao))
                {
                    FileStream verificaFile = new FileStream(caminhoValidaValidacao, FileMode.Open);

                    BinaryReader br = new BinaryReader(verificaFile);

                    // Only the first eight decrypted characters are used, read as the yyyyMMdd
                    // written by GravaValidadeSistema.
                    string txt = ConversaoObjetos.Descriptografar(br.ReadString()).Substring(0, 8);

                    dataLicenca = new DateTime(ConversaoObjetos.GetDBInt32(txt.Substring(0, 4)), ConversaoObjetos.GetDBInt32(txt.Substring(4, 2)), ConversaoObjetos.GetDBInt32(txt.Substring(6, 2)));

                    // The comparison is inclusive, so the licence still counts as valid on the
                    // stored date itself.
                    if (dataLicenca.Date >= DateTime.Today.Date)
                        retorno = true;

                    verificaFile.Close();

                }
            }
            catch (Exception exp)
            {
                TorlaLorError.Show(exp);
            }

            return retorno;
        }

        #endregion
    }
}
