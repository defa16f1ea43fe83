#!/usr/bin/env bash
# Builds AlveLix and its stand-ins, starts MariaDB and the server stand-in (a fresh sample database), and runs
# the tests under a display. ALVELIX_PORT / ALVELIX_RUN / ALVELIX_DBNAME as in run.sh.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_BROWSER_ENGINE=webkit   # Mono's WebBrowser control takes the stand-in stubs/MonoWebKit
export ALVELIX_PORT="${ALVELIX_PORT:-18080}" ALVELIX_RUN="${ALVELIX_RUN:-$PWD/run}" ALVELIX_DBNAME="${ALVELIX_DBNAME:-alvelix}"
flock /tmp/alvelix-build.lock dotnet build tests/AlveLix.Tests -nologo -v q
flock /tmp/alvelix-build.lock dotnet build stubs/server/server.csproj -nologo -v q
# a fresh server stand-in (it reloads the sample book when it starts)
if [ -f "$ALVELIX_RUN/server.pid" ]; then kill "$(cat "$ALVELIX_RUN/server.pid")" 2>/dev/null || true; sleep 1; fi
rm -rf "$ALVELIX_RUN"
ALVELIX_PRINT=1 ./run.sh check >/dev/null
trap 'kill "$(cat "$ALVELIX_RUN/server.pid")" 2>/dev/null || true' EXIT
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/AlveLix.Tests --no-build -nologo "$@"
