#!/usr/bin/env python3
"""Stands in for a Modbus RTU slave (the WGW410/WGW1104 gateways, the THM501/THM601 transmitters)
holding registers, for tests only; the master is stubs/Modbus (NModbus4's surface) as
WGW1104_Modbus, THM501 and WGW410_Modbus drive it.

Frames: address function data CRC-16 (Modbus polynomial 0xA001, low byte first). Function 03
reads and 16 writes holding registers; another function gets exception 01, a register outside
the map exception 02, a bad count exception 03. A frame with a bad CRC or for another address is
not answered; address 0 (broadcast) writes without answering.

    python3 modbus_slave.py [--state FILE] [--address=N] [--size=N] [--registers=HEX] [--reg-N=V]

State: address, size (registers 0..size-1), registers (every register, 2 bytes each, big-endian,
in hex). --reg-N=V sets register N to V.
"""
import struct

from standin import Device, main

READ_HOLDING = 0x03
WRITE_MULTIPLE = 0x10
ILLEGAL_FUNCTION, ILLEGAL_ADDRESS, ILLEGAL_VALUE = 0x01, 0x02, 0x03


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def with_crc(body):
    return bytes(body) + struct.pack("<H", crc16(body))


class ModbusSlave(Device):
    DEFAULTS = dict(address=1, size=1024, registers=b"")

    def __init__(self, argv):
        self.preset = {}
        super().__init__(argv)
        s = self.state
        regs = bytearray(s["registers"][:2 * s["size"]].ljust(2 * s["size"], b"\0"))
        for n, value in self.preset.items():
            struct.pack_into(">H", regs, 2 * n, value)
        s["registers"] = bytes(regs)

    def extra_arg(self, state, key, value):
        if not key.startswith("reg_"):
            return False
        self.preset[int(key[4:], 0)] = int(value, 0)
        return True

    def take_frame(self, buf, idle):
        if len(buf) >= 2 and buf[1] == WRITE_MULTIPLE:
            if len(buf) >= 7 and len(buf) >= 9 + buf[6]:
                return buf[:9 + buf[6]], buf[9 + buf[6]:]
        elif len(buf) >= 8:
            return buf[:8], buf[8:]
        # Anything else ends with a pause on the line (3.5 characters in Modbus RTU).
        return (buf, b"") if idle else None

    def answer(self, data):
        if len(data) < 4 or crc16(data[:-2]) != struct.unpack("<H", data[-2:])[0]:
            return b""
        unit, function, body = data[0], data[1], data[2:-2]
        if unit not in (0, self.state["address"]):
            return b""
        reply = self.serve(function, body)
        if unit == 0:
            return b""
        if isinstance(reply, int):
            return with_crc(bytes([unit, function | 0x80, reply]))
        return with_crc(bytes([unit, function]) + reply)

    def serve(self, function, body):
        """The reply's data, or an exception code."""
        s = self.state
        if function not in (READ_HOLDING, WRITE_MULTIPLE):
            return ILLEGAL_FUNCTION
        if len(body) < 4:
            return ILLEGAL_VALUE
        start, count = struct.unpack(">HH", body[:4])
        if function == READ_HOLDING:
            if not 1 <= count <= 125:
                return ILLEGAL_VALUE
            if start + count > s["size"]:
                return ILLEGAL_ADDRESS
            return bytes([2 * count]) + s["registers"][2 * start:2 * (start + count)]
        values = body[5:]
        if not 1 <= count <= 123 or len(body) < 5 or body[4] != 2 * count or len(values) != 2 * count:
            return ILLEGAL_VALUE
        if start + count > s["size"]:
            return ILLEGAL_ADDRESS
        regs = bytearray(s["registers"])
        regs[2 * start:2 * (start + count)] = values
        s["registers"] = bytes(regs)
        return body[:4]


if __name__ == "__main__":
    main(ModbusSlave)
