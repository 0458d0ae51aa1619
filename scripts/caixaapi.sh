#!/bin/bash
# Inicia o dublê da API do caixa (stubs/CaixaApi; ConfiguracaoSistema.EndPointCaixa = http://127.0.0.1:5080/) em segundo
# plano em 127.0.0.1:5080 (ou $CAIXAAPI_PORTA) e espera a porta responder. Compila o dublê se preciso. Os argumentos vão
# para o dublê, por exemplo:
#   bash scripts/caixaapi.sh --conexao "Data Source=127.0.0.1,14330;Initial Catalog=WeldeVan;User ID=sa;Password=x" \
#     --usuario 1:senha --impressora Cozinha
set -e
cd "$(dirname "$0")/.."
PORTA=${CAIXAAPI_PORTA:-5080}
porta_responde() { (exec 3<>/dev/tcp/127.0.0.1/"$PORTA") 2>/dev/null; }
if porta_responde; then echo "API do caixa (dublê) já responde em 127.0.0.1:$PORTA"; exit 0; fi
dotnet build stubs/CaixaApi/CaixaApi.csproj -c Debug -nologo -v q -clp:"ErrorsOnly;NoSummary"
PASTA=$(mktemp -d /tmp/weldevan-caixaapi.XXXXXX)
# roda de uma cópia, para que um build da solução não troque os arquivos do processo em execução
cp -r stubs/CaixaApi/bin/Debug/. "$PASTA/"
LANG=pt_BR.UTF-8 nohup mono "$PASTA/CaixaApiDuble.exe" --porta "$PORTA" "$@" > "$PASTA/servidor.log" 2>&1 &
echo $! > "$PASTA/servidor.pid"
for _ in $(seq 1 60); do
  if porta_responde; then echo "API do caixa (dublê) em http://127.0.0.1:$PORTA/ (pid $(cat "$PASTA/servidor.pid"), log em $PASTA/servidor.log)"; exit 0; fi
  if ! kill -0 "$(cat "$PASTA/servidor.pid")" 2>/dev/null; then break; fi
  sleep 0.5
done
echo "o dublê da API do caixa não respondeu na porta $PORTA:" >&2
cat "$PASTA/servidor.log" >&2
exit 1
