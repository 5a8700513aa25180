// Stand-in for the Facebook SDK's FBResult: the answer handed to a callback, with its error (null when none).
namespace Facebook
{
    public class FBResult
    {
        internal FBResult(string error)
        {
            Error = error;
        }

        public string Error { get; private set; }
    }
}
