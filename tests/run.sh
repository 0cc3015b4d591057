#!/usr/bin/env bash
# Builds the kernel32 stand-in and the helper, then runs the helper as a user would on sleeps of
# its own; job control gives each background sleep its own process group that takes SIGINT.
set -m
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/libkernel32.dll.so stubs/kernel32.c || exit 1
dotnet build src -nologo -v quiet || exit 1
export LD_LIBRARY_PATH="$PWD/stubs"
helper=src/bin/Debug/net10.0/sigintHandler
passed=0
failed=0

check()
{
    if [ "$2" = "$3" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1: got $2, want $3"; fi
}

sleep 60 &
target=$!
"$helper" "$target" "$target"
check "helper exit code" $? 0
wait "$target"
check "target ended by SIGINT" $? 130

sleep 60 &
target=$!
"$helper" 2147483647 "$target"
check "exit code for a console pid no process has" $? 87
kill -0 "$target"
check "target lives on" $? 0
kill "$target"

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
