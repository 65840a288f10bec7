#!/usr/bin/env bash
# Compila e inicia o MonitoracaoSAT com os serviços e stand-ins, na pasta de trabalho run/.
source "$(dirname "$0")/comum.sh"
instalar
compilar
servicos
mkdir -p "$RAIZ/run"
cp -r "$BUILD/programa/." "$RAIZ/run/"
cd "$RAIZ/run"
LANG=pt_BR.UTF-8 exec mono MonitoracaoSAT.exe
