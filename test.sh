#!/usr/bin/env bash
# Builds UpdateSoft and runs it under mono on app folders made in a temp dir.
cd "$(dirname "$0")"
dotnet build -v q -nologo src/UpdateSoft/UpdateSoft >/dev/null || exit 1
E=$PWD/src/UpdateSoft/UpdateSoft/bin/Debug/net48/UpdateSoft.exe
T=$(mktemp -d); trap 'rm -rf "$T"' EXIT
pass=0; fail=0
check() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
app() { A="$T/$1 app"; mkdir -p "$A/update"; echo old >"$A/prices.csv"; echo new >"$A/update/prices.csv"
  printf '#!/bin/sh\ntouch "${0%%/*}/ran"\n' >"$A/update/shop.sh"; chmod +x "$A/update/shop.sh"; }
moved() { for i in $(seq 50); do [ -f "$A/ran" ] && break; sleep 0.2; done
  [ -f "$A/ran" ] && [ "$(cat "$A/prices.csv")" = new ] && [ -z "$(ls "$A/update")" ]; }

app update; timeout 60 mono "$E" $A/update/shop.sh
check update moved

app none; timeout 60 mono "$E" "$A/update/none.sh"; r=$?
check "no file" '[ $r = 0 ] && [ "$(cat "$A/update/prices.csv")" = new ] && [ ! -e "$A/shop.sh" ]'

app retry; rm "$A/prices.csv"; mkdir "$A/prices.csv"
timeout 60 xvfb-run -a bash -c 'mono "$0" $1/update/shop.sh & xdotool search --sync --onlyvisible --name OK >/dev/null
  rmdir "$1/prices.csv"; xdotool key Return; wait' "$E" "$A"
check retry moved

echo "$pass passed, $fail failed"; [ $fail = 0 ]
