#!/bin/bash
# Starts AlveLix the way its users do: with the metaXml a web page passes (URL-encoded, ^ for spaces,
# # for quotes), against the server stand-in (stubs/server) and MariaDB.
#
#   ./run.sh EXEFORM [ARG]        e.g. ./run.sh alvelix, ./run.sh fileview SIN, ./run.sh downlaw
#   ./run.sh test EXEFORM [ARG]   the same metaXml through the file c:\velvetix\metaXml.xml and the argument "test"
#
# EXEFORM is one of the files stubs/server/meta/EXEFORM.xml (ARG fills {ARG}: the filecd of fileview, default JUN).
# Environment: ALVELIX_PORT (default 18080), ALVELIX_PBE=1 (config and query files PBEWithMD5AndDES-encrypted
# on the wire, queries sent as files), ALVELIX_RUN (run folder, default ./run), ALVELIX_DBNAME (database, default alvelix).
set -e
shopt -u patsub_replacement 2>/dev/null || true   # "&" in a ${x//a/b} replacement stays a plain "&"
ROOT="$(cd "$(dirname "$(readlink -f "$0")")" && pwd)"
PORT="${ALVELIX_PORT:-18080}"
RUN="${ALVELIX_RUN:-$ROOT/run}"
SERVER="http://127.0.0.1:$PORT/"

MODE=arg
if [ "$1" = "test" ]; then MODE=test; shift; fi
EXEFORM="$1"
ARG="${2:-JUN}"
META="$ROOT/stubs/server/meta/$EXEFORM.xml"
if [ -z "$EXEFORM" ] || [ ! -f "$META" ]; then
    echo "usage: $0 [test] EXEFORM [ARG]; EXEFORM one of:" $(cd "$ROOT/stubs/server/meta" && ls | sed 's/\.xml$//') >&2
    exit 2
fi

# 1. MariaDB (root through the unix socket)
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
    service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 1 30); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi

# 2. the server stand-in (loads db/schema.sql and the sample book into a fresh database when it starts)
mkdir -p "$RUN"
if ! curl -sf -o /dev/null "${SERVER}AlveLix.exe.config"; then
    dotnet build "$ROOT/stubs/server/server.csproj" -nologo -v q >/dev/null
    ALVELIX_DBNAME="${ALVELIX_DBNAME:-alvelix}" nohup dotnet "$ROOT/stubs/server/bin/Debug/net10.0/AlveLixServer.dll" "$PORT" "$RUN/server-data" \
        >"$RUN/server.log" 2>&1 &
    echo $! >"$RUN/server.pid"
    for i in $(seq 1 60); do curl -sf -o /dev/null "${SERVER}AlveLix.exe.config" && break; sleep 1; done
    curl -sf -o /dev/null "${SERVER}AlveLix.exe.config" || { echo "server stand-in did not start, see $RUN/server.log" >&2; exit 1; }
fi

# 3. the run folder: the program, and the literal Windows file names it uses (c:\velvetix\...)
if [ ! -f "$ROOT/src/bin/Debug/net48/AlveLix.exe" ]; then
    dotnet build "$ROOT/src/AlveLix.csproj" -nologo -v q >/dev/null
fi
cp -r "$ROOT/src/bin/Debug/net48/." "$RUN/"
cd "$RUN"
mkdir -p 'c:\mten\xml' 'c:\mten\send' 'c:\mten\fileuploadTmp' down
# a browser stand-in: the pages the program opens (drafting page, approval URL) are written to browser.log
cat >browser.sh <<'EOF'
#!/bin/sh
# Stand-in for the web browser the program starts: records the address it was asked to open.
echo "$*" >>"$(dirname "$0")/browser.log"
EOF
chmod +x browser.sh
# the same for Internet Explorer, which the program starts by name ("IExplore.exe": downloadfile's result page), on the PATH
mkdir -p bin
printf '#!/bin/sh\n# Stand-in for IExplore.exe: records the address it was asked to open.\necho "$*" >>"%s/browser.log"\n' "$PWD" >bin/IExplore.exe
chmod +x bin/IExplore.exe
export PATH="$PWD/bin:$PATH"
# hwpCompare.exe (outside program) stand-in: writes the arguments it got to hwpCompare.args.
# Mono's Process.Start turns "c:\velvetix\exe\hwpCompare.exe" into /velvetix/exe/hwpCompare.exe.
HWPCOMP='#!/bin/sh
# Stand-in for hwpCompare.exe (the HWP document comparer): writes the arguments it got to a file.
printf "%s\n" "$@" >hwpCompare.args'
printf '%s\n' "$HWPCOMP" >'c:\velvetix\exe\hwpCompare.exe'
chmod +x 'c:\velvetix\exe\hwpCompare.exe'
if mkdir -p /velvetix/exe 2>/dev/null; then
    printf '%s\n' "$HWPCOMP" >/velvetix/exe/hwpCompare.exe && chmod +x /velvetix/exe/hwpCompare.exe
fi

# 4. the metaXml, encoded as the web page passes it
CONFIG="${SERVER}AlveLix.exe.config"
XML="$(cat "$META")"
if [ "$ALVELIX_PBE" = "1" ]; then
    CONFIG="${CONFIG}?pbe=1&amp;getQueryReqFile=1"
    XML="${XML/<\/metaXml>/  <PBEWithMD5AndDES>1</PBEWithMD5AndDES>
</metaXml>}"
    XML="${XML//\{SERVER\}AlveLix.exe.config\?/$CONFIG&amp;}"   # a meta's own ?SITE=.. joins the query
fi
XML="${XML//\{SERVER\}AlveLix.exe.config/$CONFIG}"
XML="${XML//\{SERVER\}/$SERVER}"
XML="${XML//\{BROWSER\}/$RUN/browser.sh}"
XML="${XML//\{ARG\}/$ARG}"
ENCODED="$(printf '%s' "$XML" | tr -d '\r\n' | sed 's/>  *</></g' | tr ' "' '^#' \
    | perl -pe 's/([^A-Za-z0-9^#<>\/=:?._\-])/sprintf("%%%02X", ord($1))/ge')"

if [ "$MODE" = "test" ]; then
    printf '%s' "$ENCODED" >'c:\velvetix\metaXml.xml'
    set -- test
else
    set -- "$ENCODED"
fi

# ALVELIX_PRINT=1: only prepare, and print the argument (the tests start the program themselves)
if [ "$ALVELIX_PRINT" = "1" ]; then printf '%s\n' "$1"; exit 0; fi

# 5. the program, under a display; Mono's WebBrowser control takes the page-keeping stand-in (stubs/MonoWebKit)
export MONO_BROWSER_ENGINE=webkit
if [ -n "$DISPLAY" ]; then
    exec mono AlveLix.exe "$@"
else
    exec xvfb-run -a mono AlveLix.exe "$@"
fi
