#!/usr/bin/env bash
# Installs what is missing (Mono with Windows Forms, libgdiplus, Xvfb, php-cli), builds the program and its tests,
# runs the tests under Mono inside Xvfb and ends with a line "N passed, N failed".
set -e
cd "$(dirname "$0")"
packages="mono-devel libgdiplus xvfb php-cli"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $packages
fi
dotnet build tests -c Release
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
if [ -z "$DISPLAY" ]; then
    Xvfb :97 -screen 0 1024x768x24 >/dev/null 2>&1 &
    xvfb=$!
    trap 'kill $xvfb' EXIT
    export DISPLAY=:97
    sleep 1
fi
export MONO_IOMAP=all HOME="$(mktemp -d)"
set +e
rm -f tests/bin/results.xml
mono "$runner" tests/bin/Release/net48/imageUploader.Tests.dll -noshadow -xml tests/bin/results.xml
python3 - tests/bin/results.xml <<'PY'
import sys, xml.etree.ElementTree as tree
total = tree.parse(sys.argv[1]).getroot().find("assembly")
passed, failed = int(total.get("passed")), int(total.get("failed")) + int(total.get("errors", 0))
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed or not passed else 0)
PY
