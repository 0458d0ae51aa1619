#!/bin/bash
# Compila os dublês nativos (fora do dotnet build): a biblioteca do equipamento SAT, stubs/Sat/bin/libweldevan-sat.so.
# Idempotente (make só refaz o que mudou); scripts/testar.sh chama antes de compilar a solução.
set -e
cd "$(dirname "$0")/.."
make -s -C stubs/Sat
