namespace QuavaVan.MoleExceptions
{
    /// <summary>The same exception under the name that code in QuavaVan uses.</summary>
    public class MoreThanOneReferenceException : global::MoleExceptions.MoreThanOneReferenceException
    {
        public MoreThanOneReferenceException()
        {
        }

        public MoreThanOneReferenceException(string message) : base(message)
        {
        }
    }
}
