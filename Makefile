# Build and test under Mono: the program is net48 Windows Forms, built by the dotnet SDK.
CONFIG   := Release
PACKAGES := $(shell dotnet nuget locals global-packages -l 2>/dev/null | sed 's/^global-packages: //')
XUNIT    := $(PACKAGES)xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
APP      := src/bin/$(CONFIG)/net48/PSTMerge.exe
TESTS    := tests/PSTMerge.Tests/bin/$(CONFIG)/net48/PSTMerge.Tests.dll
# Paths built with backslashes are mapped by Mono; a screen is lent by Xvfb when there is none.
RUN      := MONO_IOMAP=all $(if $(DISPLAY),,xvfb-run -a)

.PHONY: build test run

build:
	dotnet build tests/PSTMerge.Tests/PSTMerge.Tests.csproj -c $(CONFIG) -nologo -v q

test: build
	$(RUN) mono $(XUNIT) $(TESTS) -parallel none

run:
	dotnet build src/PSTMerge.csproj -c $(CONFIG) -nologo -v q
	$(RUN) mono $(APP)
