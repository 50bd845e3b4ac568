#!/usr/bin/env bash
# Builds what is missing, starts the vendor service stand-in and the sample content site, then the program;
# the stand-ins stop when its window closes. Where there is no display, run it under xvfb-run -a.
set -eu
cd "$(dirname "$0")"
[ -f src/bin/Debug/net48/AudioVideoRipper.exe ] || dotnet build src
[ -f stubs/VendorService/bin/Debug/net48/VendorService.exe ] || dotnet build stubs/VendorService
mono stubs/VendorService/bin/Debug/net48/VendorService.exe &
service=$!
python3 -m http.server 8000 --bind 127.0.0.1 --directory stubs/site >/dev/null 2>&1 &
site=$!
trap 'kill $service $site' EXIT
# The window reads the service as it opens, so the stand-in must be answering first.
for i in $(seq 50); do
	python3 -c "import urllib.request; urllib.request.urlopen('http://127.0.0.1:8080/')" 2>/dev/null && break
	sleep 0.2
done
mono src/bin/Debug/net48/AudioVideoRipper.exe
