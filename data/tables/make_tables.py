#!/usr/bin/env python3
# Builds data/Document/android/<Name>.unity3d from each data/tables/<Name>.txt (header `type:name`, then rows;
# tab-separated; arrays comma-separated, int[][]/string[][] inner arrays split by ';'; an empty cell is 0/""/[])
# as back-to-back rows in the Packet encodings the rows' UnSerialize reads, and the placeholders in data/placeholders.txt
# (empty, or for a prefab or scene a few lines that describe it).
import os
import struct
import sys

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.path.dirname(HERE)
OUT = os.path.join(DATA, "Document", "android")

NUMBERS = {
    "byte": "<B", "bool": "<?", "short": "<h", "ushort": "<H", "int": "<i", "uint": "<I",
    "long": "<q", "ulong": "<Q", "float": "<f", "double": "<d",
}


def put_string(text):
    raw = text.encode("utf-8")
    return struct.pack("<h", len(raw)) + raw


def put_number(kind, text):
    if text == "":
        text = "0"
    if kind in ("float", "double"):
        return struct.pack(NUMBERS[kind], float(text))
    if kind == "bool":
        return struct.pack(NUMBERS[kind], text not in ("0", "false"))
    return struct.pack(NUMBERS[kind], int(text))


def put_array(kind, text):
    items = text.split(",") if text != "" else []
    out = struct.pack("<h", len(items))
    for item in items:
        out += put_string(item) if kind == "string" else put_number(kind, item)
    return out


def put_cell(kind, text):
    if kind in NUMBERS:
        return put_number(kind, text)
    if kind == "string":
        return put_string(text)
    if kind == "vector3":
        parts = text.split(",") if text != "" else ["0", "0", "0"]
        if len(parts) != 3:
            raise ValueError("vector3 needs x,y,z: " + text)
        return b"".join(put_number("float", p) for p in parts)
    if kind.endswith("[][]"):
        inner = text.split(";") if text != "" else []
        return struct.pack("<h", len(inner)) + b"".join(put_array(kind[:-4], part) for part in inner)
    if kind.endswith("[]"):
        return put_array(kind[:-2], text)
    raise ValueError("unknown column type " + kind)


def make_table(path):
    with open(path, encoding="utf-8") as f:
        lines = [line.rstrip("\r\n") for line in f]
    columns = [col.split(":", 1)[0] for col in lines[0].split("\t")]
    out = b""
    for number, line in enumerate(lines[1:], 2):
        if line == "":
            continue
        cells = line.split("\t")
        if len(cells) != len(columns):
            raise ValueError("%s:%d: %d cells for %d columns" % (path, number, len(cells), len(columns)))
        for kind, cell in zip(columns, cells):
            out += put_cell(kind, cell)
    name = os.path.splitext(os.path.basename(path))[0]
    with open(os.path.join(OUT, name + ".unity3d"), "wb") as f:
        f.write(out)


def make_placeholders():
    with open(os.path.join(DATA, "placeholders.txt"), encoding="utf-8") as f:
        for line in f:
            # a prefab or scene may describe objects after the path, tab-separated (see AssetBundle.Describe in stubs/UnityEngine)
            parts = line.strip().split("\t")
            if parts[0] == "":
                continue
            target = os.path.join(DATA, parts[0])
            os.makedirs(os.path.dirname(target), exist_ok=True)
            with open(target, "wb") as out:
                out.write("".join(p + "\n" for p in parts[1:]).encode("utf-8"))


def main():
    os.makedirs(OUT, exist_ok=True)
    for name in sorted(os.listdir(HERE)):
        if name.endswith(".txt"):
            make_table(os.path.join(HERE, name))
    make_placeholders()


if __name__ == "__main__":
    sys.exit(main())
