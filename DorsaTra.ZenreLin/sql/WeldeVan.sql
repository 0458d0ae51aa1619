-- WeldeVan: esquema do banco (SQL Server) com as tabelas e colunas que o código lê e grava,
-- mais as linhas que o código pressupõe. Id é a primeira coluna (DbHelper.Inserir lê a coluna 1
-- de SELECT * ... WHERE Id=@@IDENTITY) e é IDENTITY, menos em ConfiguracaoSistema e
-- Nfe_Configuracao, cujo Id o código grava. Datas aceitam NULL; não há chaves estrangeiras
-- (o código apaga registros pais com filhos). O dublê stubs/SqlServer roda este script em cada banco novo.

CREATE TABLE RestauranteConta (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdTipoConta bigint NULL,
    Codigo nvarchar(50) NULL,
    DataAbertura datetime NULL,
    Total decimal(18,2) NULL,
    TotalDesconto decimal(18,2) NULL,
    TotalServico decimal(18,2) NULL,
    TotalRecebido decimal(18,2) NULL,
    Saldo decimal(18,2) NULL,
    IdCliente bigint NULL,
    DataEncerramento datetime NULL,
    IdStatus bigint NULL,
    IdTurno bigint NULL,
    TipoTroco bigint NULL,
    ValorTroco decimal(18,2) NULL,
    IdUsuarioCancelamento bigint NULL,
    DataCancelamento datetime NULL,
    QuantidadePessoas bigint NULL,
    IdGarcom bigint NULL
);

CREATE TABLE RestauranteTipoConta (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Codigo bigint NULL,
    Nome nvarchar(100) NULL,
    TaxaServico decimal(18,2) NULL,
    IdentificaCliente bit NULL,
    TipoTaxa nvarchar(1) NULL
);

CREATE TABLE RestauranteContaItem (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdConta bigint NULL,
    Item bigint NULL,
    IdProduto bigint NULL,
    Quantidade decimal(18,3) NULL,
    Preco decimal(18,2) NULL,
    Total decimal(18,2) NULL,
    Cancelado bit NULL,
    IdContaDestino bigint NULL,
    IdContaOrigem bigint NULL,
    IdUsuarioCancelamento bigint NULL,
    MeiaPorcao bit NULL,
    Nome nvarchar(255) NULL,
    Impresso bit NULL,
    Observacao nvarchar(500) NULL,
    IdPedido bigint NULL,
    IdGarcom bigint NULL,
    PrecoInsumo decimal(18,2) NULL,
    QtdeInsumo decimal(18,3) NULL,
    Insumo bit NULL
);

CREATE TABLE RestauranteContaItemDesconto (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdConta bigint NULL,
    Item bigint NULL,
    IdProduto bigint NULL,
    Descricao nvarchar(255) NULL,
    Quantidade decimal(18,3) NULL,
    Preco decimal(18,2) NULL,
    Total decimal(18,2) NULL
);

CREATE TABLE RestauranteContaRecebimento (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdConta bigint NULL,
    IdFormaPagamento bigint NULL,
    IdFormaPagamentoItem bigint NULL,
    TipoFormaPagamento bigint NULL,
    Valor decimal(18,2) NULL
);

CREATE TABLE RestaurantePedido (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdConta bigint NULL,
    DataInc datetime NULL,
    IdUsuarioInc bigint NULL
);

CREATE TABLE RestauranteTurno (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DataAbertura datetime NULL,
    IdUsuarioAbertura bigint NULL,
    DataEncerramento datetime NULL,
    IdUsuarioEncerramento bigint NULL
);

CREATE TABLE RestauranteLancamentoCaixa (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdTurno bigint NULL,
    DataInc datetime NULL,
    IdUsuarioInc bigint NULL,
    IdUsuarioAprovador bigint NULL,
    Valor decimal(18,2) NULL
);

CREATE TABLE Caixa (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL
);

CREATE TABLE CaixaLancamento (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdCaixa bigint NULL,
    Data datetime NULL,
    Sequencia bigint NULL,
    IdConta bigint NULL,
    EntradaSaida nvarchar(1) NULL,
    Valor decimal(18,2) NULL,
    ValorEntrada decimal(18,2) NULL,
    ValorSaida decimal(18,2) NULL,
    Historico nvarchar(255) NULL,
    Documento nvarchar(50) NULL
);

