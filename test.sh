#!/usr/bin/env bash
# 构建并启动站点，等它应答后运行测试，再停止站点，以测试的结果退出
cd "$(dirname "$0")"
./start.sh &
site=$!
for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/Default.aspx && break
    sleep 1
done
dotnet test tests
rc=$?
kill $site
wait $site
exit $rc
