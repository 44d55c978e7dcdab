#!/usr/bin/env bash
# Stops what server-start.sh started (nginx, fastcgi-mono-server4 and the stand-in services of RUN_DIR).
HERE="$(cd "$(dirname "$0")/.." && pwd)"
RUN_DIR="${TMS_RUN_DIR:-$HERE/run}"
if [ -f "$RUN_DIR/nginx.pid" ]; then
  kill "$(cat "$RUN_DIR/nginx.pid")" 2>/dev/null || true
  rm -f "$RUN_DIR/nginx.pid"
fi
if [ -f "$RUN_DIR/fastcgi.pid" ]; then
  pid="$(cat "$RUN_DIR/fastcgi.pid")"
  kill -- -"$pid" 2>/dev/null || kill "$pid" 2>/dev/null || true
  for i in $(seq 1 10); do kill -0 "$pid" 2>/dev/null || break; sleep 0.5; done
  kill -9 -- -"$pid" 2>/dev/null || true
  rm -f "$RUN_DIR/fastcgi.pid"
fi
if [ -f "$RUN_DIR/stubs.pid" ]; then
  kill "$(cat "$RUN_DIR/stubs.pid")" 2>/dev/null || true
  rm -f "$RUN_DIR/stubs.pid"
fi
echo stopped
