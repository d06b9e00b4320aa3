#!/usr/bin/env bash
# Starts the client against the stand-in update server: builds, serves the packaged bundles as
# resource version 2 on 127.0.0.1 (PORT, default 8765), writes that address to
# StreamingAssets/UpdateServer.txt, runs the launcher from an empty persistent folder, stops the
# server. Extra arguments go to the launcher (--seconds N).
set -euo pipefail
cd "$(dirname "$0")/.."
port="${PORT:-8765}"
dotnet build examples/Launcher/Launcher.csproj -c Release -nologo -v q
dotnet build stubs/UpdateServer/UpdateServer.csproj -c Release -nologo -v q
content=build/UpdateContent
rm -rf "$content" build/PersistentData
mkdir -p "$content"
cp build/StreamingAssets/AssetBundles/Windows/* "$content/"
echo 2 > "$content/version"
mono stubs/UpdateServer/bin/Release/net48/UpdateServer.exe "$port" 2 "$content" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
echo "http://127.0.0.1:$port/verify?" > build/StreamingAssets/UpdateServer.txt
for _ in $(seq 50); do
    (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
    sleep 0.2
done
mono examples/Launcher/bin/Release/net48/Launcher.exe --auto-yes "$@"
