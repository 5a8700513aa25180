/*
 * Holds the single result byte of an incoming packet (base code 34). toRPacket reads it, and
 * GetResult widens it to int so it can be compared with the constants 1 through 7.
 */
namespace QuavaVan
{
	public class AddFriendReadPacket : BaseNormalPacket
	{
		public const int ResultCode1 = 1;

		public const int ResultCode2 = 2;

		public const int ResultCode3 = 3;

		public const int ResultCode4 = 4;

		public const int ResultCode5 = 5;

		public const int ResultCode6 = 6;

		public const int ResultCode7 = 7;

		private byte result;

		public AddFriendReadPacket() : base(34)
		{
			this.result = 0;
		}

		public override void toSPacket(WriteStream stream)
		{
			throw new MoleExceptions.InvalidStateException();
		}

		public override void toRPacket(ReadStream stream)
		{
			this.result = stream.afzq(this.result);
		}

		public int GetResult()
		{
			return (int)this.result;
		}
	}
}
