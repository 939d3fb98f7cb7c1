#!/usr/bin/env python3
"""Rewrites the <Compile Remove> list of src/Game.csproj: builds the game, leaves out every file
with an error, and builds again until nothing errs. Run after adding classes or mending files.
  python3 tools/update-compile-list.py [--keep]   (--keep: start from the current list)"""
import os, re, subprocess, sys, tempfile

root = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
proj = os.path.join(root, "src", "Game.csproj")
BEGIN, END = "<!-- not building yet: begin -->", "<!-- not building yet: end -->"
err = re.compile(r"^(.*?\.cs)\((\d+),\d+\): error (CS\d+)")

def write(removed):
    text = open(proj).read()
    items = "".join(f'    <Compile Remove="{p}" />\n' for p in sorted(removed))
    block = f"{BEGIN}\n  <ItemGroup Condition=\"'$(AllSources)' != 'true'\">\n{items}  </ItemGroup>\n  {END}"
    if BEGIN in text:
        text = re.sub(re.escape(BEGIN) + ".*?" + re.escape(END), lambda m: block, text, flags=re.S)
    else:
        text = text.replace("</Project>", f"  {block}\n</Project>")
    open(proj, "w").write(text)

def current():
    text = open(proj).read()
    return set(re.findall(r'<Compile Remove="([^"]+)"', text))

removed = current() if "--keep" in sys.argv else set()
art = tempfile.mkdtemp(prefix="complist-")
while True:
    write(removed)
    out = subprocess.run(["dotnet", "build", proj, "-nologo", "-v:q", "-clp:NoSummary",
                          f"-p:ArtifactsPath={art}"], capture_output=True, text=True).stdout
    bad, other = set(), []
    for line in out.splitlines():
        m = err.match(line.strip())
        if m:
            path = os.path.relpath(m.group(1), os.path.join(root, "src")).replace(os.sep, "/")
            if path.startswith(".."): other.append(line)
            else: bad.add(path)
        elif ": error " in line: other.append(line)
    if other and not bad:
        print("\n".join(sorted(set(other))[:40])); sys.exit(1)
    if not bad: break
    removed |= bad
    print(f"{len(bad)} files with errors; {len(removed)} left out", flush=True)
write(removed)
total = sum(1 for d, _, fs in os.walk(os.path.join(root, "src")) for f in fs if f.endswith(".cs"))
print(f"building {total - len(removed)} of {total} files; {len(removed)} left out")
