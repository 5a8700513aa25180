namespace QuavaVan.MoleExceptions
{
    /// <summary>The same exception under the name that code in QuavaVan uses.</summary>
    public class AbstractFunctionException : global::MoleExceptions.AbstractFunctionException
    {
        public AbstractFunctionException()
        {
        }

        public AbstractFunctionException(string message) : base(message)
        {
        }
    }
}
