# Funções comuns aos comandos do README: instalar, compilar e subir os serviços de que o programa precisa.
# Uso: source scripts/comum.sh (a partir da raiz do projeto).
set -e
export RAIZ=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
export BUILD=$RAIZ/build

instalar() {
    local faltam=""
    for p in mono-complete xvfb libgdiplus postgresql python3-aiosmtpd gcc imagemagick; do
        dpkg -s "$p" >/dev/null 2>&1 || faltam="$faltam $p"
    done
    if [ -n "$faltam" ]; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q $faltam
    fi
}

compilar() {
    cd "$RAIZ"
    dotnet build src/MonitoracaoSAT.csproj -o "$BUILD/programa" -nologo -v q
    dotnet build stubs/gateway/Gateway.csproj -o "$BUILD/gateway" -nologo -v q
    dotnet build stubs/iniciando/Iniciando.csproj -o "$BUILD/iniciando" -nologo -v q
    dotnet build stubs/wordpad/Wordpad.csproj -o "$BUILD/wordpad" -nologo -v q
    cp "$BUILD/wordpad/wordpad.exe" "$BUILD/programa/"
    gcc -shared -fPIC -O2 -o "$BUILD/programa/libdllsat.so" stubs/sat/sat.c
    gcc -shared -fPIC -O2 -o "$BUILD/programa/libmp2032.so" stubs/mp2032/mp2032.c
    # Pasta do servidor de downloads, montada a partir do que foi compilado (nada binário vai para o git)
    local www=$BUILD/www
    rm -rf "$www"
    mkdir -p "$www/SAT/Monitoracao" "$www/SAT/impressoras/bematechMP4200" "$www/SAT/DLL/BEMATECH/RB-1000 FI" "$www/SAT/DLL/ELGIN/SAT Linker"
    gzip -c "$BUILD/iniciando/Iniciando.exe" > "$www/SAT/Monitoracao/Iniciando.exe.ZIP"
    gzip -c "$BUILD/programa/MonitoracaoSAT.exe" > "$www/SAT/Monitoracao/MonitoracaoSAT.exe.ZIP"
    (cd "$BUILD/programa" && python3 -m zipfile -c "$www/NpgSql4.zip" Npgsql.dll System.*.dll)
    gzip -c "$BUILD/programa/libmp2032.so" > "$www/SAT/impressoras/bematechMP4200/mp2032.dll.ZIP"
    gzip -c "$BUILD/programa/libmp2032.so" > "$www/SAT/impressoras/bematechMP4200/SiUSBXp.dll.ZIP"
    gzip -c "$BUILD/programa/libdllsat.so" > "$www/SAT/DLL/BEMATECH/RB-1000 FI/BemaSAT32.dll.ZIP"
    gzip -c "$BUILD/programa/libdllsat.so" > "$www/SAT/DLL/ELGIN/SAT Linker/dllsat.dll.ZIP"
    gzip -c "$BUILD/programa/libdllsat.so" > "$www/SAT/DLL/ELGIN/SAT Linker/zlib.dll.ZIP"
}

# Espera uma porta TCP local abrir
esperar_porta() {
    for i in $(seq 1 60); do
        (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0
        sleep 0.5
    done
    echo "porta $1 não abriu" >&2; return 1
}

# Encerra o processo (padrão do pkill) e espera a porta fechar
parar() {
    pkill -f "$1" 2>/dev/null || true
    while (exec 3<>/dev/tcp/127.0.0.1/$2) 2>/dev/null; do sleep 0.2; done
}

servicos() {
    # Nomes de host que o código usa, apontados para esta máquina
    grep -q "wslinux.example" /etc/hosts || echo "127.0.0.1 wslinux.example servidor.example atualizacao.example" >> /etc/hosts

    # PostgreSQL com banco novo: esquema e dados de exemplo
    pg_ctlcluster 15 main start 2>/dev/null || true
    esperar_porta 5432
    parar "gateway/Gateway.exe" 5001
    su postgres -c "psql -q -c \"DROP DATABASE IF EXISTS monitoracao WITH (FORCE)\"" >/dev/null
    su postgres -c "psql -q -c \"DO \\\$\\\$BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'monitoracao') THEN CREATE ROLE monitoracao LOGIN PASSWORD 'monitoracao'; END IF; END\\\$\\\$\"" >/dev/null
    su postgres -c "psql -q -c \"CREATE DATABASE monitoracao OWNER monitoracao ENCODING 'UTF8' TEMPLATE template0\"" >/dev/null
    PGPASSWORD=monitoracao PGCLIENTENCODING=UTF8 psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U monitoracao -d monitoracao -f "$RAIZ/db/schema.sql" -f "$RAIZ/tests/data/dados.sql" >/dev/null

    # Gateway do banco (wslinux.example:5001)
    LANG=pt_BR.UTF-8 nohup mono "$BUILD/gateway/Gateway.exe" > "$BUILD/gateway.log" 2>&1 &
    esperar_porta 5001

    # Servidor de downloads (servidor.example e atualizacao.example, porta 80)
    parar "http.server 80" 80
    nohup python3 -m http.server 80 --bind 127.0.0.1 --directory "$BUILD/www" > "$BUILD/www.log" 2>&1 &
    esperar_porta 80

    # SMTP local: as mensagens ficam em build/correio (Maildir)
    parar "aiosmtpd -n -l 127.0.0.1:2525" 2525
    mkdir -p "$BUILD/correio/new" "$BUILD/correio/cur" "$BUILD/correio/tmp"
    nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$BUILD/correio" > "$BUILD/smtp.log" 2>&1 &
    esperar_porta 2525

    # Tela virtual quando não há DISPLAY
    if [ -z "$DISPLAY" ]; then
        pgrep -f "Xvfb :99" >/dev/null || (nohup Xvfb :99 -screen 0 1280x800x24 > /dev/null 2>&1 &)
        export DISPLAY=:99
        while [ ! -e /tmp/.X11-unix/X99 ]; do sleep 0.2; done
    fi
}
