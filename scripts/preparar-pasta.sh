#!/bin/bash
# Prepara a pasta de trabalho do programa:  bash scripts/preparar-pasta.sh <pasta>
# No Mono os caminhos fixos c:\... do código ficam relativos à pasta atual: esta é a pasta em que o iniciar.sh executa o
# programa e em que os testes abrem as telas. Idempotente; o UniDANFE é o de stubs/UniDanfe já compilado.
set -e
RAIZ="$(cd "$(dirname "$0")/.." && pwd)"
PASTA="$1"
mkdir -p "$PASTA"

# UniDANFE (stubs/UniDanfe): Process.Start("c:\unimake\uninfe\unidanfe.exe") executa /unimake/uninfe/unidanfe.exe, e o
# File.Exists que o código faz antes procura na pasta de trabalho o arquivo de nome literal "c:\unimake\uninfe\unidanfe.exe".
UNIDANFE="$RAIZ/stubs/UniDanfe/bin/Debug/unidanfe.exe"
mkdir -p /unimake/uninfe
ln -sfn "$UNIDANFE" /unimake/uninfe/unidanfe.exe
ln -sfn "$UNIDANFE" "$PASTA/c:\\unimake\\uninfe\\unidanfe.exe"

# Pastas fixas em mais de uma grafia: o INI em c:\DorsaTra, o SAT em C:\DorsaTra\Temp (ExportaDadosVenda) e
# c:\dorsatra\temp (TratarRetorno). Com duas pastas reais para a mesma (C: e c:), o Mono (MONO_IOMAP) lê numa e grava na
# outra: cada caminho é uma pasta real só, em C:, e as outras grafias são ligações a ela. Uma pasta preparada antes em duas
# grafias fica com o INI que era lido (c:\DorsaTra\DorsaTra.ini).
if [ -d "$PASTA/c:" ] && [ ! -L "$PASTA/c:" ]; then
  mkdir -p "$PASTA/C:/DorsaTra"
  [ ! -f "$PASTA/c:/DorsaTra/DorsaTra.ini" ] || mv -f "$PASTA/c:/DorsaTra/DorsaTra.ini" "$PASTA/C:/DorsaTra/"
  rm -rf "$PASTA/c:"
fi
mkdir -p "$PASTA/C:/DorsaTra/Temp"
ln -sfn C: "$PASTA/c:"
ln -sfn DorsaTra "$PASTA/C:/dorsatra"
ln -sfn Temp "$PASTA/C:/DorsaTra/temp"

# Pastas fixas da NF-e/NFC-e (NFeService/NFCeService): C:\Temp\UniNfe\Envio e Retorno. O FileStream do Mono grava em
# C:/Temp/UniNfe/..., mas File.Exists e Directory.* tomam o nome literal (a cópia do XML autorizado para a pasta de
# armazenamento confere File.Exists): o nome literal é ligado à pasta.
for p in Envio Retorno; do
  mkdir -p "$PASTA/C:/Temp/UniNfe/$p"
  [ -L "$PASTA/C:\\Temp\\UniNfe\\$p" ] || ln -s "C:/Temp/UniNfe/$p" "$PASTA/C:\\Temp\\UniNfe\\$p"
done

# c:\DorsaTra\DorsaTra.ini, seção [WeldeVan] (o ProductName), como configdb e configconexao o gravam: ambiente Local,
# servidor = o dublê do SQL Server, banco $WELDEVAN_BANCO (padrão DORSATRA, o banco do Backup e Restauração), usuário e
# senha vazios (o dublê aceita qualquer um). Só quando ainda não existe: o que o configdb/configconexao gravarem depois fica.
INI="$PASTA/c:/DorsaTra/DorsaTra.ini"
if [ ! -f "$INI" ]; then
  printf '[WeldeVan]\nServidorLocal=127.0.0.1,%s\nServidorRede=\nServidorExterno=\nDataBase=%s\nUsuario=\nSenha=\nSegurancaIntegrada=0\nUtilizarArquivoMFD=0\nArquivoMFD=\nAmbiente=Local\nBancoDeDados=Homologacao\n' \
    "${SQLSERVER_PORTA:-14330}" "${WELDEVAN_BANCO:-DORSATRA}" > "$INI"
fi
