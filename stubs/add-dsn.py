#!/usr/bin/env python3
"""Stand-in for Windows' ODBC Data Source Administrator (not part of the program).

Registers a SQLite database file as an ODBC data source: a section for unixODBC with
Driver=SQLite3 (Debian's libsqliteodbc) and Database=<file>, and the data source's name under
Software\\ODBC\\ODBC.INI\\ODBC Data Sources in Mono's registry, where the program reads its DSN lists.

usage: add-dsn.py NAME DATABASE_FILE [--system]
  user DSN (default): ~/.odbc.ini (or $ODBCINI) and Mono's CurrentUser registry in ~/.mono/registry
  --system:           /etc/odbc.ini and Mono's LocalMachine registry in $MONO_REGISTRY_PATH
                      (or /etc/mono/registry)
"""
import configparser
import os
import sys
import xml.etree.ElementTree as ET

args = [a for a in sys.argv[1:] if a != '--system']
if len(args) != 2:
    sys.exit(__doc__)
name, database = args[0], os.path.abspath(args[1])
home = os.path.expanduser('~')
if '--system' in sys.argv:
    ini = '/etc/odbc.ini'
    registry = os.path.join(os.environ.get('MONO_REGISTRY_PATH', '/etc/mono/registry'), 'LocalMachine')
else:
    ini = os.environ.get('ODBCINI', os.path.join(home, '.odbc.ini'))
    registry = os.path.join(home, '.mono', 'registry', 'CurrentUser')

config = configparser.ConfigParser(interpolation=None)
config.optionxform = str
config.read(ini)
config[name] = {'Driver': 'SQLite3', 'Database': database}
with open(ini, 'w') as f:
    config.write(f)

# Mono keeps each registry key as a folder (lower-case name) holding values.xml.
folder = os.path.join(registry, 'software', 'odbc', 'odbc.ini', 'odbc data sources')
os.makedirs(folder, exist_ok=True)
path = os.path.join(folder, 'values.xml')
root = ET.parse(path).getroot() if os.path.exists(path) else ET.Element('values')
for value in root.findall('value'):
    if value.get('name') == name:
        root.remove(value)
ET.SubElement(root, 'value', name=name, type='string').text = 'SQLite3'
ET.ElementTree(root).write(path)
print('Registered %s -> %s' % (name, database))
