#pragma warning disable CS8618


using System.Collections.Generic;


namespace ZenlaNix.Nfe.BrasilApi.Models
{
    /// <summary>
    /// Property names match the API's snake_case JSON keys exactly, so renaming a property breaks
    /// binding.
    /// </summary>
    public class Empresa
    {
        public string uf { get; set; }
        public string cep { get; set; }
        /// <summary>
        /// Partners and administrators list. It may be null or empty.
        /// </summary>
        public List<Qsa> qsa { get; set; }
        /// <summary>
        /// Identifiers and codes such as cnpj and cep are strings, so leading zeros and any
        /// punctuation stay exactly as the API sent them.
        /// </summary>
        public string cnpj { get; set; }
        public string pais { get; set; }
        public string email { get; set; }
        public string porte { get; set; }
        public string bairro { get; set; }
        public string numero { get; set; }
        public string ddd_fax { get; set; }
        public string municipio { get; set; }
        public string logradouro { get; set; }
        /// <summary>
        /// Numeric fields are nullable so a JSON null binds without error.
        /// </summary>
        public int? cnae_fiscal { get; set; }
        public int? codigo_pais { get; set; }
        public string complemento { get; set; }
        public int? codigo_porte { get; set; }
        public string razao_social { get; set; }
        public string nome_fantasia { get; set; }
        /// <summary>
        /// Decimal keeps the capital amount free of binary floating-point rounding, and the
        /// nullable type lets a JSON null bind.
        /// </summary>
        public decimal? capital_social { get; set; }
        public string ddd_telefone_1 { get; set; }
        public string ddd_telefone_2 { get; set; }
        /// <summary>
        /// The nullable bool separates a missing or null flag from an explicit false, so reading
        /// .Value without checking HasValue throws when the API gave no answer.
        /// </summary>
        public bool? opcao_pelo_mei { get; set; }
        public int? codigo_municipio { get; set; }
        /// <summary>
        /// Like qsa, this list stays null when the key is absent, so iterating it without a null
        /// check throws.
        /// </summary>
        public List<CnaesSecundario> cnaes_secundarios { get; set; }
        public string natureza_juridica { get; set; }
        public List<RegimeTributario> regime_tributario { get; set; }
        public string situacao_especial { get; set; }
        public bool? opcao_pelo_simples { get; set; }
        public int? situacao_cadastral { get; set; }
        public string cnae_fiscal_descricao { get; set; }
        public int? codigo_municipio_ibge { get; set; }
        /// <summary>
        /// Dates stay as the API's text and are not parsed.
        /// </summary>
        public string data_inicio_atividade { get; set; }
        public string data_situacao_cadastral { get; set; }
        public string nome_cidade_no_exterior { get; set; }
        public int? codigo_natureza_juridica { get; set; }
        public int? motivo_situacao_cadastral { get; set; }
        public string ente_federativo_responsavel { get; set; }
        public int? identificador_matriz_filial { get; set; }
        public int? qualificacao_do_responsavel { get; set; }
        public string descricao_situacao_cadastral { get; set; }
        public string descricao_tipo_de_logradouro { get; set; }
        public string descricao_motivo_situacao_cadastral { get; set; }
        public string descricao_identificador_matriz_filial { get; set; }
    }
    /// <summary>
    /// One partner or administrator entry from the qsa list, with the same nullable-number and
    /// text-date conventions as Empresa.
    /// </summary>
    public class Qsa
    {
        public string pais { get; set; }
        public string nome_socio { get; set; }
        public int? codigo_pais { get; set; }
        public string faixa_etaria { get; set; }
        public string cnpj_cpf_do_socio { get; set; }
        public string qualificacao_socio { get; set; }
        public int? codigo_faixa_etaria { get; set; }
        public string data_entrada_sociedade { get; set; }
        public int? identificador_de_socio { get; set; }
        public string cpf_representante_legal { get; set; }
        public string nome_representante_legal { get; set; }
        public int? codigo_qualificacao_socio { get; set; }
        public string qualificacao_representante_legal { get; set; }
        public int? codigo_qualificacao_representante_legal { get; set; }
    }
    /// <summary>
    /// One entry of regime_tributario; ano is nullable so an entry without a year still binds.
    /// </summary>
    public class RegimeTributario
    {
        public int? ano { get; set; }
        public string cnpj_da_scp { get; set; }
        public string forma_de_tributacao { get; set; }
        public int? quantidade_de_escrituracoes { get; set; }
    }
    /// <summary>
    /// One secondary activity, pairing a code with its description as cnae_fiscal and
    /// cnae_fiscal_descricao do for the main one.
    /// </summary>
    public class CnaesSecundario
    {
        public int? codigo { get; set; }
        public string descricao { get; set; }
    }

}
