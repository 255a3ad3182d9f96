# Sourced by start.sh and tests/run.sh: installs the Debian packages that are missing, gives the
# program a display (Xvfb :99 when none is set) and the Polish culture its number parsing expects.
pakiety="mono-devel libmono-system-windows-forms4.0-cil libmono-sqlite4.0-cil libgdiplus xvfb xauth"
if ! dpkg -s $pakiety >/dev/null 2>&1; then
    apt-get update && apt-get install -y $pakiety
fi
if [ -z "${DISPLAY:-}" ]; then
    [ -e /tmp/.X11-unix/X99 ] || { Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 2; }
    export DISPLAY=:99
fi
export LANG=pl_PL.UTF-8 MONO_IOMAP=all
