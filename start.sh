#!/usr/bin/env bash
# 构建并启动页面：fastcgi-mono-server4 在 127.0.0.1:9000，nginx 在 127.0.0.1:8080，Ctrl+C 停止两者
set -e
cd "$(dirname "$0")"
dotnet build src -v q -nologo
mkdir -p logs
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > logs/fastcgi.log 2>&1 &
mono_pid=$!
nginx -p "$PWD/" -c nginx.conf -e logs/error.log &
nginx_pid=$!
trap 'kill $nginx_pid $mono_pid 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
echo "http://127.0.0.1:8080/Default.aspx"
wait
