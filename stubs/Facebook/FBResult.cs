// Stand-in for the Facebook SDK's FBResult: the answer handed to a callback, its text and its error (null when none).
namespace Facebook
{
    public class FBResult
    {
        public FBResult(string text, string error)
        {
            Text = text;
            Error = error;
        }

        public string Text { get; private set; }

        public string Error { get; private set; }
    }
}
