#!/bin/sh
# Builds the program, the routing stand-in and the tests. "./build.sh test" then runs the tests
# under a virtual display, with HOME, Mono's registry and the user DSNs in a fresh temporary folder.
set -e
cd "$(dirname "$0")"
xbuild /nologo /verbosity:minimal tests/MPMileage.Tests.csproj
if [ "$1" = "test" ]; then
    HOME=$(mktemp -d)
    MONO_REGISTRY_PATH="$HOME/registry"
    ODBCINI="$HOME/.odbc.ini"
    export HOME MONO_REGISTRY_PATH ODBCINI
    unset XDG_CONFIG_HOME
    xvfb-run -a nunit-console -nologo -noresult tests/bin/MPMileage.Tests.dll
fi
