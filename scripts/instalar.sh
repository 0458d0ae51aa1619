#!/bin/bash
# Instala (uma vez, idempotente) o que o build, os testes e o início do programa precisam nesta máquina Debian.
# gcc, make, pkg-config, libssl-dev e libxml2-dev compilam o dublê nativo do SAT (stubs/Sat); cups e cups-pdf dão a
# fila "PDF" para a impressão gráfica (PrintDocument), que sai em PDF em ~/PDF; o openssl faz o certificado A1 dos testes.
set -e
PACOTES="mono-complete xvfb xauth gcc make pkg-config libc6-dev libssl-dev libxml2-dev cups printer-driver-cups-pdf openssl"
FALTAM=""
for p in $PACOTES; do dpkg -s "$p" >/dev/null 2>&1 || FALTAM="$FALTAM $p"; done
if [ -n "$FALTAM" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $FALTAM >/dev/null
fi
command -v dotnet >/dev/null || { echo "dotnet SDK não encontrado" >&2; exit 1; }

# Impressão gráfica: o escalonador do CUPS rodando (perguntado a ele mesmo: um cupsd morto e não recolhido ainda casa
# com pgrep) e a fila PDF (cups-pdf), que vira a padrão se não houver outra.
LC_ALL=C lpstat -r 2>/dev/null | grep -q "is running" || /usr/sbin/cupsd
for i in $(seq 1 20); do LC_ALL=C lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
LC_ALL=C lpstat -d 2>/dev/null | grep -q "system default destination:" || lpadmin -d PDF

# O servidor de licenças do código (licencas.example) é o dublê em 127.0.0.1 (stubs/Licenca, iniciado por iniciar.sh).
grep -q "licencas\.example" /etc/hosts || echo "127.0.0.1 licencas.example" >> /etc/hosts
