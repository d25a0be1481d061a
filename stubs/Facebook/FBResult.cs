// Stand-in for the Facebook SDK's answer and callback types (FBResult, FacebookDelegate): plain
// holders for the local answers FB gives. Not the real SDK.

// The answer to an FB call: Text is the JSON the caller parses.
public class FBResult
{
	public string Text;

	public FBResult(string text)
	{
		Text = text;
	}
}

public delegate void FacebookDelegate(FBResult result);
