#!/usr/bin/env bash
# Compila tudo (programa, stand-ins e testes) e roda os testes com os serviços no ar.
source "$(dirname "$0")/comum.sh"
instalar
compilar
dotnet build "$RAIZ/tests/MonitoracaoSAT.Tests/MonitoracaoSAT.Tests.csproj" -o "$BUILD/testes" -nologo -v q
cp "$BUILD/programa/libdllsat.so" "$BUILD/programa/libmp2032.so" "$BUILD/programa/wordpad.exe" "$BUILD/testes/"
servicos
pacotes=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
cd "$BUILD/testes"
LANG=pt_BR.UTF-8 mono "$pacotes/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" MonitoracaoSAT.Tests.dll -parallel none -noshadow -xml "$BUILD/resultado.xml"
python3 -c "import sys, xml.etree.ElementTree as x; a = x.parse(sys.argv[1]).getroot()[0]; print(int(a.get('passed')), 'passed,', int(a.get('failed')), 'failed')" "$BUILD/resultado.xml"
