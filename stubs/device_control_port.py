#!/usr/bin/env python3
"""Stand-in for the voice-guidance device's TCP control port (the Network/ControlPort setting, default 55100).

The real device can't be had here. This answers the commands of 002_TS500PC/src/Logic/CTcpLogic.cs in the
framing written at the top of that file, and keeps the state they set: the panel lock, the answer/timer mode
(set by 60201 with 1 to 4, returned in byte 4 of the status read, 1 to 8) and the message lists.
It listens on every interface and prints one line per command it handled ("lock 1", "mode 3", ...).

    python3 stubs/device_control_port.py 55100 [--mode 1..8] [--recorded 1,2] [--answer 1,2,3] [--timer 300] [--set-error 205]

--recorded: recorded messages; --answer / --timer: messages assigned to the answer / the timer.
Assigned but not recorded (by default 3 and the greeting 300) is what the main program warns about.
--set-error: the error code the unit answers to 60201 (e.g. 205, busy at its panel), keeping its mode.
"""
import argparse
import socketserver
import struct
import threading

KEEP, LOCK, STATUS, MES_STATUS, SET_MODE, MOVE_UP = 60001, 60101, 60102, 60103, 60201, 60202
ERR_RECEIVE_CONT = 202  # ProgramBase.SOC_PLATF_COM_LAN_ERR_RECEIVE_CONT

numbers = lambda text: [int(n) for n in text.split(",") if n]
parser = argparse.ArgumentParser()
parser.add_argument("port", type=int)
parser.add_argument("--mode", type=int, default=1, choices=range(1, 9))
parser.add_argument("--recorded", type=numbers, default=[1, 2])
parser.add_argument("--answer", type=numbers, default=[1, 2, 3])
parser.add_argument("--timer", type=numbers, default=[300])
parser.add_argument("--set-error", type=int, default=0)
state = parser.parse_args()
state.lock = False
guard = threading.Lock()


def say(line):
    print(line, flush=True)


def short_list(values):
    return struct.pack(">h%dh" % len(values), len(values), *values)


def handle(command, data):
    """Returns (error code, reply data) and changes the state the command sets."""
    if command == KEEP:
        say("keep")
    elif command == LOCK and len(data) == 1:
        state.lock = data[0] == 1
        say("lock %d" % state.lock)
    elif command == STATUS:
        say("status %d" % state.mode)
        return 0, bytes([0, 0, 0, 0, state.mode, 0, 0, 0])
    elif command == MES_STATUS:
        say("messages")
        every = sorted(set(state.recorded + state.answer + state.timer))
        return 0, b"".join(short_list(l) for l in (every, state.recorded, state.answer, state.timer))
    elif command == SET_MODE and len(data) == 4 and 1 <= data[0] <= 4:
        if state.set_error:
            say("mode %d refused %d" % (data[0], state.set_error))
            return state.set_error, b""
        state.mode = data[0]
        say("mode %d" % state.mode)
    elif command == MOVE_UP:
        say("moveup")
    else:
        say("refused %d" % command)
        return ERR_RECEIVE_CONT, b""
    return 0, b""


class Connection(socketserver.BaseRequestHandler):
    def read(self, size):
        buf = b""
        while len(buf) < size:
            part = self.request.recv(size - len(buf))
            if not part:
                raise EOFError
            buf += part
        return buf

    def handle(self):
        try:
            while True:
                command, size = struct.unpack(">ii", self.read(8))
                with guard:
                    code, reply = handle(command, self.read(size))
                self.request.sendall(struct.pack(">iii", command, code, len(reply)) + reply)
        except (EOFError, ConnectionError):
            pass


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


with Server(("", state.port), Connection) as server:
    say("listening %d" % state.port)
    server.serve_forever()
