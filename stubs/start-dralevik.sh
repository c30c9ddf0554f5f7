#!/usr/bin/env bash
# Starts DraleVik as its user would, on this machine's stand-ins: the provider's network (two
# namespaces), the auth server stand-in with its own account file, the registry Run key folder
# that Windows always has, iexplore.exe on the PATH, and a settings file for the stand-in's
# account. DraleVik runs in the client namespace on the current display ($DISPLAY), through a
# copy of mono named DraleVik so that Mono names the process DraleVik, as Windows would.
set -eu
root=$(cd "$(dirname "$0")/.." && pwd)
bin=$root/BrasaNia/src/DraleVik/bin/Debug/net48
state=$root/stubs/AuthServer/bin
[ -f "$bin/DraleVik.exe" ] && [ -f "$state/Debug/net10.0/AuthServer.dll" ] || dotnet build "$root/DraleVik.slnx" -v q -nologo
mkdir -p /etc/mono/registry/LocalMachine/software/microsoft/windows/currentversion/run
[ -f "$state/accounts.json" ] || cp "$root/stubs/AuthServer/accounts.json" "$state/"
"$root/stubs/provider-net.sh" up
"$root/stubs/provider-net.sh" server "$state/accounts.json"
[ -f "$bin/settings.xml" ] || cat > "$bin/settings.xml" <<XML
<?xml version="1.0"?>
<XmlSettings>
  <username>client01</username>
  <password>secret01</password>
  <ShowPopups>1</ShowPopups>
</XmlSettings>
XML
[ -x "$bin/DraleVik" ] || cp "$(readlink -f "$(command -v mono)")" "$bin/DraleVik"
cd "$bin"
PATH="$root/stubs/bin:$PATH" IEXPLORE_LOG="$state/iexplore.log" MONO_IOMAP=all exec "$root/stubs/provider-net.sh" run ./DraleVik DraleVik.exe
