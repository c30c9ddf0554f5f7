#!/usr/bin/env bash
# Builds every project, then runs all the tests under Mono: AxControlsLib's on the stand-ins of
# its native controls, DraleVik's in the client namespace of the provider's network stand-in
# against the auth server stand-in. Needs root (network namespaces) and mono, Xvfb, xdotool.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
cd "$root"
dotnet build DraleVik.slnx -v q -nologo
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"

if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    export DISPLAY=:99
    sleep 2
fi
mkdir -p /etc/mono/registry/LocalMachine/software/microsoft/windows/currentversion/run

# A fresh copy of the test accounts for the auth server stand-in, with the update it serves:
# a program that leaves updated.txt where it is started.
work=$(mktemp -d)
cp BrasaNia/tests/data/accounts.json "$work/"
echo 'class Update { static void Main() { System.IO.File.WriteAllText("updated.txt", "updated"); } }' > "$work/update.cs"
mcs -out:"$work/update-payload.exe" "$work/update.cs" >/dev/null
stubs/provider-net.sh up
stubs/provider-net.sh server "$work/accounts.json"

status=0
(cd AxControlsLib/tests/bin/Debug/net48 && mono "$runner" AxControlsLib.Tests.dll) | tee "$work/ax.log" || status=1
(cd BrasaNia/tests/bin/Debug/net48 && PATH="$root/stubs/bin:$PATH" IEXPLORE_LOG="$work/iexplore.log" MONO_IOMAP=all \
    "$root/stubs/provider-net.sh" run mono "$runner" DraleVik.Tests.dll) | tee "$work/dralevik.log" || status=1

kill "$(cat "$work/authserver.pid")"
stubs/provider-net.sh down
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$work/ax.log" "$work/dralevik.log" |
    awk '{ t += $1; f += $2 + $3; s += $4 } END { printf "xunit: %d passed, %d failed, %d skipped\n", t - f - s, f, s }'
exit $status