CREATE TABLE Cliente (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Codigo nvarchar(50) NULL,
    Nome nvarchar(255) NULL,
    Telefone nvarchar(20) NULL,
    Endereco nvarchar(255) NULL,
    Numero nvarchar(20) NULL,
    Bairro nvarchar(100) NULL,
    Cidade nvarchar(100) NULL,
    Uf nvarchar(2) NULL,
    Cep nvarchar(9) NULL,
    Complemento nvarchar(255) NULL,
    PontoReferencia nvarchar(255) NULL,
    TipoDocumento nvarchar(1) NULL,
    Documento nvarchar(14) NULL,
    CodigoIbge int NULL,
    TipoContribuinte int NULL,
    InsEstadual nvarchar(20) NULL
);

CREATE TABLE Usuario (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(255) NULL,
    Login nvarchar(50) NULL,
    Senha nvarchar(255) NULL,
    IdEmpresa bigint NULL,
    PermiteAcessoRetaguarda bit NULL,
    PermiteTransferirConta bit NULL,
    PermiteCancelarConta bit NULL,
    PermiteReabrirConta bit NULL,
    PermiteFecharConta bit NULL,
    PermiteCancelarItemNaConta bit NULL
);

CREATE TABLE Empresa (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(255) NULL,
    Apelido nvarchar(255) NULL,
    Telefone nvarchar(20) NULL,
    Endereco nvarchar(255) NULL,
    Numero nvarchar(20) NULL,
    Complemento nvarchar(255) NULL,
    Bairro nvarchar(100) NULL,
    Cidade nvarchar(100) NULL,
    Uf nvarchar(2) NULL,
    Cep nvarchar(9) NULL,
    Cnpj nvarchar(18) NULL,
    Email nvarchar(255) NULL,
    TipoTributacao bigint NULL,
    CertificadoSat nvarchar(max) NULL,
    CodigoAtivacaoSat nvarchar(50) NULL,
    InsEstadual nvarchar(20) NULL,
    CodigoIbgeCidade bigint NULL,
    TipoComunicacaoSat bigint NULL,
    TipoEquipamentoSat bigint NULL,
    NumeroSerieSat nvarchar(20) NULL,
    Logotipo nvarchar(255) NULL,
    CnpjResponsavelTecnico nvarchar(18) NULL,
    TributosFederal decimal(18,2) NULL,
    TributosEstadual decimal(18,2) NULL,
    TributosMunicipal decimal(18,2) NULL,
    CertificadoDigital nvarchar(255) NULL,
    SenhaCertificadoDigital nvarchar(255) NULL,
    AliquotaIcmsSimples decimal(18,4) NULL,
    TokenCSCNFCe nvarchar(50) NULL,
    TokenNFCe int NULL
);

CREATE TABLE ConfiguracaoSistema (
    Id bigint NOT NULL PRIMARY KEY,
    AcumulaFormaPagamento bit NULL,
    AgrupoItensImpressao bit NULL,
    ImpressoraCaixa nvarchar(255) NULL,
    ImpressoraAlimentos nvarchar(255) NULL,
    ImpressoraBebidas nvarchar(255) NULL,
    ImprimirItemUnitario bit NULL,
    VersaoBanco nvarchar(10) NULL,
    TipoImpressoraCaixa int NULL,
    TipoImpressoraAlimentos int NULL,
    TipoImpressoraBebidas int NULL,
    PercentualMeiaPorcao decimal(18,2) NULL,
    CodigoMeiaPorcao bigint NULL,
    ImprimirEncerramento bit NULL,
    ImprimirDataAbertura bit NULL,
    ImprimirDataEncerramento bit NULL,
    IdTipoContaPadrao bigint NULL,
    ImprimirItemEmUmaLinha bit NULL,
    IdTipoVendaPdv bigint NULL,
    IdClientePdv bigint NULL,
    CfopVendaPdv int NULL,
    PastaArmazenamento nvarchar(255) NULL,
    ImprimirPagamento bit NULL,
    ImprimirCancelamentoConta bit NULL,
    ImprimirCancelamentoItem bit NULL,
    InformarGarcom bit NULL,
    PermiteTransferirComMesaAberta bit NULL,
    AplicativoMovelAtivo bit NULL,
    MovimentoEstoqueNoEncerramentoTurno bit NULL,
    EndPointCaixa nvarchar(255) NULL,
    IdSerieVenda bigint NULL,
    ReformaTributariaAtiva bit NULL,
    IdProdutoTaxaServico bigint NULL,
    IdProdutoFrete bigint NULL,
    EnviarDadosReforma bit NULL
);

