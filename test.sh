#!/bin/bash
# Builds every part and runs the xunit tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build Program.sln
export MONO_IOMAP=all
xvfb-run -a mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
  tests/Program.Tests/bin/Debug/net48/Program.Tests.dll "$@"
