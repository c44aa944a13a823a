#!/usr/bin/env python3
"""Stands in for a wired temperature transmitter (THU1102, THP1217, TDU121x...) on its serial
configuration port, for tests only. Written from the code that talks to it:
TELLARIX/src/TELLARIX_Functions.cs, OBTEVAN/src/OBTEVAN_Functions.cs (same frames and
the same configuration layout) and Transmitter_Config/src/Xml_DataBase.cs (GET_DEVICE_INFO),
with the calibration frames of THT202/src/THT202_Calib.xaml.cs and the four GET_TEMP values
of THT202/src/THT202_Functions.cs.

Frames both ways: 3A cmd len payload chk, chk = 8-bit sum of every byte before it. A frame with
a bad checksum or an unknown command gets the refusal 3A FE 00 38.

    python3 transmitter.py --model-code N [--state FILE] [--key=value ...]

State keys: see DEFAULTS and CONFIG_FIELDS (the configuration block, named after the fields of
Univ_Trans_001); firmware/hardware/production_date are written "a.b.c". SEND_CONFIG replaces the
configuration, GET_TOTAL_INFO returns it, LOAD_DEFAULT puts back the user settings the
stand-in started with.
"""
import struct

from standin import Device, main

START = 0x3A
REFUSED = 0xFE
ACK = 0xFF

GET_DEVICE_INFO = 0x01
CONFIG_ENTER = 0x02
CONFIG_EXIT = 0x03
CALIB_ENTER = 0x04
INCREMENT_PWM4MA = 0x05
DECREMENT_PWM4MA = 0x06
SAVE_CALIB_4MA = 0x07
CALIB_EXIT = 0x08
GET_TOTAL_INFO = 0x09
SEND_CONFIG = 0x0A
GET_TEMP = 0x0B
GET_TEMP_CONT = 0x0C
STOP_TEMP = 0x0D
INCREMENT_PWM20MA = 0x0E
DECREMENT_PWM20MA = 0x0F
SAVE_CALIB_20MA = 0x10
SAVE_USER_IDS = 0x11
READ_USER_IDS = 0x12
MEASURE_RES_CABLE = 0x13
WRITE_TEST_RESULT = 0x14
WRITE_TEST_DATE = 0x15
CALIB_VOLTAGE_REF = 0x16
LOAD_DEFAULT = 0x17
WRITE_VOLTAGE_REF = 0x21
READ_VOLTAGE_REF = 0x22

# The common configuration block in wire order (struct codes, little-endian); "ver" and "date"
# are three bytes, "text" the 16-byte descriptor padded with 0xFF. Its 80th byte, the block
# checksum, follows; then the sensor family's block (sensor_block).
CONFIG_FIELDS = [
    ("transmitter_type", "H", -1),          # -1: the model code
    ("descriptor", "text", ""),
    ("temp_max", "h", 850),
    ("temp_min", "h", -200),
    ("curr_max", "B", 200),
    ("curr_min", "B", 40),
    ("curr_out_upper_limit", "B", 205),
    ("curr_out_lower_limit", "B", 38),
    ("curr_out_lower_error", "B", 36),
    ("curr_out_upper_error", "B", 210),
    ("sensor_family", "B", 0),              # 0 RTD, 1 NTC/PTC, 2 thermocouple, 3 NI, 4 linear
    ("sensor_type", "B", 0x0A),             # PT100
    ("refresh_time", "H", 1),
    ("beta_ntc_pcb", "f", 3950.0),
    ("resistance_ntc_pcb", "f", 10000.0),
    ("temperature_ntc_pcb", "f", 25.0),
    ("calibration_byte", "B", 0),
    ("pwm_4ma", "H", 800),
    ("pwm_20ma", "H", 4000),
    ("ctmu_current", "H", 0),
    ("ctmu_register", "b", 0),
    ("current_offset", "b", 0),
    ("serial_number", "I", 1),
    ("firmware", "ver", "1.0.0"),
    ("hardware", "ver", "1.0.0"),
    ("adc_gain", "B", 1),
    ("current_excitation", "B", 0),
    ("production_date", "date", "1.1.24"),
    ("test_result", "B", 0),
    ("adc_voltage_reference", "H", 2500),
    ("test_temperature", "H", 0),
    ("diode_adc_reference", "H", 0),
    ("resistance_offset", "H", 0),
    ("amplifiers_gain", "H", 1),
]
COMMON_BLOCK = 80
# What a user sets (the fields Save_Configuration keeps), which LOAD_DEFAULT puts back; the
# rest (calibration, serial number, versions, test data) is the device's own.
USER_FIELDS = ["descriptor", "temp_max", "temp_min", "curr_max", "curr_min",
               "curr_out_upper_limit", "curr_out_lower_limit", "curr_out_lower_error",
               "curr_out_upper_error", "sensor_family", "sensor_type", "refresh_time",
               "calibration_byte", "current_offset", "sensor_block"]
