#!/usr/bin/env bash
# Starts the add-in in the Revit stand-in (stubs/RevitHost): an empty document and a command prompt.
# Windows are shown on the display in DISPLAY; without one, run it as: xvfb-run -a bash scripts/start.sh
set -eu
source "$(dirname "$0")/setup.sh"
cd "$root/bin"
exec mono RevitHost.exe
