#!/usr/bin/env bash
# Starts the back end on 127.0.0.1: fastcgi-mono-server4 behind nginx, as IIS would serve the site.
#   PORT      where nginx listens (default 8650); fastcgi-mono-server4 listens on PORT+1
#   SITE_DIR  the site folder (default 001_DashboardServerWeb/site); the data files stay there
# Builds first when the build is missing or older than the sources.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8650}
SITE_DIR=$(mkdir -p "${SITE_DIR:-$here/site}" && cd "${SITE_DIR:-$here/site}" && pwd)
run="$SITE_DIR/.run"

dll="$here/src/bin/DashboardServer.Web.dll"
if [ ! -f "$dll" ] || [ -n "$(find "$here/src" "$here/stubs" -newer "$dll" \( -name '*.cs' -o -name '*.xsd' -o -name '*.csproj' \) -not -path '*/obj/*' | head -n 1)" ]; then
    dotnet build "$here/src/DashboardServer.Web.csproj" -nologo -v q -clp:ErrorsOnly
fi

# The site as IIS holds it; tiles and icons already in the site folder are kept.
cp "$here"/src/web.config "$here"/src/Global.asax "$here"/src/*.svc "$SITE_DIR"/
rm -rf "$SITE_DIR/bin" && cp -r "$here/src/bin" "$SITE_DIR/bin"
cp -rn "$here/src/Maps" "$here/src/Icons" "$SITE_DIR"/

mkdir -p "$run"
cat > "$run/nginx.conf" <<EOF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE_DIR;
        location / {
            fastcgi_pass 127.0.0.1:$((PORT + 1));
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
EOF

export MONO_IOMAP=all
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
trap 'exit 0' TERM INT
fastcgi-mono-server4 /applications=/:"$SITE_DIR"/ /socket=tcp:127.0.0.1:$((PORT + 1)) > "$run/fastcgi.log" 2>&1 &
nginx -c "$run/nginx.conf" -p "$run" &
echo "Back end on http://127.0.0.1:$PORT/ (site folder $SITE_DIR)"
wait
