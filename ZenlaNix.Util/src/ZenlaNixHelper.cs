using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DorsaTra.SydeLix;
using DorsaTra.ZenreLin;

namespace ZenlaNix.Util
{
    /// <summary>
    /// Acesso ao banco do ZenlaNix.Nfe: o DbHelper de DorsaTra.ZenreLin, mais a alteração de tabela sem identidade.
    /// </summary>
    public class ZenlaNixHelper : DbHelper
    {
        /// <summary>
        /// UPDATE de uma tabela cuja chave Id não é identidade e vem na própria lista de campos (Nfe_Configuracao):
        /// o registro é achado pelo Id antigo, em parâmetro à parte.
        /// </summary>
        public Int64 AlterarSemIdentity(List<string> _Campos, List<object> _Valores, string _Tabela, string _RegistroId)
        {
            SqlCommand comando = GetCommand();
            List<string> atribuicoes = new List<string>();
            for (int i = 0; i < _Campos.Count; i++)
            {
                atribuicoes.Add(_Campos[i] + "=@" + _Campos[i]);
                comando.Parameters.Add(new SqlParameter("@" + _Campos[i], ConversaoObjetos.SetDBValor(_Valores[i])));
            }
            comando.CommandText = "UPDATE " + _Tabela + " SET " + string.Join(",", atribuicoes) + " WHERE Id = @IdRegistroAlterado";
            comando.Parameters.Add(new SqlParameter("@IdRegistroAlterado", _RegistroId));
            return ExecutarComandoInt(comando);
        }
    }
}
