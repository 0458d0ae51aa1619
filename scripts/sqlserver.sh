#!/bin/bash
# Inicia o dublê do SQL Server (stubs/SqlServer) em segundo plano em 127.0.0.1,14330 (ou $SQLSERVER_PORTA), com os
# bancos numa pasta temporária (ou $SQLSERVER_DADOS), e espera a porta responder. Compila o dublê se preciso.
# Cada Initial Catalog novo vira um banco novo com o esquema DorsaTra.ZenreLin/sql/WeldeVan.sql.
set -e
cd "$(dirname "$0")/.."
PORTA=${SQLSERVER_PORTA:-14330}
porta_responde() { (exec 3<>/dev/tcp/127.0.0.1/"$PORTA") 2>/dev/null; }
if porta_responde; then echo "SQL Server (dublê) já responde em 127.0.0.1,$PORTA"; exit 0; fi
dotnet build stubs/SqlServer/SqlServer.csproj -c Debug -nologo -v q -clp:"ErrorsOnly;NoSummary"
DADOS=${SQLSERVER_DADOS:-$(mktemp -d /tmp/weldevan-sql.XXXXXX)}
mkdir -p "$DADOS/bin"
# roda de uma cópia, para que um build da solução não troque os arquivos do processo em execução
cp -r stubs/SqlServer/bin/Debug/. "$DADOS/bin/"
nohup dotnet "$DADOS/bin/SqlServerDuble.dll" --porta "$PORTA" --dados "$DADOS" \
  --esquema DorsaTra.ZenreLin/sql/WeldeVan.sql > "$DADOS/servidor.log" 2>&1 &
echo $! > "$DADOS/servidor.pid"
for _ in $(seq 1 60); do
  if porta_responde; then echo "SQL Server (dublê) em 127.0.0.1,$PORTA (pid $(cat "$DADOS/servidor.pid"), bancos em $DADOS)"; exit 0; fi
  sleep 0.5
done
echo "o dublê do SQL Server não respondeu na porta $PORTA:" >&2
cat "$DADOS/servidor.log" >&2
exit 1
