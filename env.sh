# Sourced by start.sh and tests/run.sh: installs the Debian packages that are missing, gives the
# program a display (Xvfb :99 when none is set) and the Polish culture its number parsing expects.
pakiety="mono-devel libmono-system-windows-forms4.0-cil libmono-sqlite4.0-cil libgdiplus xvfb xauth"
if ! dpkg -s $pakiety >/dev/null 2>&1; then
    apt-get update && apt-get install -y $pakiety
fi
if [ -z "${DISPLAY:-}" ]; then
    if ! grep -qs "(Xvfb) [^Z]" /proc/$(tr -d " " 2>/dev/null </tmp/.X99-lock)/stat; then   # alive, no zombie
        rm -f /tmp/.X99-lock /tmp/.X11-unix/X99    # left by a server that is gone
        Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
        for i in $(seq 50); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 0.2; done
    fi
    export DISPLAY=:99
fi
export LANG=pl_PL.UTF-8 MONO_IOMAP=all
