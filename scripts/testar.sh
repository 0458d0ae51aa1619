#!/bin/bash
# Compila a solução inteira e executa todos os testes (mono + xunit.runner.console sob xvfb-run, cultura pt-BR).
set -e
cd "$(dirname "$0")/.."
export LANG=pt_BR.UTF-8 MONO_IOMAP=all
bash scripts/construir-stubs.sh
dotnet build WeldeVan.sln -c Debug -nologo -v q -clp:ErrorsOnly
RUNNER=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
SAIDA=tests/bin/Debug/resultado.xml
rm -f "$SAIDA"
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$RUNNER" tests/bin/Debug/DorsaTra.WeldeVan.Tests.dll -xml "$SAIDA" -noshadow "$@"
RC=$?
set -e
python3 - "$SAIDA" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {int(a.get('skipped'))} skipped")
PY
exit $RC