CREATE TABLE ConfiguracaoEstacao (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Estacao nvarchar(100) NULL,
    ImpressoraCaixa nvarchar(255) NULL,
    LinhasQuebraPagina int NULL,
    TipoFonteCaixa int NULL,
    ImpressoraGrafica bit NULL,
    ImprimirPedidoCaixa bit NULL,
    TipoImpressao int NULL
);

CREATE TABLE NotaFiscal (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    TipoDocumento nvarchar(10) NULL,
    Documento bigint NULL,
    TipoDocumentoEmpresa nvarchar(1) NULL,
    DocumentoEmpresa nvarchar(14) NULL,
    Valor decimal(18,2) NULL,
    ChaveAcesso nvarchar(50) NULL,
    DataAutorizacao datetime NULL,
    DataCancelamento datetime NULL,
    QrCode nvarchar(max) NULL,
    IdentificacaoRegistro nvarchar(50) NULL,
    XmlNotaFiscal nvarchar(max) NULL,
    ProtocoloAutorizacao nvarchar(50) NULL,
    ProtocoloCancelamento nvarchar(50) NULL
);

CREATE TABLE SerieNotaFiscal (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL,
    Tipo nvarchar(20) NULL,
    Serie nvarchar(3) NULL,
    Modelo int NULL,
    UltimaNotaFiscal bigint NULL,
    FormatoUnidanfe nvarchar(50) NULL
);

CREATE TABLE FormaPagamento (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL,
    Tipo nvarchar(20) NULL,
    QuantidadeItens bigint NULL,
    FormaPagamentoSat bigint NULL,
    FormaPagamentoNFe bigint NULL
);

CREATE TABLE FormaPagamentoItem (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL,
    IdFormaPagamento bigint NULL,
    FormaPagamentoSat bigint NULL,
    FormaPagamentoNFe bigint NULL
);

CREATE TABLE Produto (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Codigo nvarchar(50) NULL,
    Nome nvarchar(255) NULL,
    Preco decimal(18,2) NULL,
    Descricao nvarchar(max) NULL,
    IdGrupo bigint NULL,
    IdGrupoImpressao bigint NULL,
    SolicitaValor bit NULL,
    IdGrupoFiscal bigint NULL,
    IdLocalizacaoPadrao bigint NULL,
    Unidade nvarchar(6) NULL,
    PrecoMeiaPorcao decimal(18,2) NULL,
    NomeMeiaPorcao nvarchar(255) NULL,
    Inativo bit NULL,
    ClassificacaoFiscal nvarchar(8) NULL,
    Kit bit NULL
);

CREATE TABLE GrupoProduto (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL
);

CREATE TABLE GrupoImpressao (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL,
    Impressora nvarchar(255) NULL,
    ImpressoraGrafica bit NULL,
    AgruparImpressao bit NULL
);

CREATE TABLE GrupoFiscal (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL,
    CstIcm nvarchar(4) NULL,
    CstPis nvarchar(4) NULL,
    CstCofins nvarchar(4) NULL,
    CstIpi nvarchar(4) NULL,
    ClassificacaoFiscal nvarchar(8) NULL,
    CfopVenda int NULL,
    AliquotaIcms decimal(18,4) NULL,
    AliquotaPis decimal(18,4) NULL,
    AliquotaCofins decimal(18,4) NULL,
    AliquotaIpi decimal(18,4) NULL,
    ClassificacaoTributaria nvarchar(10) NULL,
    CstReforma nvarchar(4) NULL
);

CREATE TABLE ProdutoInsumo (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdProduto bigint NULL,
    IdProdutoInsumo bigint NULL,
    Preco decimal(18,2) NULL,
    Quantidade decimal(18,3) NULL,
    Inativo bit NULL
);

CREATE TABLE ProdutoPromocao (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdProduto bigint NULL,
    QuantidadeVendida decimal(18,3) NULL,
    QuantidadeDesconto decimal(18,3) NULL,
    ValorVendido decimal(18,2) NULL,
    ValorDesconto decimal(18,2) NULL,
    Segunda bit NULL,
    Terca bit NULL,
    Quarta bit NULL,
    Quinta bit NULL,
    Sexta bit NULL,
    Sabado bit NULL,
    Domingo bit NULL,
    DataInicio datetime NULL,
    DataFim datetime NULL
);

