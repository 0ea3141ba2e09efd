#!/bin/sh
# Starts the built program with the stand-ins from stubs/: the simulated OPN-2001 on COM7 (its
# memory is bin/opn2001-barcodes.txt), the installer's part (its registry value, which Mono keeps
# under /etc/mono/registry, and the common data folder for app.bin) and stubs/rundll32.exe for
# links. Runs on $DISPLAY when one is set, else under xvfb-run with openbox and trayer, so the main
# window can be activated and the tray icon used. Build first with the README's build command.
set -e
stubs="$(cd "$(dirname "$0")" && pwd)"
cd "$stubs/../bin"
key=/etc/mono/registry/LocalMachine/software/taltavio/opn2001sw
# The value's name is what PinvokeLib's GetResText(2) answers.
if ! grep -qs 'name="#2"' "$key/values.xml"; then
  mkdir -p "$key"
  printf '<values>\n<value name="#2" type="string">%s</value>\n</values>\n' "$PWD" > "$key/values.xml"
fi
# The common data folder (CommonApplicationData is /usr/share under Mono) that app.bin is kept in.
mkdir -p /usr/share/OPN2001SSW
export MONO_IOMAP=all OPN2001SIM_PORT="${OPN2001SIM_PORT:-7}" OPN2001SIM_BARCODES="${OPN2001SIM_BARCODES:-$PWD/opn2001-barcodes.txt}"
export PATH="$stubs:$PATH"
if [ -n "$DISPLAY" ]; then
  exec mono OP2001ScanWedge.exe "$@"
fi
exec xvfb-run -a -s "-screen 0 1280x1024x24" sh -c '(openbox & trayer --edge top --align right --widthtype request --height 24) >/dev/null 2>&1 & sleep 1; exec mono OP2001ScanWedge.exe "$@"' start "$@"
