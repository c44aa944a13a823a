"""What the device stand-ins (transmitter.py, wireless.py, modbus_slave.py) share: the serial
line a device sits on, here a pty pair, and the state a device holds. Tests only.

A stand-in creates its own pty pair, prints the path of the end the program opens as its first
stdout line, then answers the frames that arrive from the state it holds until it is killed.
Arguments: --state FILE (the whole state is written there as key=value lines, byte strings in
hex, at start and after each change) and --key=value (or --key value) for any state key.
"""
import os
import select
import sys
import time
import tty

# A device takes a moment to answer; the program clears its receive buffer right after it sends.
REPLY_DELAY = 0.02
# A pause this long on the line ends a burst of bytes (for protocols framed by silence).
GAP = 0.01
# Bytes that stop arriving for this long without making a frame are dropped (a device's
# inter-byte timeout), so a cut frame does not spoil the next one.
STALE_AFTER = 0.2


def to_text(value):
    if isinstance(value, (bytes, bytearray)):
        return bytes(value).hex()
    if isinstance(value, float):
        return repr(value)
    return str(value)


def from_text(text, like):
    """Parses an argument value as the type of the state's default value."""
    if isinstance(like, (bytes, bytearray)):
        return bytes.fromhex(text)
    if isinstance(like, bool):
        return text.lower() in ("1", "true", "yes", "on")
    if isinstance(like, int):
        return int(text, 0)
    if isinstance(like, float):
        return float(text)
    return text


def parse_args(argv, defaults, extra=None):
    """Returns (state, state_file): the defaults with the --key=value arguments applied.
    extra(state, key, value), when given, may take keys of its own (returns True if so)."""
    state = dict(defaults)
    state_file = None
    i = 0
    while i < len(argv):
        arg = argv[i]
        if not arg.startswith("--"):
            sys.exit("unexpected argument: " + arg)
        if "=" in arg:
            key, value = arg[2:].split("=", 1)
        else:
            if i + 1 >= len(argv):
                sys.exit("no value for " + arg)
            key, value = arg[2:], argv[i + 1]
            i += 1
        i += 1
        key = key.replace("-", "_")
        if key == "state":
            state_file = value
        elif key in state:
            state[key] = from_text(value, state[key])
        elif not (extra and extra(state, key, value)):
            sys.exit("unknown state key: " + key)
    return state, state_file


class Device:
    """Base of a stand-in: subclasses set DEFAULTS, take_frame() and answer()."""

    DEFAULTS = {}

    def __init__(self, argv):
        self.state, self.state_file = parse_args(argv, self.DEFAULTS, self.extra_arg)
        self.written = None

    # --- to be provided by each protocol -------------------------------------------------
    def extra_arg(self, state, key, value):
        """Takes an argument that is not a state key (returns True if it did)."""
        return False

    def take_frame(self, buf, idle):
        """Returns (frame, rest) when buf starts with a whole frame, (None, rest) to drop bytes
        that cannot start one, or None while more bytes are needed. idle: the line has been
        silent for GAP since the last byte."""
        raise NotImplementedError

    def answer(self, frame):
        """Returns the bytes to send back for one received frame (b"" for none)."""
        raise NotImplementedError

    # --- shared ----------------------------------------------------------------------------
    def save_state(self):
        if not self.state_file or self.written == self.state:
            return
        tmp = self.state_file + ".tmp"
        with open(tmp, "w") as f:
            for key in sorted(self.state):
                f.write("%s=%s\n" % (key, to_text(self.state[key])))
        os.replace(tmp, self.state_file)
        self.written = dict(self.state)

    def run(self):
        master, slave = os.openpty()
        self.master = master  # for a device that also sends unasked
        # Raw, no echo: the line carries bytes, as a serial cable does. The stand-in keeps the
        # program's end open too, so the line survives the program closing and reopening it.
        tty.setraw(slave)
        self.save_state()
        print(os.ttyname(slave), flush=True)
        buf = b""
        last = time.monotonic()
        while True:
            ready, _, _ = select.select([master], [], [], GAP if buf else None)
            if ready:
                buf += os.read(master, 4096)
                last = time.monotonic()
            while buf:
                taken = self.take_frame(buf, not ready)
                if taken is None:
                    break
                frame, buf = taken
                if frame is None:
                    continue
                reply = self.answer(frame)
                self.save_state()
                if reply:
                    time.sleep(REPLY_DELAY)
                    os.write(master, reply)
            if buf and not ready and time.monotonic() - last >= STALE_AFTER:
                buf = b""


def main(device_class):
    try:
        device_class(sys.argv[1:]).run()
    except KeyboardInterrupt:
        pass
