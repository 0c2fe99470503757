#!/usr/bin/env python3
"""Rewrites part 1 of Game.csproj's Compile Remove list: builds, leaves out each file that has an
error (with its first error as the reason), and builds again until the rest compiles.
Run from the project's root: python3 .ci/notyet.py"""
import re, subprocess, sys

PROJ = "Game.csproj"
START = "  <ItemGroup Condition=\"'$(WholeSource)' != 'true'\">\n"
ERR = re.compile(r"^(?:/.*?/)?(src/[^(]+\.cs)\(\d+,\d+\): error (CS\d+): (.*?)(?: \[.*)?$")

def write(out):
    text = open(PROJ, encoding="utf-8").read()
    head, rest = text.split(START, 1)
    tail = rest[rest.index("  </ItemGroup>"):]
    lines = "".join(f'    <Compile Remove="{p}" /> <!-- {r} -->\n' for p, r in sorted(out.items()))
    open(PROJ, "w", encoding="utf-8").write(head + START + lines + tail)

def build():
    run = subprocess.run(["dotnet", "build", PROJ, "-nologo", "-v:q", "-clp:NoSummary"],
                         capture_output=True, text=True)
    found = {}
    for line in run.stdout.splitlines():
        m = ERR.match(line.strip().replace("/work/main/", ""))
        if m:
            path = m.group(1)
            text = re.sub(r" \(are you missing [^)]*\)| could not be found", "", m.group(3))
            text = text.replace("The type or namespace name", "type").replace("--", "-").replace('"', "'")
            found.setdefault(path, (m.group(2) + " " + text)[:100])
    return run.returncode, found

out = {}
while True:
    write(out)
    code, found = build()
    print(f"left out {len(out)}, new failures {len(found)}", flush=True)
    if not found:
        if code != 0:
            sys.exit("build failed without file errors")
        break
    out.update(found)
