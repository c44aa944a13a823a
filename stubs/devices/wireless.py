#!/usr/bin/env python3
"""Stands in for a wireless serial radio (WIRELESS_SERIAL 868/915 MHz, and the base of the PLUS
family) on its configuration port, for tests only. Written from the code that talks to it:
WIRELESS_SERIAL/src/WIRELESS_SERIAL_Functions.cs and PLUS/src/PLUS_Functions*.cs.

Frames: 3A cmd payload chk16, chk16 = 16-bit sum of every byte before it. The program sends it
either way round (WIRELESS_SERIAL's CalculateCHK low byte first, PLUS's and the preset frames
of the settings files high byte first); both are taken. Answers carry it high byte first, as
both Validate_Answer read it. A frame has no length byte: it is what arrives in one burst.
Writes are acknowledged with 3A FF; a bad checksum, an unknown command or a value the device
cannot hold is refused with 3A FE.

    python3 wireless.py [--state FILE] [--key=value ...]      e.g. --model=915 --channel=7

A PLUS device is a model given by its code (--model=0x08 is a PLUS gateway).
With its sniffer on, the radio relays to the port what it hears on its channel (--heard=HEX).

To add a protocol's commands, decorate a method of a subclass with @command(code) (see below).
"""
import os
import struct
import threading

from standin import Device, main

START = 0x3A
ACK = 0xFF
REFUSED = 0xFE

MODEL_CODES = {"868": 0x39, "915": 0x3A}
BAUD_CODES = {4800: 1, 9600: 2, 14400: 3, 19200: 4, 38400: 5, 57600: 6, 115200: 7}
PARITY_CODES = {"none": 1, "even": 2, "odd": 3}
STOP_CODES = {1: 1, 2: 2}
RF_FIELDS = {0x00: "channel", 0x01: "power", 0x02: "data_rate"}
# What the radio hears comes this long after its sniffer is turned on, once the ACK is read.
RELAY_AFTER = 0.5


def chk16(data):
    return sum(data) & 0xFFFF


def frame(cmd, payload=b""):
    head = bytes([START, cmd]) + bytes(payload)
    return head + struct.pack(">H", chk16(head))


def command(*codes):
    """Marks a method as the handler of these command codes: handler(self, cmd, payload)
    returns the answer frame."""
    def mark(handler):
        handler.codes = codes
        return handler
    return mark


def lookup(table, code):
    """The key of table whose value is code, or None."""
    return next((key for key, value in table.items() if value == code), None)


