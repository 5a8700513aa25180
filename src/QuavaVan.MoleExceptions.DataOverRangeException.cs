namespace QuavaVan.MoleExceptions
{
    /// <summary>The same exception under the name that code in QuavaVan uses.</summary>
    public class DataOverRangeException : global::MoleExceptions.DataOverRangeException
    {
        public DataOverRangeException()
        {
        }

        public DataOverRangeException(string message) : base(message)
        {
        }
    }
}
