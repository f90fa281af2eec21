# Builds the stand-in control (stubs/libole32.so), the library, its example and its tests,
# which run under Mono with the stand-in on LD_LIBRARY_PATH.
STUBS = $(CURDIR)/stubs
ARGS = 64 48 ABCD-1234

test: build
	LD_LIBRARY_PATH=$(STUBS) dotnet test tests

example: build
	LD_LIBRARY_PATH=$(STUBS) mono example/bin/out/Example.exe $(ARGS)

build: stubs/libole32.so
	dotnet build example -o example/bin/out

stubs/libole32.so: stubs/ole32.c
	cc -shared -fPIC -O2 -Wall -o $@ $<

.PHONY: test example build
