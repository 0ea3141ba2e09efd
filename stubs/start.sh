#!/bin/sh
# Starts the built program under Xvfb with the stand-ins from stubs/: the simulated OPN-2001 on
# COM7 (its memory is bin/opn2001-barcodes.txt) and the installer's registry key, which Mono keeps
# under /etc/mono/registry. Build first with the README's build command.
set -e
cd "$(dirname "$0")/../bin"
key=/etc/mono/registry/LocalMachine/software/taltavio/opn2001sw
if [ ! -f "$key/values.xml" ]; then
  mkdir -p "$key"
  printf '<values>\n<value name="InstallPath" type="string">%s</value>\n</values>\n' "$PWD" > "$key/values.xml"
fi
export MONO_IOMAP=all OPN2001SIM_PORT="${OPN2001SIM_PORT:-7}" OPN2001SIM_BARCODES="${OPN2001SIM_BARCODES:-$PWD/opn2001-barcodes.txt}"
exec xvfb-run -a -s "-screen 0 1280x1024x24" mono OP2001ScanWedge.exe "$@"
