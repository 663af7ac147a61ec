#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono in a virtual X display.
set -euo pipefail
cd "$(dirname "$0")"
# The IMAP tests talk to the local dovecot that ./imap-server.sh starts.
./imap-server.sh >/dev/null
export TELRANIX_IMAP_HOST="${TELRANIX_IMAP_HOST:-127.0.0.1}" TELRANIX_IMAP_PORT="${TELRANIX_IMAP_PORT:-993}"
dotnet build tests/TelraNix.Tests/TelraNix.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
status=0
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/TelraNix.Tests/bin/Debug/net48/TelraNix.Tests.dll -noshadow -parallel none | tee "$log" || status=$?
if [[ $(grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+' "$log" | tail -1) =~ Total:\ ([0-9]+),\ Errors:\ ([0-9]+),\ Failed:\ ([0-9]+) ]]; then
    echo "$((BASH_REMATCH[1] - BASH_REMATCH[2] - BASH_REMATCH[3])) passed, $((BASH_REMATCH[2] + BASH_REMATCH[3])) failed"
fi
rm -f "$log"
exit $status