CREATE TABLE ProdutoEstoque (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdProduto bigint NULL,
    IdEmpresa bigint NULL,
    IdLocalizacao bigint NULL,
    Saldo decimal(18,3) NULL,
    Disponivel decimal(18,3) NULL,
    PedidoVenda decimal(18,3) NULL,
    PedidoCompra decimal(18,3) NULL
);

CREATE TABLE ProdutoParametroEstoque (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdProduto bigint NULL,
    IdEmpresa bigint NULL,
    IdLocalizacaoPadrao bigint NULL,
    PrecoVenda decimal(18,4) NULL,
    PrecoCompra decimal(18,4) NULL,
    PrecoCusto decimal(18,4) NULL,
    PrecoMedio decimal(18,4) NULL,
    PrecoCotacao decimal(18,4) NULL
);

CREATE TABLE ProdutoMovimentacao (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdEmpresa bigint NULL,
    IdProduto bigint NULL,
    IdTipoMovimento bigint NULL,
    IdLocalizacao bigint NULL,
    Documento nvarchar(100) NULL,
    EntradaSaida nvarchar(1) NULL,
    DataMovimento datetime NULL,
    Quantidade decimal(18,3) NULL,
    SaldoAnterior decimal(18,3) NULL,
    SaldoFinal decimal(18,3) NULL,
    IdModulo bigint NULL,
    IdRegistroModulo bigint NULL,
    IdRegistroModuloItem bigint NULL,
    DataInc datetime NULL,
    IdUsuarioInc bigint NULL,
    Preco decimal(18,2) NULL
);

CREATE TABLE DiarioMovimentoEstoque (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdEmpresa bigint NULL,
    Data datetime NULL,
    Documento nvarchar(100) NULL,
    IdTipoMovimento bigint NULL,
    DataInc datetime NULL,
    IdUsuarioInc bigint NULL
);

CREATE TABLE TabelaTipoMovimentoEstoque (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL
);

CREATE TABLE TabelaTipoTributacao (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL
);

CREATE TABLE TabelaOrigemMercadoria (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL,
    Codigo nvarchar(2) NULL
);

CREATE TABLE TabelaSituacaoTributaria (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Codigo nvarchar(4) NULL,
    Nome nvarchar(255) NULL
);

CREATE TABLE TabelaTipoTributacaoProduto (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL,
    Codigo nvarchar(4) NULL
);

CREATE TABLE Localizacao (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL
);

CREATE TABLE Evento (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL
);

-- Caixa de entrada de NF-e (ZenlaNix.Nfe).
CREATE TABLE Nfe_Configuracao (
    Id bigint NOT NULL PRIMARY KEY,
    PastaDados nvarchar(255) NULL,
    PastaUniNfe nvarchar(255) NULL,
    Tempo int NULL,
    ProcessarRetornoAutomatico bit NULL
);

CREATE TABLE Nfe_DocumentoFiscal (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdEmpresa bigint NULL,
    ChaveAcesso nvarchar(44) NULL,
    NotaFiscal bigint NULL,
    DataEmissao datetime NULL,
    DataAutorizacao datetime NULL,
    DataCancelamento datetime NULL,
    DocumentoEmitente nvarchar(14) NULL,
    NomeEmitente nvarchar(255) NULL,
    ValorTotal decimal(18,2) NULL,
    TipoEmissao bigint NULL,
    TipoNotaFiscal bigint NULL,
    IdStatusManifestacao bigint NULL,
    IdStatusDocumentoFiscal bigint NULL,
    FileNameXml nvarchar(500) NULL,
    DadosXml nvarchar(max) NULL,
    TipoDocumento nvarchar(10) NULL,
    DataInc datetime NULL DEFAULT (getdate()),
    DocumentoTomadorCte nvarchar(14) NULL,
    PossuiCartaCorrecao bit NULL,
    PossuiManifestacao bit NULL,
    Cancelada bit NULL,
    SomenteResumo bit NULL,
    DataExportacao datetime NULL
);

CREATE TABLE Nfe_StatusDocumentoFiscal (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL
);

CREATE TABLE Nfe_StatusManifestacao (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL
);

