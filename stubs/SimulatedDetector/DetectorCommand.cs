// Stand-in for the detector maker's packet codec (DetectorCommand), which frames commands for the
// PM1406 detector and unpacks its answers. The detector is a device and is not rebuilt here; this
// plain codec serves the simulated detector in SimulatedDetector.cs and has only the members
// Pm1406Lib calls. Frame: 0x7E, address, command, payload length (2 bytes, low first), payload,
// checksum (low byte of the sum of all bytes before it).
using System;

namespace DetectorCommand
{
    /// <summary>A command for the detector at one address; Data is the packet to write.</summary>
    public class CmdDetector
    {
        public CmdDetector(byte cmdCode, byte address, byte[] data)
        {
            Data = Frame.Make(address, cmdCode, data);
        }

        public byte[] Data { get; private set; }
    }

    /// <summary>Parses a packet read from the detector.</summary>
    public class CmdResponse
    {
        public CmdResponse(byte[] reply)
        {
            byte address, cmdCode;
            byte[] data;
            IsParsed = Frame.TryParse(reply, out address, out cmdCode, out data);
            CmdCode = cmdCode;
            Data = data;
        }

        public bool IsParsed { get; private set; }
        public byte CmdCode { get; private set; }
        public byte[] Data { get; private set; }
    }

    /// <summary>The framing, used by both sides of the line.</summary>
    internal static class Frame
    {
        private const byte START = 0x7E;

        public static byte[] Make(byte address, byte cmdCode, byte[] data)
        {
            data = data ?? new byte[0];
            var packet = new byte[6 + data.Length];
            packet[0] = START;
            packet[1] = address;
            packet[2] = cmdCode;
            packet[3] = (byte)data.Length;
            packet[4] = (byte)(data.Length >> 8);
            data.CopyTo(packet, 5);
            packet[packet.Length - 1] = Sum(packet, packet.Length - 1);
            return packet;
        }

        public static bool TryParse(byte[] packet, out byte address, out byte cmdCode, out byte[] data)
        {
            address = cmdCode = 0;
            data = null;
            if (packet == null || packet.Length < 6 || packet[0] != START) return false;
            var length = packet[3] + 256 * packet[4];
            if (packet.Length != 6 + length || packet[packet.Length - 1] != Sum(packet, packet.Length - 1)) return false;
            address = packet[1];
            cmdCode = packet[2];
            data = new byte[length];
            Array.Copy(packet, 5, data, 0, length);
            return true;
        }

        private static byte Sum(byte[] bytes, int count)
        {
            var sum = 0;
            for (var i = 0; i < count; i++) sum += bytes[i];
            return (byte)sum;
        }
    }
}
