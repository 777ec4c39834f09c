#!/usr/bin/env bash
# Starts the upload server stand-in (stubs/checkPhoto.php on localhost:8080) and the image uploader under Mono,
# inside Xvfb when there is no display. test.sh installs what the machine lacks; the program is built here if it isn't yet.
cd "$(dirname "$0")"
[ -e src/imageUploader/bin/Release/net48/imageUploader.exe ] || dotnet build src/imageUploader -c Release
php -S localhost:8080 -t stubs &
server=$!
trap 'kill $server' EXIT
if [ -z "$DISPLAY" ]; then
    Xvfb :98 -screen 0 1024x768x24 >/dev/null 2>&1 &
    trap 'kill $server $!' EXIT
    export DISPLAY=:98
    sleep 1
fi
MONO_IOMAP=all mono src/imageUploader/bin/Release/net48/imageUploader.exe