class Wireless(Device):
    DEFAULTS = dict(
        model="868",
        network_id=1,
        channel=1,
        power=4,
        data_rate=3,
        firmware="1.0.0",
        hardware="1.0",
        profile=1,                          # 1 gateway, 2 repeater
        serial_baudrate=9600,
        serial_parity="none",
        serial_stop_bits=1,
        serial_number=1,
        config_mode=0,
        # PLUS family (model: a PLUS model code, e.g. --model=0x08)
        refresh_time=60,                    # communication period, s
        modbus_baudrate=9600,               # a gateway's Modbus slave port
        modbus_parity="none",
        modbus_stop_bits=1,
        modbus_address=1,
        analog_modes=bytes(4),              # one mode byte per analog input: 0 off, 1 current, 2 voltage
        sniffer=0,
        heard=b"",                          # frames sent on the channel by other radios
    )

    def __init__(self, argv):
        super().__init__(argv)
        self.handlers = {}
        for klass in reversed(type(self).__mro__):
            for attr in vars(klass).values():
                for code in getattr(attr, "codes", ()):
                    self.handlers[code] = attr

    def take_frame(self, buf, idle):
        if buf[0] != START:
            return None, buf[1:]
        if not idle:
            return None
        return buf, b""

    def answer(self, data):
        if len(data) < 4:
            return frame(REFUSED)
        total = chk16(data[:-2])
        if data[-2:] not in (struct.pack(">H", total), struct.pack("<H", total)):
            return frame(REFUSED)
        cmd, payload = data[1], data[2:-2]
        handler = self.handlers.get(cmd)
        if handler is None:
            return frame(REFUSED)
        try:
            return handler(self, cmd, payload)
        except (IndexError, ValueError, struct.error):
            return frame(REFUSED)

    # --- configuration mode, identity -----------------------------------------------------
    @command(0x01)
    def enter_config(self, cmd, payload):
        self.state["config_mode"] = 1
        return frame(ACK)

    @command(0x02)
    def exit_config(self, cmd, payload):
        self.state["config_mode"] = 0
        return frame(ACK)

    @command(0x12)
    def internal_test(self, cmd, payload):
        return frame(ACK)

    @command(0x0D)
    def get_model(self, cmd, payload):
        model = self.state["model"]
        return frame(cmd, [MODEL_CODES[model] if model in MODEL_CODES else int(model, 0)])

    @command(0x10)
    def get_fw_version(self, cmd, payload):
        return frame(cmd, [int(p) for p in self.state["firmware"].split(".")])

    @command(0x21)
    def get_hw_version(self, cmd, payload):
        return frame(cmd, [int(p) for p in self.state["hardware"].split(".")])

    @command(0x49)
    def set_hw_version(self, cmd, payload):
        self.state["hardware"] = "%d.%d" % (payload[0], payload[1])
        return frame(ACK)

    @command(0x1B)
    def get_serial_number(self, cmd, payload):
        return frame(cmd, struct.pack("<I", self.state["serial_number"]))

    @command(0x1C)
    def set_serial_number(self, cmd, payload):
        self.state["serial_number"] = struct.unpack("<I", payload[:4])[0]
        return frame(ACK)

    # --- radio network ---------------------------------------------------------------------
    @command(0x1D)
    def get_network_id(self, cmd, payload):
        return frame(cmd, struct.pack("<I", self.state["network_id"]))

    @command(0x1E)
    def set_network_id(self, cmd, payload):
        self.state["network_id"] = struct.unpack("<I", payload[:4])[0]
        return frame(ACK)

    @command(0x1F)
    def get_channel(self, cmd, payload):
        return frame(cmd, struct.pack("<H", self.state["channel"]))

    @command(0x20)
    def set_channel(self, cmd, payload):
        self.state["channel"] = struct.unpack("<H", payload[:2])[0]
        return frame(ACK)

    @command(0x33)
    def set_rf_power(self, cmd, payload):
        self.state["power"] = payload[0]
        return frame(ACK)

    @command(0x34)
    def set_rf_data_rate(self, cmd, payload):
        self.state["data_rate"] = payload[0]
        return frame(ACK)

    @command(0x05)
    def write_rf_module(self, cmd, payload):
        self.state[RF_FIELDS[payload[0]]] = payload[1]
        return frame(ACK)

    @command(0x24)
    def set_operation_mode(self, cmd, payload):
        if payload[0] not in (1, 2):
            return frame(REFUSED)
        self.state["profile"] = payload[0]
        return frame(ACK)

    @command(0x25)
    def get_operation_mode(self, cmd, payload):
        return frame(cmd, [self.state["profile"]])

    # --- the serial interface the radio carries --------------------------------------------
    @command(0x5A)
    def get_serial_config(self, cmd, payload):
        s = self.state
        return frame(cmd, [BAUD_CODES[s["serial_baudrate"]], PARITY_CODES[s["serial_parity"]],
                           STOP_CODES[s["serial_stop_bits"]]])

    @command(0x59)
    def set_serial_config(self, cmd, payload):
        baud = lookup(BAUD_CODES, payload[0])
        parity = lookup(PARITY_CODES, payload[1])
        stop = lookup(STOP_CODES, payload[2])
        if None in (baud, parity, stop):
            return frame(REFUSED)
        self.state.update(serial_baudrate=baud, serial_parity=parity, serial_stop_bits=stop)
        return frame(ACK)

    # --- PLUS family: transmitters and gateways ---------------------------------------------
    @command(0x0F)
    def get_refresh_time(self, cmd, payload):
        return frame(cmd, struct.pack("<H", self.state["refresh_time"]))

    @command(0x03)
    def set_refresh_time(self, cmd, payload):
        seconds = struct.unpack("<H", payload[:2])[0]
        if not 1 <= seconds <= 43200:
            return frame(REFUSED)
        self.state["refresh_time"] = seconds
        return frame(ACK)

    @command(0x5E)
    def get_modbus_config(self, cmd, payload):
        s = self.state
        return frame(cmd, [BAUD_CODES[s["modbus_baudrate"]], PARITY_CODES[s["modbus_parity"]],
                           STOP_CODES[s["modbus_stop_bits"]], s["modbus_address"]])

    @command(0x5F)
    def set_modbus_config(self, cmd, payload):
        baud = lookup(BAUD_CODES, payload[0])
        parity = lookup(PARITY_CODES, payload[1])
        stop = lookup(STOP_CODES, payload[2])
        if None in (baud, parity, stop) or not 1 <= payload[3] <= 247:
            return frame(REFUSED)
        self.state.update(modbus_baudrate=baud, modbus_parity=parity, modbus_stop_bits=stop,
                          modbus_address=payload[3])
        return frame(ACK)

    @command(0x27)
    def get_analog_input_mode(self, cmd, payload):
        return frame(cmd, [payload[0], self.state["analog_modes"][payload[0]]])

    @command(0x26)
    def set_analog_input_mode(self, cmd, payload):
        modes = bytearray(self.state["analog_modes"])
        if payload[1] not in (0, 1, 2):
            return frame(REFUSED)
        modes[payload[0]] = payload[1]      # an input the device lacks raises IndexError: refused
        self.state["analog_modes"] = bytes(modes)
        return frame(ACK)

    @command(0x32)
    def set_sniffer_mode(self, cmd, payload):
        self.state["sniffer"] = payload[0]
        if payload[0]:
            threading.Timer(RELAY_AFTER, self.relay).start()
        return frame(ACK)

    def relay(self):
        if self.state["sniffer"]:
            os.write(self.master, self.state["heard"])


if __name__ == "__main__":
    main(Wireless)
