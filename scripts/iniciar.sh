#!/bin/bash
# Inicia o programa com os seus dublês, a partir da pasta de trabalho preparada para os caminhos fixos C:\... do código
# (no Mono eles ficam relativos a ela). Antes: scripts/instalar.sh (uma vez) e a compilação (scripts/testar.sh).
set -e
RAIZ="$(cd "$(dirname "$0")/.." && pwd)"
export LANG=pt_BR.UTF-8 MONO_IOMAP=all
PASTA="${WELDEVAN_PASTA:-$HOME/WeldeVan}"
mkdir -p "$PASTA"

# Servidor de licenças (stubs/Licenca) em 127.0.0.1:6000; licencas.example aponta para ele (/etc/hosts, instalar.sh).
if ! (exec 3<>/dev/tcp/127.0.0.1/6000) 2>/dev/null; then
  nohup python3 "$RAIZ/stubs/Licenca/licenca.py" >"$PASTA/licenca.log" 2>&1 &
  for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/6000) 2>/dev/null && break; sleep 0.1; done
fi

# UniDANFE (stubs/UniDanfe): Process.Start("c:\unimake\uninfe\unidanfe.exe") executa /unimake/uninfe/unidanfe.exe, e o
# File.Exists que o código faz antes procura na pasta de trabalho o arquivo de nome literal "c:\unimake\uninfe\unidanfe.exe".
UNIDANFE="$RAIZ/stubs/UniDanfe/bin/Debug/unidanfe.exe"
[ -f "$UNIDANFE" ] || { echo "falta $UNIDANFE: compile antes (scripts/testar.sh)" >&2; exit 1; }
mkdir -p /unimake/uninfe
ln -sfn "$UNIDANFE" /unimake/uninfe/unidanfe.exe
ln -sfn "$UNIDANFE" "$PASTA/c:\\unimake\\uninfe\\unidanfe.exe"

# Pastas fixas do SAT: ExportaDadosVenda grava em C:\DorsaTra\Temp e TratarRetorno em c:\dorsatra\temp. No Mono a gravação
# troca \ por / (MONO_IOMAP) mas não iguala maiúsculas e minúsculas, então as duas grafias existem como pastas.
mkdir -p "$PASTA/C:/DorsaTra/Temp" "$PASTA/c:/dorsatra/temp"

# Pastas fixas da NF-e/NFC-e (NFeService/NFCeService): C:\Temp\UniNfe\Envio e Retorno. O FileStream do Mono grava em
# C:/Temp/UniNfe/..., mas File.Exists e Directory.* tomam o nome literal (a cópia do XML autorizado para a pasta de
# armazenamento confere File.Exists): o nome literal é ligado à pasta.
for p in Envio Retorno; do
  mkdir -p "$PASTA/C:/Temp/UniNfe/$p"
  [ -L "$PASTA/C:\\Temp\\UniNfe\\$p" ] || ln -s "C:/Temp/UniNfe/$p" "$PASTA/C:\\Temp\\UniNfe\\$p"
done

# O programa, sob Xvfb, a partir da pasta de trabalho.
PROGRAMA="$RAIZ/002_DorsaTraWeldeVan/bin/Debug/DorsaTra.WeldeVan.exe"
[ -f "$PROGRAMA" ] || { echo "falta $PROGRAMA: compile antes (scripts/testar.sh)" >&2; exit 1; }
cd "$PASTA"
exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$PROGRAMA" "$@"
