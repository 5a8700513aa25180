namespace QuavaVan.MoleExceptions
{
    /// <summary>The same exception under the name that code in QuavaVan uses.</summary>
    public class ForbiddenedFunctionException : global::MoleExceptions.ForbiddenedFunctionException
    {
        public ForbiddenedFunctionException()
        {
        }

        public ForbiddenedFunctionException(string message) : base(message)
        {
        }
    }
}
