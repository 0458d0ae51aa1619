#!/bin/bash
# Inicia o programa com os seus dublês:  bash scripts/iniciar.sh [caixa|configdb|configconexao]
# Compila se preciso, inicia o dublê do SQL Server (com o esquema), o do servidor de licenças e uma tela Xvfb, prepara a
# pasta de trabalho $WELDEVAN_PASTA (padrão ~/WeldeVan; os caminhos fixos C:\... do código ficam relativos a ela no Mono)
# e executa ali `mono DorsaTra.WeldeVan.exe [argumentos]`. O dublê de licenças recusa sempre: o programa mostra a
# mensagem de licença vencida e sai quando ela é confirmada (OK). Antes, uma vez: scripts/instalar.sh.
set -e
RAIZ="$(cd "$(dirname "$0")/.." && pwd)"
export LANG=pt_BR.UTF-8 MONO_IOMAP=all
PASTA="${WELDEVAN_PASTA:-$HOME/WeldeVan}"
PORTA_SQL="${SQLSERVER_PORTA:-14330}"
mkdir -p "$PASTA"
cd "$RAIZ"

# Compilação: quando falta o executável ou um fonte mudou desde a última compilação feita aqui.
PROGRAMA="$RAIZ/002_DorsaTraWeldeVan/bin/Debug/DorsaTra.WeldeVan.exe"
MARCA="$RAIZ/002_DorsaTraWeldeVan/bin/Debug/.compilado"
if [ ! -f "$PROGRAMA" ] || [ ! -f "$MARCA" ] || [ -n "$(find 0[0-9][0-9]_* stubs Directory.Build.props WeldeVan.sln -newer "$MARCA" \
     -type f -not -path '*/bin/*' -not -path '*/obj/*' -print -quit)" ]; then
  bash scripts/construir-stubs.sh
  dotnet build WeldeVan.sln -c Debug -nologo -v q -clp:ErrorsOnly
  touch "$MARCA"
fi

# SQL Server (stubs/SqlServer) em 127.0.0.1,$PORTA_SQL; um banco novo nasce com o esquema 005_DorsaTraZenreLin/sql/WeldeVan.sql.
bash scripts/sqlserver.sh

# Servidor de licenças (stubs/Licenca) em 127.0.0.1:6000. Auth.ValidarLicenca dá a licença por válida quando o pedido
# falha: licencas.example tem de apontar para o dublê (/etc/hosts, instalar.sh), sem proxy no caminho, e o dublê tem de
# responder por esse nome, senão o programa não é iniciado.
unset http_proxy HTTP_PROXY https_proxy HTTPS_PROXY all_proxy ALL_PROXY
getent hosts licencas.example | grep -q '^127\.0\.0\.1\b' \
  || { echo "licencas.example não aponta para 127.0.0.1: execute scripts/instalar.sh" >&2; exit 1; }
if ! (exec 3<>/dev/tcp/127.0.0.1/6000) 2>/dev/null; then
  nohup python3 "$RAIZ/stubs/Licenca/licenca.py" >"$PASTA/licenca.log" 2>&1 &
  for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/6000) 2>/dev/null && break; sleep 0.1; done
fi
(exec 3<>/dev/tcp/licencas.example/6000) 2>/dev/null \
  || { echo "o dublê do servidor de licenças não responde em licencas.example:6000" >&2; exit 1; }

# UniDANFE (stubs/UniDanfe): Process.Start("c:\unimake\uninfe\unidanfe.exe") executa /unimake/uninfe/unidanfe.exe, e o
# File.Exists que o código faz antes procura na pasta de trabalho o arquivo de nome literal "c:\unimake\uninfe\unidanfe.exe".
UNIDANFE="$RAIZ/stubs/UniDanfe/bin/Debug/unidanfe.exe"
mkdir -p /unimake/uninfe
ln -sfn "$UNIDANFE" /unimake/uninfe/unidanfe.exe
ln -sfn "$UNIDANFE" "$PASTA/c:\\unimake\\uninfe\\unidanfe.exe"

# Pastas fixas do SAT: ExportaDadosVenda grava em C:\DorsaTra\Temp e TratarRetorno em c:\dorsatra\temp. No Mono a gravação
# troca \ por / (MONO_IOMAP) mas não iguala maiúsculas e minúsculas, então as duas grafias existem como pastas.
mkdir -p "$PASTA/C:/DorsaTra/Temp" "$PASTA/c:/dorsatra/temp" "$PASTA/c:/DorsaTra"

# Pastas fixas da NF-e/NFC-e (NFeService/NFCeService): C:\Temp\UniNfe\Envio e Retorno. O FileStream do Mono grava em
# C:/Temp/UniNfe/..., mas File.Exists e Directory.* tomam o nome literal (a cópia do XML autorizado para a pasta de
# armazenamento confere File.Exists): o nome literal é ligado à pasta.
for p in Envio Retorno; do
  mkdir -p "$PASTA/C:/Temp/UniNfe/$p"
  [ -L "$PASTA/C:\\Temp\\UniNfe\\$p" ] || ln -s "C:/Temp/UniNfe/$p" "$PASTA/C:\\Temp\\UniNfe\\$p"
done

# c:\DorsaTra\DorsaTra.ini, seção [WeldeVan] (o ProductName), como configdb e configconexao o gravam: ambiente Local,
# servidor = o dublê, banco $WELDEVAN_BANCO (padrão WELDEVAN), usuário e senha vazios (o dublê aceita qualquer um).
# Só quando ainda não existe: o que o configdb/configconexao gravarem depois fica.
INI="$PASTA/c:/DorsaTra/DorsaTra.ini"
if [ ! -f "$INI" ]; then
  printf '[WeldeVan]\nServidorLocal=127.0.0.1,%s\nServidorRede=\nServidorExterno=\nDataBase=%s\nUsuario=\nSenha=\nSegurancaIntegrada=0\nUtilizarArquivoMFD=0\nArquivoMFD=\nAmbiente=Local\nBancoDeDados=Homologacao\n' \
    "$PORTA_SQL" "${WELDEVAN_BANCO:-WELDEVAN}" > "$INI"
fi

# Tela Xvfb própria (a primeira livre a partir de :${WELDEVAN_TELA:-90}), encerrada com o programa.
N=${WELDEVAN_TELA:-90}
while [ -e "/tmp/.X$N-lock" ] || [ -e "/tmp/.X11-unix/X$N" ]; do N=$((N + 1)); done
Xvfb ":$N" -screen 0 1280x1024x24 -nolisten tcp >"$PASTA/xvfb.log" 2>&1 &
XVFB=$!
trap 'kill $XVFB 2>/dev/null' EXIT
for i in $(seq 1 50); do [ -e "/tmp/.X11-unix/X$N" ] && break; sleep 0.1; done
export DISPLAY=":$N"
echo "WeldeVan em DISPLAY=:$N, pasta $PASTA (ver a tela: DISPLAY=:$N import -window root tela.png)"

cd "$PASTA"
mono "$PROGRAMA" "$@"
