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
mkdir -p "$PASTA"
cd "$RAIZ"

# Compilação: quando falta o executável ou um fonte mudou desde a última compilação feita aqui.
PROGRAMA="$RAIZ/DorsaTra.WeldeVan/bin/Debug/DorsaTra.WeldeVan.exe"
MARCA="$RAIZ/DorsaTra.WeldeVan/bin/Debug/.compilado"
if [ ! -f "$PROGRAMA" ] || [ ! -f "$MARCA" ] || [ -n "$(find DorsaTra.* ZenlaNix.* stubs Directory.Build.props WeldeVan.sln -newer "$MARCA" \
     -type f -not -path '*/bin/*' -not -path '*/obj/*' -print -quit)" ]; then
  bash scripts/construir-stubs.sh
  dotnet build WeldeVan.sln -c Debug -nologo -v q -clp:ErrorsOnly
  touch "$MARCA"
fi

# SQL Server (stubs/SqlServer) em 127.0.0.1,${SQLSERVER_PORTA:-14330}; um banco novo nasce com o esquema DorsaTra.ZenreLin/sql/WeldeVan.sql.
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

# A pasta de trabalho: o UniDANFE, as pastas fixas c:\... do código e o INI apontando para o dublê do SQL Server.
bash scripts/preparar-pasta.sh "$PASTA"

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
