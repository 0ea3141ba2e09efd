# Builds the solution with Mono's xbuild (the stand-ins and libPinvokeLib.so included) into bin/,
# and runs the NUnit 2.6 tests under Xvfb, with openbox as window manager so that windows can be
# activated for the keystroke logging.
MONO_ENV = MONO_IOMAP=all

build:
	xbuild /nologo /v:minimal OP2001ScanWedge.sln

test: build
	cd bin && $(MONO_ENV) xvfb-run -a -s "-screen 0 1280x1024x24" sh -c 'openbox >/dev/null 2>&1 & sleep 1; nunit-console OP2001ScanWedge.Tests.dll -nologo' 

run: build
	stubs/start.sh

.PHONY: build test run
