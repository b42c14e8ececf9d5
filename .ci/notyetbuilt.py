#!/usr/bin/env python3
"""Remakes src/NotYetBuilt.props: builds src/Game.csproj with every file in, leaves out each file
that fails with the missing name its first error gives, and repeats until the rest builds."""
import os, re, subprocess, sys
from xml.sax.saxutils import escape

top = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
src = os.path.join(top, 'src')
props = os.path.join(src, 'NotYetBuilt.props')
ERR = re.compile(r'^(.*?\.cs)\(\d+,\d+\): error ([A-Z]+\d+): (.*?)(?: \[.*\])?$')

def write(out):
    rows = ''.join('    <Compile Remove="%s" /> <!-- %s -->\n' % (escape(p), escape(r).replace('--', '- -'))
                   for p, r in sorted(out.items()))
    with open(props, 'w') as f:
        f.write('<Project>\n  <ItemGroup>\n' + rows + '  </ItemGroup>\n</Project>\n')

def reason(code, msg):
    names = re.findall(r"'([^']+)'", msg)
    if code in ('CS0246', 'CS0234', 'CS0103', 'CS0117', 'CS1061', 'CS0426') and names:
        name = names[0] + '.' + names[1] if code == 'CS1061' and len(names) > 1 else names[0]
        return 'missing %s (%s)' % (name, code)
    return '%s: %s' % (code, msg[:150])

out = {}
first = True
while True:
    write(out)
    args = ['dotnet', 'build', os.path.join(src, 'Game.csproj'), '-v', 'q', '-nologo', '-clp:NoSummary']
    if not first:
        args.append('-p:BuildProjectReferences=false')
    r = subprocess.run(args, capture_output=True, text=True, cwd=top)
    first = False
    bad = {}
    for line in r.stdout.splitlines():
        m = ERR.match(line.strip())
        if m:
            path = os.path.relpath(m.group(1), src)
            bad.setdefault(path, reason(m.group(2), m.group(3)))
    bad = {p: v for p, v in bad.items() if p not in out}
    if not bad:
        if r.returncode != 0:
            sys.stdout.write(r.stdout[-3000:])
            sys.exit(1)
        break
    out.update(bad)
    print('left out %d more, %d in all' % (len(bad), len(out)), flush=True)
total = sum(1 for d, _, fs in os.walk(src) if '/obj' not in d and '/bin' not in d for f in fs if f.endswith('.cs'))
print('builds %d of %d files' % (total - len(out), total))