CREATE TABLE Nfe_EventoDocumentoFiscal (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    IdDocumentoFiscal bigint NULL,
    TipoEvento bigint NULL,
    DataEvento datetime NULL,
    FileNameXml nvarchar(500) NULL,
    Sequencia bigint NULL,
    DescricaoEvento nvarchar(255) NULL,
    DataInc datetime NULL DEFAULT (getdate()),
    ChaveAcesso nvarchar(44) NULL,
    DadosXml nvarchar(max) NULL
);

CREATE TABLE Nfe_TipoEvento (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Nome nvarchar(100) NULL
);

CREATE TABLE Nfe_Empresa (
    Id bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Cnpj nvarchar(18) NULL,
    RazaoSocial nvarchar(255) NULL,
    UltimoNsu bigint NULL,
    UltimoNsuProcessado bigint NULL,
    UltimoNsuCte bigint NULL,
    UltimoNsuProcessadoCte bigint NULL,
    Certificado nvarchar(max) NULL,
    SenhaCertificado nvarchar(255) NULL,
    Inativa bit NULL,
    TipoCertificado nvarchar(50) NULL,
    SerialNumberCertificado nvarchar(100) NULL
);

-- Formas de pagamento: o Id é o código de Model.Ambiente.TipoFormaPagamento.
SET IDENTITY_INSERT FormaPagamento ON;
INSERT INTO FormaPagamento (Id, Nome, Tipo, QuantidadeItens, FormaPagamentoSat, FormaPagamentoNFe) VALUES
    (1, N'DINHEIRO', N'Dinheiro', 0, 1, 1),
    (2, N'CARTÃO', N'Cartao', 2, 3, 3),
    (3, N'VALE', N'Vale', 0, 11, 11),
    (4, N'CHEQUE', N'Cheque', 0, 2, 2),
    (5, N'DESCONTO', N'Desconto', 0, 101, 99),
    (6, N'PIX / TRANSFERÊNCIA', N'PixTransferencia', 0, 99, 17);
SET IDENTITY_INSERT FormaPagamento OFF;

-- Bandeiras de cartão (FormaPagamento 2).
INSERT INTO FormaPagamentoItem (Nome, IdFormaPagamento, FormaPagamentoSat, FormaPagamentoNFe) VALUES
    (N'VISA CRÉDITO', 2, 3, 3),
    (N'MASTERCARD DÉBITO', 2, 4, 4);

-- Tipos de movimento de estoque: o Id é o código de Model.Ambiente.TipoMovimentoEstoque.
SET IDENTITY_INSERT TabelaTipoMovimentoEstoque ON;
INSERT INTO TabelaTipoMovimentoEstoque (Id, Nome) VALUES (1, N'COMPRA'), (2, N'VENDA');
SET IDENTITY_INSERT TabelaTipoMovimentoEstoque OFF;

INSERT INTO Empresa (Nome, Apelido) VALUES (N'EMPRESA', N'EMPRESA');

-- VersaoBanco: a versão deste esquema (AtualizacaoBancoDados só atualiza a partir de 1.10).
INSERT INTO ConfiguracaoSistema (Id, VersaoBanco, AcumulaFormaPagamento, AgrupoItensImpressao, ImprimirItemUnitario,
    PercentualMeiaPorcao, ImprimirEncerramento, ImprimirDataAbertura, ImprimirDataEncerramento, ImprimirItemEmUmaLinha,
    ImprimirPagamento, ImprimirCancelamentoConta, ImprimirCancelamentoItem, InformarGarcom, PermiteTransferirComMesaAberta,
    AplicativoMovelAtivo, MovimentoEstoqueNoEncerramentoTurno, ReformaTributariaAtiva, EnviarDadosReforma)
VALUES (1, N'1.11', 0, 0, 0, 50, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);

-- Primeiro usuário: login ADMIN, senha inicial "admin" (README), gravada cifrada como Usuario.Gravar a grava
-- (ConversaoObjetos.Criptografar("admin")).
INSERT INTO Usuario (Nome, Login, Senha, IdEmpresa, PermiteAcessoRetaguarda, PermiteTransferirConta, PermiteCancelarConta,
    PermiteReabrirConta, PermiteFecharConta, PermiteCancelarItemNaConta)
VALUES (N'ADMINISTRADOR', N'ADMIN', N'quX7zMerMcHg0Bv8UW+pPg==', 1, 1, 1, 1, 1, 1, 1);