# Sizes of the family blocks the program sends (RTD, NTC/PTC, linear; the others send none).
FAMILY_BLOCK = {0: 41, 1: 17, 4: 21}


def checksum(data):
    return sum(data) & 0xFF


def frame(cmd, payload=b""):
    head = bytes([START, cmd, len(payload)]) + bytes(payload)
    return head + bytes([checksum(head)])


def triple(text):
    return bytes(int(p) for p in text.split("."))


class Transmitter(Device):
    DEFAULTS = dict(
        [(name, default) for name, _, default in CONFIG_FIELDS],
        sensor_block=b"\x01",               # b"\x01": the family's own default block
        model_code=1,
        temperature=25.0,                   # what the sensor reads, degrees C
        internal_temperature=30.0,          # GET_TEMP's further values (THT202 reads them):
        resistance=109.73,                  # the board's temperature, the input's ohm
        millivolts=1.0,                     # and mV
        cable_resistance=1.5,               # what MEASURE_RES_CABLE finds, ohm
        measured_vref=2500,                 # the reference CALIB_VOLTAGE_REF measures, mV
        user_ids=b"",
        config_mode=0,
        calib_mode=0,
        calib_pwm_4ma=0,
        calib_pwm_20ma=0,
        corrupt_replies=0,                  # 1: every reply's checksum is off by one
    )

    def __init__(self, argv):
        super().__init__(argv)
        s = self.state
        if s["transmitter_type"] == -1:
            s["transmitter_type"] = s["model_code"]
        if s["sensor_block"] == b"\x01":
            s["sensor_block"] = self.family_block(s["sensor_family"])
        self.defaults = {name: s[name] for name in USER_FIELDS}

    @staticmethod
    def family_block(family):
        block = bytearray(FAMILY_BLOCK.get(family, 0))
        if block:
            block[-1] = 3                   # three wires
        return bytes(block)

    # --- the configuration block <-> state ----------------------------------------------
    def encode_config(self):
        s = self.state
        out = b""
        for name, code, _ in CONFIG_FIELDS:
            value = s[name]
            if code == "text":
                raw = value.encode("latin-1")[:16]
                out += raw + b"\xFF" * (16 - len(raw))
            elif code in ("ver", "date"):
                out += triple(value)
            else:
                out += struct.pack("<" + code, value)
        payload_len = COMMON_BLOCK + len(s["sensor_block"])
        # The block checksum as the program builds it: the length byte and the 78 bytes after.
        out += bytes([checksum(bytes([payload_len & 0xFF]) + out[:78])])
        return out + s["sensor_block"]

    def decode_config(self, payload):
        s = self.state
        at = 0
        for name, code, _ in CONFIG_FIELDS:
            if code == "text":
                s[name] = bytes(b for b in payload[at:at + 16] if b != 0xFF).decode("latin-1")
                at += 16
            elif code in ("ver", "date"):
                s[name] = ".".join(str(b) for b in payload[at:at + 3])
                at += 3
            else:
                s[name] = struct.unpack_from("<" + code, payload, at)[0]
                at += struct.calcsize(code)
        s["sensor_block"] = bytes(payload[COMMON_BLOCK:])

    # --- the protocol -------------------------------------------------------------------------
    def take_frame(self, buf, idle):
        if buf[0] != START:
            return None, buf[1:]
        if len(buf) < 3 or len(buf) < buf[2] + 4:
            return None
        size = buf[2] + 4
        return buf[:size], buf[size:]

    def answer(self, data):
        reply = self.reply(data)
        if self.state["corrupt_replies"]:
            reply = reply[:-1] + bytes([(reply[-1] + 1) & 0xFF])
        return reply

    def reply(self, data):
        if checksum(data[:-1]) != data[-1]:
            return frame(REFUSED)
        cmd, payload = data[1], data[3:-1]
        s = self.state
        if cmd == GET_DEVICE_INFO:
            return frame(cmd, struct.pack(">HI", s["model_code"], s["serial_number"]) +
                         triple(s["firmware"]) + triple(s["hardware"]))
        if cmd in (CONFIG_ENTER, CONFIG_EXIT):
            s["config_mode"] = int(cmd == CONFIG_ENTER)
            return frame(cmd)
        if cmd == GET_TOTAL_INFO:
            return frame(cmd, self.encode_config())
        if cmd == SEND_CONFIG:
            if len(payload) < COMMON_BLOCK:
                return frame(REFUSED)
            self.decode_config(payload)
            return frame(cmd)
        if cmd == LOAD_DEFAULT:
            s.update(self.defaults)
            return frame(cmd)
        if cmd in (GET_TEMP, GET_TEMP_CONT):
            # Each in hundredths, big-endian; the other programs read the first value only.
            return frame(cmd, struct.pack(">4i", *(round(s[k] * 100) for k in (
                "temperature", "internal_temperature", "resistance", "millivolts"))))
        if cmd == STOP_TEMP:
            return frame(cmd)
        if cmd == MEASURE_RES_CABLE:
            return frame(cmd, struct.pack(">i", round(s["cable_resistance"] * 100)))
        if cmd == SAVE_USER_IDS:
            s["user_ids"] = bytes(payload)
            return frame(cmd)
        if cmd == READ_USER_IDS:
            return frame(cmd, s["user_ids"])
        if cmd == WRITE_TEST_RESULT:
            s["test_result"] = payload[0] if payload else 1
            return frame(cmd)
        if cmd == WRITE_TEST_DATE and len(payload) == 3:
            s["production_date"] = ".".join(str(b) for b in payload)
            return frame(cmd)
        if cmd == WRITE_VOLTAGE_REF and len(payload) == 2:
            s["adc_voltage_reference"] = struct.unpack(">H", payload)[0]
            return frame(ACK)
        if cmd == READ_VOLTAGE_REF:
            return frame(cmd, struct.pack(">H", s["adc_voltage_reference"]))
        if cmd == CALIB_VOLTAGE_REF:
            s["adc_voltage_reference"] = s["measured_vref"]
            return frame(cmd, struct.pack(">H", s["adc_voltage_reference"]))
        if cmd == CALIB_ENTER:
            s.update(calib_mode=1, calib_pwm_4ma=s["pwm_4ma"], calib_pwm_20ma=s["pwm_20ma"])
            return frame(cmd)
        if not s["calib_mode"]:
            return frame(REFUSED)
        # Calibration of the output: only between CALIB_ENTER and CALIB_EXIT.
        if cmd == CALIB_EXIT:
            s["calib_mode"] = 0
            return frame(cmd)
        steps = {INCREMENT_PWM4MA: ("calib_pwm_4ma", 1), DECREMENT_PWM4MA: ("calib_pwm_4ma", -1),
                 INCREMENT_PWM20MA: ("calib_pwm_20ma", 1), DECREMENT_PWM20MA: ("calib_pwm_20ma", -1)}
        if cmd in steps:
            key, step = steps[cmd]
            s[key] = min(max(s[key] + step, 0), 0xFFFF)
            return frame(cmd, struct.pack(">H", s[key]))
        if cmd == SAVE_CALIB_4MA:
            s["pwm_4ma"] = s["calib_pwm_4ma"]
            return frame(cmd)
        if cmd == SAVE_CALIB_20MA:
            s["pwm_20ma"] = s["calib_pwm_20ma"]
            return frame(cmd)
        return frame(REFUSED)


if __name__ == "__main__":
    main(Transmitter)
