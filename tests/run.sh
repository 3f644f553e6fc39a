#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (xvfb-run gives the forms a display).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build LedshowYQ.sln -nologo -v q
export MONO_IOMAP=all
# the forms' font Microsoft YaHei is taken by WenQuanYi Zen Hei (stubs/fonts), as on a started program
export FONTCONFIG_FILE="$PWD/stubs/fonts/fonts.conf"
# the program and the controller library stand-in search for controllers on this machine only
export LEDSHOW_BROADCAST_IP=127.0.0.1
# a home of the run's own: Mono's file dialogs open in the folder kept in ~/.mono/mwf_config, and
# one that an earlier run left there and that is gone leaves them unable to open a typed path
xunit="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
HOME="$(mktemp -d)" xvfb-run -a mono "$xunit" tests/bin/Debug/LedshowYQ.Tests.dll -parallel none "$@"
