#!/bin/bash
# Serve the web site on 127.0.0.1: nginx (static files) in front of fastcgi-mono-server4 (ASP.NET).
# Usage: ./start.sh [port] [site-dir]   (defaults: 8080, 001_Belrolio/src beside this script)
# Runs in the foreground; Ctrl+C, SIGTERM or the death of this script stops both servers.
set -u
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
site=$(cd "${2:-$here/001_Belrolio/src}" 2>/dev/null && pwd) || { echo "no site folder: ${2:-$here/001_Belrolio/src}" >&2; exit 1; }
[[ $port =~ ^[0-9]+$ ]] || { echo "bad port: $port" >&2; exit 1; }
(exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && { echo "port $port is already in use" >&2; exit 1; }

# Per-instance folder: nginx conf, pid, logs, temp paths, fastcgi socket, Mono's temp files.
run=$(mktemp -d /tmp/belrolio-host.XXXXXX)
sock=$run/fcgi.sock
mkdir -p "$run/tmp" "$run/home"
pids=() dog=

stop() {
  trap - EXIT INT TERM HUP
  [ -n "$dog" ] && kill "$dog" 2>/dev/null
  for p in "${pids[@]}"; do kill -TERM -- "-$p" 2>/dev/null; done
  for i in $(seq 50); do
    alive=0; for p in "${pids[@]}"; do kill -0 -- "-$p" 2>/dev/null && alive=1; done
    [ $alive = 0 ] && break; sleep 0.1
  done
  for p in "${pids[@]}"; do kill -KILL -- "-$p" 2>/dev/null; done
  rm -rf "$run"
}
trap stop EXIT
trap 'exit 130' INT
trap 'exit 143' TERM HUP

# Mono looks up pages by exact case, while the code links to them in other cases (/index.aspx for
# Index.aspx, /user/ for User/): map every page, case-insensitively, to its name on disk.
rewrites=$(cd "$site" && find . -type f \( -iname '*.aspx' -o -iname '*.ashx' -o -iname '*.asmx' \) \
  -not -path './bin/*' -not -path './obj/*' | sed 's#^\.##' | while read -r f; do
  printf '    rewrite "(?i)^%s$" "%s" last;\n' "${f//./\\.}" "$f"
  # a sub-folder's index.aspx is its default page (/user/ -> /User/Index.aspx)
  [[ ${f,,} == /*/index.aspx ]] && printf '    rewrite "(?i)^%s/?$" "%s" last;\n' "${f%/*}" "$f"; done)

cat > "$run/fastcgi.conf" <<EOF
fastcgi_split_path_info (?i)^(.+?\.(?:aspx|ashx|asmx|axd))(/.*)?$;
fastcgi_pass unix:$sock;
fastcgi_param SCRIPT_NAME \$fastcgi_script_name;
fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
fastcgi_param PATH_INFO \$fastcgi_path_info;
fastcgi_param QUERY_STRING \$query_string;
fastcgi_param REQUEST_METHOD \$request_method;
fastcgi_param CONTENT_TYPE \$content_type;
fastcgi_param CONTENT_LENGTH \$content_length;
fastcgi_param REQUEST_URI \$request_uri;
fastcgi_param DOCUMENT_URI \$document_uri;
fastcgi_param DOCUMENT_ROOT \$document_root;
fastcgi_param SERVER_PROTOCOL \$server_protocol;
fastcgi_param GATEWAY_INTERFACE CGI/1.1;
fastcgi_param SERVER_SOFTWARE nginx/\$nginx_version;
fastcgi_param REMOTE_ADDR \$remote_addr;
fastcgi_param REMOTE_PORT \$remote_port;
fastcgi_param SERVER_ADDR \$server_addr;
fastcgi_param SERVER_PORT \$server_port;
fastcgi_param SERVER_NAME \$server_addr;
# Keep the port in Host, so that absolute URLs and redirects built by ASP.NET point back here.
fastcgi_param HTTP_HOST \$http_host;
EOF

cat > "$run/nginx.conf" <<EOF
$( [ "$(id -u)" = 0 ] && echo 'user root;' )
worker_processes 1;
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events { worker_connections 256; }
http {
  include /etc/nginx/mime.types;
  default_type application/octet-stream;
  access_log $run/access.log;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  scgi_temp_path $run/scgi;
  uwsgi_temp_path $run/uwsgi;
  client_max_body_size 50m;
  fastcgi_read_timeout 300s;
  server {
    listen 127.0.0.1:$port;
    root "$site";
    # Generated static page first; else the ASP.NET start page.
    index index.html default.aspx Default.aspx;
$rewrites
    # Never serve code, data or settings.
    location ~* ^/(bin|app_data|config)(/|$) { return 403; }
    location ~* \.(cs|config|csproj|pdb|asax|ascx|master)$ { return 403; }
    # Stand-ins for outside services (stubs/), a second application of the same Mono server.
    location ^~ /stubs/ {
      root "$here";
      location ~* \.(aspx|ashx|asmx|axd)(/|$) { include $run/fastcgi.conf; }
      location ~* \.(cs|config)$ { return 403; }
    }
    # ASP.NET endpoints (any case, with query string or path info) go to Mono.
    location ~* \.(aspx|ashx|asmx|axd)(/|$) {
      include $run/fastcgi.conf;
    }
  }
}
EOF

# Mono: backslash paths (MONO_IOMAP), its own temp folder (Temporary ASP.NET Files) and a writable HOME.
cd "$site"
MONO_IOMAP=all TMPDIR="$run/tmp" HOME="$run/home" setsid fastcgi-mono-server4 \
  --applications=/:"$site",/stubs:"$here/stubs" --socket=unix --filename="$sock" \
  --logfile="$run/fastcgi.log" --loglevels=Standard </dev/null &
pids+=($!)
setsid nginx -p "$run" -c "$run/nginx.conf" -e "$run/error.log" </dev/null &
pids+=($!)

# Stop the servers too if this script is killed without a chance to run its trap (SIGKILL).
me=$$
setsid bash -c 'while kill -0 '$me' 2>/dev/null; do sleep 1; done
  for p in '"${pids[*]}"'; do kill -TERM -- -$p 2>/dev/null; done; sleep 3
  for p in '"${pids[*]}"'; do kill -KILL -- -$p 2>/dev/null; done; rm -rf '"$run" </dev/null >/dev/null 2>&1 &
dog=$!

# Ready when nginx has bound its port (it writes its pid file after that) and the fastcgi socket exists.
fail() { echo "$1" >&2; cat "$run/error.log" "$run/fastcgi.log" >&2 2>/dev/null; exit 1; }
i=0
until [ -S "$sock" ] && [ -s "$run/nginx.pid" ]; do
  for p in "${pids[@]}"; do kill -0 "$p" 2>/dev/null || fail "a server failed to start"; done
  ((++i > 300)) && fail "servers not ready after 30 s"
  sleep 0.1
done
echo "Serving $site at http://127.0.0.1:$port/ (Ctrl+C to stop)"

# Stay in the foreground until a server exits or a signal arrives.
wait -n "${pids[@]}"
echo "a server stopped; shutting down" >&2
exit 1
