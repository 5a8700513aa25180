/*
 * Three fields, byte, short and byte, filled in that order from a ReadStream by ypl(ReadStream),
 * copied field by field by ypl(EncounterRareDrop), and printed as a tuple by ToString.
 */
namespace QuavaVan
{
    public class EncounterRareDrop
    {
        public byte ypi;
        public short ypj;
        public byte ypk;

        public EncounterRareDrop()
        {
        }

        /// <summary>
        /// The read order must match the order the fields arrive in the stream; each read is passed
        /// the field's current value.
        /// </summary>
        public void ypl(ReadStream rs)
        {
            this.ypi = rs.afzq(this.ypi);
            this.ypj = rs.ReadShort(this.ypj);
            this.ypk = rs.afzq(this.ypk);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", (byte) this.ypi, (short) this.ypj, (byte) this.ypk);
        }

        public void ypl(EncounterRareDrop e)
        {
            this.ypi = e.ypi;
            this.ypj = e.ypj;
            this.ypk = e.ypk;
        }
    }
}
