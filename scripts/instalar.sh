#!/bin/bash
# Instala (uma vez, idempotente) o que o build, os testes e o início do programa precisam nesta máquina Debian.
set -e
PACOTES="mono-complete xvfb xauth"
FALTAM=""
for p in $PACOTES; do dpkg -s "$p" >/dev/null 2>&1 || FALTAM="$FALTAM $p"; done
if [ -n "$FALTAM" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $FALTAM >/dev/null
fi
command -v dotnet >/dev/null || { echo "dotnet SDK não encontrado" >&2; exit 1; }
