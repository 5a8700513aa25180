namespace QuavaVan.MoleExceptions
{
    /// <summary>The same exception under the name that code in QuavaVan uses.</summary>
    public class ConditonNotMetException : global::MoleExceptions.ConditonNotMetException
    {
        public ConditonNotMetException()
        {
        }

        public ConditonNotMetException(string message) : base(message)
        {
        }
    }
}
