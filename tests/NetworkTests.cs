/*
 * Checks the wire format by hand. ServerFrame builds a frame the way the server would: a head of
 * two shorts, two ints and a long, then a body written through WriteStream. The tests pack a
 * client packet to check its head and size, then unpack a built reply into a read packet. A whole
 * frame unpacks with result 1 and fills the packet's fields, while the same frame given two bytes
 * short yields -1.
 */
using System;
using System.Text;
using QuavaVan;
using Xunit;

namespace QuavaVan.Tests
{
	public class NetworkTests
	{
		/// <summary>A frame as the server sends it: the head, then the body the server writes.</summary>
		private static byte[] ServerFrame(short type, Action<WriteStream> body)
		{
			byte[] data = new byte[1024];
			WriteStream stream = new WriteStream(data, (uint)data.Length);
			stream.WriteShort(0);
			stream.WriteShort(type);
			stream.WriteInt(0);
			stream.WriteInt(0);
			stream.WriteLong(0L);
			body(stream);
			// The stream's length after the body is the frame size; aeqn gets it before exactly
			// that many bytes are copied out.
			int length = (int)stream.GetBufferLen();
			ProtocolHead.aeqn(data, data.Length, length);
			byte[] frame = new byte[length];
			Array.Copy(data, frame, length);
			return frame;
		}

		private static void WriteText(WriteStream stream, string text)
		{
			VAR_DATA_STRING data = new VAR_DATA_STRING();
			byte[] bytes = Encoding.UTF8.GetBytes(text);
			// Text goes on the wire as its UTF-8 bytes, with their count cast to a short.
			data.SetData(bytes, (short)bytes.Length);
			stream.WriteString(data);
		}

		[Fact]
		public void PacketsArePackedWithTheirHeadAndUnpackedFromTheServersFrame()
		{
			byte[] sent = new byte[32768];
			// Pack gets one byte less than the buffer's size and returns the length of the frame
			// it wrote.
			int length = new GeneralPackage(new UseEggMachineChainPacket(2, 7)).Pack(sent, 32767);
			Assert.Equal(length, ProtocolHead.arhr(sent));
			Assert.Equal(160, ProtocolHead.aeqn(sent));
			// Two one-byte fields: a byte takes one byte on the wire.
			Assert.Equal(ProtocolHead.HEAD_SIZE + 2, length);
			Assert.Equal(7, sent[ProtocolHead.HEAD_SIZE + 1]);

			byte[] reply = ServerFrame(6, s => { WriteText(s, "127.0.0.1"); s.WriteInt(4321); });
			GetConnSvrInfoReadPacket packet = new GetConnSvrInfoReadPacket();
			// Unpack is given the length read back from the frame itself; aept then equals the
			// whole frame's length.
			Assert.Equal(1, new GeneralPackage(packet).Unpack(reply, ProtocolHead.arhr(reply)));
			Assert.Equal("127.0.0.1", packet.GetAddress());
			Assert.Equal(4321, packet.GetPort());
			Assert.Equal(reply.Length, packet.aept);
		}

		[Fact]
		public void AFrameCutShortIsRefused()
		{
			byte[] reply = ServerFrame(6, s => { WriteText(s, "127.0.0.1"); s.WriteInt(4321); });
			// Given a length two bytes short of the frame, Unpack returns -1.
			Assert.Equal(-1, new GeneralPackage(new GetConnSvrInfoReadPacket()).Unpack(reply, reply.Length - 2));
		}
	}
}
