#!/bin/bash
# Instala (uma vez, idempotente) o que o build, os testes e o início do programa precisam nesta máquina Debian.
# gcc, make, pkg-config, libssl-dev e libxml2-dev compilam o dublê nativo do SAT (stubs/Sat).
set -e
PACOTES="mono-complete xvfb xauth gcc make pkg-config libc6-dev libssl-dev libxml2-dev"
FALTAM=""
for p in $PACOTES; do dpkg -s "$p" >/dev/null 2>&1 || FALTAM="$FALTAM $p"; done
if [ -n "$FALTAM" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $FALTAM >/dev/null
fi
command -v dotnet >/dev/null || { echo "dotnet SDK não encontrado" >&2; exit 1; }
