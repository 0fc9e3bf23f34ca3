#!/bin/bash
# Builds every part, starts the site on a fresh database (port TEST_PORT, default 8090)
# and runs all the tests; exits non-zero when the build or a test fails.
set -e
cd "$(dirname "$0")"
dotnet build CompulsoryBackEnd.slnx -nologo -v q
PORT=${TEST_PORT:-8090}
WORK=$(mktemp -d)
cp -r out/site "$WORK/site"
SITE_ROOT="$WORK/site" NO_BUILD=1 PORT=$PORT setsid ./site.sh > "$WORK/site.log" 2>&1 &
SITE=$!
trap 'kill -- -$SITE 2>/dev/null; rm -rf "$WORK"' EXIT
for i in $(seq 120); do
  curl -sf -o /dev/null "http://127.0.0.1:$PORT/Login.aspx" && break
  sleep 1
done
export SITE_URL="http://127.0.0.1:$PORT/" SITE_DB="$WORK/site/App_Data/compulsory.db"
cd tests/Compulsory.Tests/bin/Debug/net48
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" Compulsory.Tests.dll -noshadow
